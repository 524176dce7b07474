/*
 * Gives read-only access to a storage controller with two string attributes, Id and Type. Meta's
 * rn pattern "storage-[type]-[id]" has one bracketed token for each of them. It also lists nine
 * child classes, among them StorageControllerProps.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A storage controller of a rack server's board (storageController).
    /// </summary>
    public class StorageController : ManagedObject
    {
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta TypeMeta = new UcsPropertyMeta("Type", "type", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Child class names are plain strings, so the compiler does not catch a renamed class in
        /// this list.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageController", "storageController", "storage-[type]-[id]", new string[] { "FaultInst", "FirmwareBootDefinition", "StorageControllerProps", "StorageControllerSettings", "StorageLocalDisk", "StorageRaidBattery", "StorageVirtualDrive", "StorageVirtualDriveCreatorUsingUnusedPhysicalDrive", "StorageVirtualDriveCreatorUsingVirtualDriveGroup" }, IdMeta, TypeMeta);

        public StorageController()
            : base(Meta.XmlTag)
        {
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }

        public string Type
        {
            get { return GetAttribute(TypeMeta); }
        }
    }
}
