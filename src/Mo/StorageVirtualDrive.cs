namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageVirtualDrive.
    /// </summary>
    public class StorageVirtualDrive : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageVirtualDrive", "storageVirtualDrive", "", new string[] { });

        public StorageVirtualDrive()
            : base(Meta.XmlTag)
        {
        }
    }
}
