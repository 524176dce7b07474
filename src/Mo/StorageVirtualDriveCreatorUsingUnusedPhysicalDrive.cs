namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageVirtualDriveCreatorUsingUnusedPhysicalDrive.
    /// </summary>
    public class StorageVirtualDriveCreatorUsingUnusedPhysicalDrive : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageVirtualDriveCreatorUsingUnusedPhysicalDrive", "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", "", new string[] { });

        public StorageVirtualDriveCreatorUsingUnusedPhysicalDrive()
            : base(Meta.XmlTag)
        {
        }
    }
}
