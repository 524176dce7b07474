namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageLocalDisk.
    /// </summary>
    public class StorageLocalDisk : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageLocalDisk", "storageLocalDisk", "", new string[] { });

        public StorageLocalDisk()
            : base(Meta.XmlTag)
        {
        }
    }
}
