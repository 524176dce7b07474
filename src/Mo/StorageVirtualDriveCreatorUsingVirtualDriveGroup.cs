namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageVirtualDriveCreatorUsingVirtualDriveGroup.
    /// </summary>
    public class StorageVirtualDriveCreatorUsingVirtualDriveGroup : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageVirtualDriveCreatorUsingVirtualDriveGroup", "storageVirtualDriveCreatorUsingVirtualDriveGroup", "", new string[] { });

        public StorageVirtualDriveCreatorUsingVirtualDriveGroup()
            : base(Meta.XmlTag)
        {
        }
    }
}
