namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageFlexFlashVirtualDrive.
    /// </summary>
    public class StorageFlexFlashVirtualDrive : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageFlexFlashVirtualDrive", "storageFlexFlashVirtualDrive", "vd-[partitionId]", new string[] { });

        public StorageFlexFlashVirtualDrive()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn(string partitionId)
        {
            return Meta.MakeRn(partitionId);
        }
    }
}
