/*
 * Models a read-only card record with twenty-eight string attributes. Each attribute has a
 * UcsPropertyMeta marked ReadOnly and a getter that calls GetAttribute, and no property has a
 * setter. Meta combines the metas with the class name, the XML tag, a naming pattern keyed on
 * physicalDriveId and a one-entry class-name array. The constructor passes Meta.XmlTag to
 * ManagedObject, and nothing in this class can change an attribute afterwards.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// An SD card in a FlexFlash controller (storageFlexFlashPhysicalDrive).
    /// </summary>
    public class StorageFlexFlashPhysicalDrive : ManagedObject
    {
        /// <summary>
        /// This is the only meta out of alphabetical order, both here and in Meta. Its XML name,
        /// physicalDriveId, is the placeholder in Meta's naming pattern.
        /// </summary>
        public static readonly UcsPropertyMeta PhysicalDriveIdMeta = new UcsPropertyMeta("PhysicalDriveId", "physicalDriveId", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta BlockSizeMeta = new UcsPropertyMeta("BlockSize", "blockSize", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Capacity and BlockSize are plain strings, and this class fixes no unit or number format,
        /// so any arithmetic on them needs parsing by the caller.
        /// </summary>
        public static readonly UcsPropertyMeta CapacityMeta = new UcsPropertyMeta("Capacity", "capacity", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta CardModeMeta = new UcsPropertyMeta("CardMode", "cardMode", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta CardStatusMeta = new UcsPropertyMeta("CardStatus", "cardStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta CardTypeMeta = new UcsPropertyMeta("CardType", "cardType", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ControllerMeta = new UcsPropertyMeta("Controller", "controller", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DrivesEnabledMeta = new UcsPropertyMeta("DrivesEnabled", "drivesEnabled", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta HealthMeta = new UcsPropertyMeta("Health", "health", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// This is kept as a string, not a DateTime, so its format is whatever the attribute text
        /// holds.
        /// </summary>
        public static readonly UcsPropertyMeta ManufacturerDateMeta = new UcsPropertyMeta("ManufacturerDate", "manufacturerDate", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ManufacturerIdMeta = new UcsPropertyMeta("ManufacturerId", "manufacturerId", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OemIdMeta = new UcsPropertyMeta("OemId", "oemId", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PartitionCountMeta = new UcsPropertyMeta("PartitionCount", "partitionCount", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PasswordProtectedMeta = new UcsPropertyMeta("PasswordProtected", "passwordProtected", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PdStatusMeta = new UcsPropertyMeta("PdStatus", "pdStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PhysicalDriveMeta = new UcsPropertyMeta("PhysicalDrive", "physicalDrive", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ProductNameMeta = new UcsPropertyMeta("ProductName", "productName", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ProductRevisionMeta = new UcsPropertyMeta("ProductRevision", "productRevision", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta RaidRoleMeta = new UcsPropertyMeta("RaidRole", "raidRole", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// The error counts and thresholds are read-only text. Comparing a count with its
        /// threshold, for example "3" against "10", requires parsing both first, because an ordinal
        /// string comparison ranks "3" after "10".
        /// </summary>
        public static readonly UcsPropertyMeta ReadErrorCountMeta = new UcsPropertyMeta("ReadErrorCount", "readErrorCount", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Both thresholds on this class are ReadOnly, unlike the slot thresholds on
        /// StorageFlexFlashOperationalProfile, which are ReadWrite there.
        /// </summary>
        public static readonly UcsPropertyMeta ReadErrorThresholdMeta = new UcsPropertyMeta("ReadErrorThreshold", "readErrorThreshold", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SerialNumberMeta = new UcsPropertyMeta("SerialNumber", "serialNumber", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SignatureMeta = new UcsPropertyMeta("Signature", "signature", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SlotNumberMeta = new UcsPropertyMeta("SlotNumber", "slotNumber", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SyncModeMeta = new UcsPropertyMeta("SyncMode", "syncMode", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta WriteEnabledMeta = new UcsPropertyMeta("WriteEnabled", "writeEnabled", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta WriteErrorCountMeta = new UcsPropertyMeta("WriteErrorCount", "writeErrorCount", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta WriteErrorThresholdMeta = new UcsPropertyMeta("WriteErrorThreshold", "writeErrorThreshold", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// The bracketed text in "card-[physicalDriveId]" is the XML name of PhysicalDriveIdMeta,
        /// the first meta passed after the array, and the array names one class, FaultInst. As in
        /// every class here, the metas must be declared above this line so that textual-order
        /// static initialisation has built them before Meta uses them.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageFlexFlashPhysicalDrive", "storageFlexFlashPhysicalDrive", "card-[physicalDriveId]", new string[] { "FaultInst" }, PhysicalDriveIdMeta, BlockSizeMeta, CapacityMeta, CardModeMeta, CardStatusMeta, CardTypeMeta, ControllerMeta, DrivesEnabledMeta, HealthMeta, ManufacturerDateMeta, ManufacturerIdMeta, OemIdMeta, PartitionCountMeta, PasswordProtectedMeta, PdStatusMeta, PhysicalDriveMeta, ProductNameMeta, ProductRevisionMeta, RaidRoleMeta, ReadErrorCountMeta, ReadErrorThresholdMeta, SerialNumberMeta, SignatureMeta, SlotNumberMeta, SyncModeMeta, WriteEnabledMeta, WriteErrorCountMeta, WriteErrorThresholdMeta);

        /// <summary>
        /// The constructor sets no attributes, so a fresh instance carries only the tag from Meta.
        /// Every getter then depends on what GetAttribute returns for an unset attribute.
        /// </summary>
        public StorageFlexFlashPhysicalDrive()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// This property has a getter only, because its meta is ReadOnly, so this class gives no
        /// way to assign the identifier that the naming pattern uses.
        /// </summary>
        public string PhysicalDriveId
        {
            get { return GetAttribute(PhysicalDriveIdMeta); }
        }

        public string BlockSize
        {
            get { return GetAttribute(BlockSizeMeta); }
        }

        public string Capacity
        {
            get { return GetAttribute(CapacityMeta); }
        }

        public string CardMode
        {
            get { return GetAttribute(CardModeMeta); }
        }

        public string CardStatus
        {
            get { return GetAttribute(CardStatusMeta); }
        }

        public string CardType
        {
            get { return GetAttribute(CardTypeMeta); }
        }

        public string Controller
        {
            get { return GetAttribute(ControllerMeta); }
        }

        public string DrivesEnabled
        {
            get { return GetAttribute(DrivesEnabledMeta); }
        }

        public string Health
        {
            get { return GetAttribute(HealthMeta); }
        }

        public string ManufacturerDate
        {
            get { return GetAttribute(ManufacturerDateMeta); }
        }

        public string ManufacturerId
        {
            get { return GetAttribute(ManufacturerIdMeta); }
        }

        public string OemId
        {
            get { return GetAttribute(OemIdMeta); }
        }

        /// <summary>
        /// This count is held as text, so "0" and an unset value are different cases for a caller
        /// to handle.
        /// </summary>
        public string PartitionCount
        {
            get { return GetAttribute(PartitionCountMeta); }
        }

        public string PasswordProtected
        {
            get { return GetAttribute(PasswordProtectedMeta); }
        }

        /// <summary>
        /// PdStatus, CardStatus and Health are three separate attributes, and the class does not
        /// combine them.
        /// </summary>
        public string PdStatus
        {
            get { return GetAttribute(PdStatusMeta); }
        }

        public string PhysicalDrive
        {
            get { return GetAttribute(PhysicalDriveMeta); }
        }

        public string ProductName
        {
            get { return GetAttribute(ProductNameMeta); }
        }

        public string ProductRevision
        {
            get { return GetAttribute(ProductRevisionMeta); }
        }

        public string RaidRole
        {
            get { return GetAttribute(RaidRoleMeta); }
        }

        public string ReadErrorCount
        {
            get { return GetAttribute(ReadErrorCountMeta); }
        }

        public string ReadErrorThreshold
        {
            get { return GetAttribute(ReadErrorThresholdMeta); }
        }

        /// <summary>
        /// Each remaining getter has the same shape: one GetAttribute call with its own meta and no
        /// caching, so every read goes back to the base class.
        /// </summary>
        public string SerialNumber
        {
            get { return GetAttribute(SerialNumberMeta); }
        }

        public string Signature
        {
            get { return GetAttribute(SignatureMeta); }
        }

        public string SlotNumber
        {
            get { return GetAttribute(SlotNumberMeta); }
        }

        public string SyncMode
        {
            get { return GetAttribute(SyncModeMeta); }
        }

        public string WriteEnabled
        {
            get { return GetAttribute(WriteEnabledMeta); }
        }

        public string WriteErrorCount
        {
            get { return GetAttribute(WriteErrorCountMeta); }
        }

        /// <summary>
        /// This is the last of the twenty-eight getters. To add a property, declare a new meta
        /// above Meta, add it to Meta's argument list and write a getter like this one.
        /// </summary>
        public string WriteErrorThreshold
        {
            get { return GetAttribute(WriteErrorThresholdMeta); }
        }
    }
}
