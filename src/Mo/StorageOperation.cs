namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageOperation.
    /// </summary>
    public class StorageOperation : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageOperation", "storageOperation", "", new string[] { });

        public StorageOperation()
            : base(Meta.XmlTag)
        {
        }
    }
}
