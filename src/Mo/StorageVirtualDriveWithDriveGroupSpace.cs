namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageVirtualDriveWithDriveGroupSpace.
    /// </summary>
    public class StorageVirtualDriveWithDriveGroupSpace : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageVirtualDriveWithDriveGroupSpace", "storageVirtualDriveWithDriveGroupSpace", "", new string[] { });

        public StorageVirtualDriveWithDriveGroupSpace()
            : base(Meta.XmlTag)
        {
        }
    }
}
