/*
 * Wraps a FlexFlash controller object whose one property, Id, is read-only and read through
 * IdMeta; the Meta pattern storage-flexflash-[id] contains the same id name, and its array lists
 * five type names, including StorageFlexFlashControllerProps.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A FlexFlash (SD card) controller of a rack server's board (storageFlexFlashController).
    /// </summary>
    public class StorageFlexFlashController : ManagedObject
    {
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageFlexFlashController", "storageFlexFlashController", "storage-flexflash-[id]", new string[] { "FaultInst", "StorageFlexFlashControllerProps", "StorageFlexFlashOperationalProfile", "StorageFlexFlashPhysicalDrive", "StorageFlexFlashVirtualDrive" }, IdMeta);

        public StorageFlexFlashController()
            : base(Meta.XmlTag)
        {
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }
    }
}
