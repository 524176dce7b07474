namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageLocalDiskProps.
    /// </summary>
    public class StorageLocalDiskProps : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageLocalDiskProps", "storageLocalDiskProps", "", new string[] { });

        public StorageLocalDiskProps()
            : base(Meta.XmlTag)
        {
        }
    }
}
