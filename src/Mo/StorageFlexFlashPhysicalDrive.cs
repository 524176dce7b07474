namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageFlexFlashPhysicalDrive.
    /// </summary>
    public class StorageFlexFlashPhysicalDrive : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageFlexFlashPhysicalDrive", "storageFlexFlashPhysicalDrive", "card-[physicalDriveId]", new string[] { });

        public StorageFlexFlashPhysicalDrive()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn(string physicalDriveId)
        {
            return Meta.MakeRn(physicalDriveId);
        }
    }
}
