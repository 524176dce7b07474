namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageLocalDiskUsage.
    /// </summary>
    public class StorageLocalDiskUsage : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageLocalDiskUsage", "storageLocalDiskUsage", "", new string[] { });

        public StorageLocalDiskUsage()
            : base(Meta.XmlTag)
        {
        }
    }
}
