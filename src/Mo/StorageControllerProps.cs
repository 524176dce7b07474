/*
 * Gives read-only access to the properties of one storage controller, read as one object with the
 * fixed rn "controller-props" and no child classes of its own. StorageController lists
 * StorageControllerProps among its children. Fifty-three ReadOnly string metas are declared and
 * passed to Meta in the same order, and each has exactly one getter that calls GetAttribute with
 * it. Counts, sizes, versions, temperatures and presence flags all arrive as text, so every
 * conversion to a number, date or bool happens in the caller.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The properties of a storage controller (storageControllerProps).
    /// </summary>
    public class StorageControllerProps : ManagedObject
    {
        /// <summary>
        /// BackendPortCount is the first of several counts held as strings, alongside the drive
        /// counts below; parse before doing arithmetic.
        /// </summary>
        public static readonly UcsPropertyMeta BackendPortCountMeta = new UcsPropertyMeta("BackendPortCount", "backendPortCount", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// BatteryStatus and BbuPresent are separate attributes; this class does not derive one
        /// from the other or check them against each other.
        /// </summary>
        public static readonly UcsPropertyMeta BatteryStatusMeta = new UcsPropertyMeta("BatteryStatus", "batteryStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta BbuPresentMeta = new UcsPropertyMeta("BbuPresent", "bbuPresent", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Version attributes follow here and later: BootBlockVersion, BootVersion, NvdataVersion,
        /// PrebootCliVersion and WebBiosVersion. As strings they compare by text, so "10" orders
        /// before "9".
        /// </summary>
        public static readonly UcsPropertyMeta BootBlockVersionMeta = new UcsPropertyMeta("BootBlockVersion", "bootBlockVersion", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// BootDrive and BootDriveIsPhysicalDrive are read separately; the flag is text, not a
        /// bool, so a caller must compare its string value.
        /// </summary>
        public static readonly UcsPropertyMeta BootDriveMeta = new UcsPropertyMeta("BootDrive", "bootDrive", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta BootDriveIsPhysicalDriveMeta = new UcsPropertyMeta("BootDriveIsPhysicalDrive", "bootDriveIsPhysicalDrive", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta BootVersionMeta = new UcsPropertyMeta("BootVersion", "bootVersion", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// CacheMemorySize and MemorySize are two distinct attributes, and neither meta records a
        /// unit.
        /// </summary>
        public static readonly UcsPropertyMeta CacheMemorySizeMeta = new UcsPropertyMeta("CacheMemorySize", "cacheMemorySize", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ControllerStatusMeta = new UcsPropertyMeta("ControllerStatus", "controllerStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// The drive-state counts are each their own attribute: critical and failed physical
        /// drives, degraded and offline virtual drives. This class does not add them up or check
        /// them against PhysicalDriveCount or VirtualDriveCount.
        /// </summary>
        public static readonly UcsPropertyMeta CriticalPhysicalDriveCountMeta = new UcsPropertyMeta("CriticalPhysicalDriveCount", "criticalPhysicalDriveCount", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// DateOfManufacture stays a string; no date parsing is done here.
        /// </summary>
        public static readonly UcsPropertyMeta DateOfManufactureMeta = new UcsPropertyMeta("DateOfManufacture", "dateOfManufacture", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DegradedVirtualDriveCountMeta = new UcsPropertyMeta("DegradedVirtualDriveCount", "degradedVirtualDriveCount", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta FailedPhysicalDriveCountMeta = new UcsPropertyMeta("FailedPhysicalDriveCount", "failedPhysicalDriveCount", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta FirmwarePackageBuildMeta = new UcsPropertyMeta("FirmwarePackageBuild", "firmwarePackageBuild", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta FlashPresentMeta = new UcsPropertyMeta("FlashPresent", "flashPresent", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Health is raw text; nothing here maps it to a status value.
        /// </summary>
        public static readonly UcsPropertyMeta HealthMeta = new UcsPropertyMeta("Health", "health", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// The correctable and uncorrectable memory error counts are separate string attributes,
        /// each read on its own.
        /// </summary>
        public static readonly UcsPropertyMeta MemoryCorrectableErrorsMeta = new UcsPropertyMeta("MemoryCorrectableErrors", "memoryCorrectableErrors", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta MemoryPresentMeta = new UcsPropertyMeta("MemoryPresent", "memoryPresent", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta MemorySizeMeta = new UcsPropertyMeta("MemorySize", "memorySize", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta MemoryUncorrectableErrorsMeta = new UcsPropertyMeta("MemoryUncorrectableErrors", "memoryUncorrectableErrors", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta NvdataVersionMeta = new UcsPropertyMeta("NvdataVersion", "nvdataVersion", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta NvramPresentMeta = new UcsPropertyMeta("NvramPresent", "nvramPresent", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OfflineVirtualDriveCountMeta = new UcsPropertyMeta("OfflineVirtualDriveCount", "offlineVirtualDriveCount", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// PciSlot is an attribute of this object only; StorageController's rn uses type and id,
        /// not a slot.
        /// </summary>
        public static readonly UcsPropertyMeta PciSlotMeta = new UcsPropertyMeta("PciSlot", "pciSlot", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PhysicalDriveCountMeta = new UcsPropertyMeta("PhysicalDriveCount", "physicalDriveCount", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PrebootCliVersionMeta = new UcsPropertyMeta("PrebootCliVersion", "prebootCliVersion", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// RaidChipTempCentigrade is text, so a caller must parse it to compare it against a
        /// threshold number.
        /// </summary>
        public static readonly UcsPropertyMeta RaidChipTempCentigradeMeta = new UcsPropertyMeta("RaidChipTempCentigrade", "raidChipTempCentigrade", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta RevisionMeta = new UcsPropertyMeta("Revision", "revision", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Eight SasAddress attributes, numbered 0 to 7, each get their own meta and getter. There
        /// is no array or indexer, so reading address n means choosing the property by its name.
        /// </summary>
        public static readonly UcsPropertyMeta SasAddress0Meta = new UcsPropertyMeta("SasAddress0", "sasAddress0", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SasAddress1Meta = new UcsPropertyMeta("SasAddress1", "sasAddress1", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SasAddress2Meta = new UcsPropertyMeta("SasAddress2", "sasAddress2", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SasAddress3Meta = new UcsPropertyMeta("SasAddress3", "sasAddress3", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SasAddress4Meta = new UcsPropertyMeta("SasAddress4", "sasAddress4", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SasAddress5Meta = new UcsPropertyMeta("SasAddress5", "sasAddress5", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SasAddress6Meta = new UcsPropertyMeta("SasAddress6", "sasAddress6", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SasAddress7Meta = new UcsPropertyMeta("SasAddress7", "sasAddress7", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Serial and SerialDebuggerPresent are separate attributes despite the shared prefix.
        /// </summary>
        public static readonly UcsPropertyMeta SerialMeta = new UcsPropertyMeta("Serial", "serial", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SerialDebuggerPresentMeta = new UcsPropertyMeta("SerialDebuggerPresent", "serialDebuggerPresent", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Twelve SupportsRaid flags follow, from SupportsRaid0 to SupportsRaidsrl03, one per XML
        /// attribute; each is a string, so a support check compares text.
        /// </summary>
        public static readonly UcsPropertyMeta SupportsRaid0Meta = new UcsPropertyMeta("SupportsRaid0", "supportsRaid0", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SupportsRaid00Meta = new UcsPropertyMeta("SupportsRaid00", "supportsRaid00", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SupportsRaid1Meta = new UcsPropertyMeta("SupportsRaid1", "supportsRaid1", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SupportsRaid10Meta = new UcsPropertyMeta("SupportsRaid10", "supportsRaid10", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SupportsRaid1eMeta = new UcsPropertyMeta("SupportsRaid1e", "supportsRaid1e", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SupportsRaid1e0rlq0Meta = new UcsPropertyMeta("SupportsRaid1e0rlq0", "supportsRaid1e0rlq0", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SupportsRaid1erlq0Meta = new UcsPropertyMeta("SupportsRaid1erlq0", "supportsRaid1erlq0", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SupportsRaid5Meta = new UcsPropertyMeta("SupportsRaid5", "supportsRaid5", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SupportsRaid50Meta = new UcsPropertyMeta("SupportsRaid50", "supportsRaid50", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SupportsRaid6Meta = new UcsPropertyMeta("SupportsRaid6", "supportsRaid6", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SupportsRaid60Meta = new UcsPropertyMeta("SupportsRaid60", "supportsRaid60", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SupportsRaidsrl03Meta = new UcsPropertyMeta("SupportsRaidsrl03", "supportsRaidsrl03", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// TtyLogStatus is read as text like every other attribute here.
        /// </summary>
        public static readonly UcsPropertyMeta TtyLogStatusMeta = new UcsPropertyMeta("TtyLogStatus", "ttyLogStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// VirtualDriveCount is declared apart from the other drive counts; its position here
        /// matches its position in Meta's list.
        /// </summary>
        public static readonly UcsPropertyMeta VirtualDriveCountMeta = new UcsPropertyMeta("VirtualDriveCount", "virtualDriveCount", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta WebBiosVersionMeta = new UcsPropertyMeta("WebBiosVersion", "webBiosVersion", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Lists all fifty-three metas in declaration order. It must remain below them, because
        /// static initializers run top to bottom and an earlier position would pass nulls. Adding
        /// an attribute means a new meta, a new entry in this list and a new getter.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageControllerProps", "storageControllerProps", "controller-props", new string[] { }, BackendPortCountMeta, BatteryStatusMeta, BbuPresentMeta, BootBlockVersionMeta, BootDriveMeta, BootDriveIsPhysicalDriveMeta, BootVersionMeta, CacheMemorySizeMeta, ControllerStatusMeta, CriticalPhysicalDriveCountMeta, DateOfManufactureMeta, DegradedVirtualDriveCountMeta, FailedPhysicalDriveCountMeta, FirmwarePackageBuildMeta, FlashPresentMeta, HealthMeta, MemoryCorrectableErrorsMeta, MemoryPresentMeta, MemorySizeMeta, MemoryUncorrectableErrorsMeta, NvdataVersionMeta, NvramPresentMeta, OfflineVirtualDriveCountMeta, PciSlotMeta, PhysicalDriveCountMeta, PrebootCliVersionMeta, RaidChipTempCentigradeMeta, RevisionMeta, SasAddress0Meta, SasAddress1Meta, SasAddress2Meta, SasAddress3Meta, SasAddress4Meta, SasAddress5Meta, SasAddress6Meta, SasAddress7Meta, SerialMeta, SerialDebuggerPresentMeta, SupportsRaid0Meta, SupportsRaid00Meta, SupportsRaid1Meta, SupportsRaid10Meta, SupportsRaid1eMeta, SupportsRaid1e0rlq0Meta, SupportsRaid1erlq0Meta, SupportsRaid5Meta, SupportsRaid50Meta, SupportsRaid6Meta, SupportsRaid60Meta, SupportsRaidsrl03Meta, TtyLogStatusMeta, VirtualDriveCountMeta, WebBiosVersionMeta);

        /// <summary>
        /// Passes Meta's XML tag to the ManagedObject base and sets no attribute, so each getter
        /// returns whatever the base holds for its meta.
        /// </summary>
        public StorageControllerProps()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// Returns text; a value such as "8" must go through int.Parse or similar before it is
        /// compared with PhysicalDriveCount.
        /// </summary>
        public string BackendPortCount
        {
            get { return GetAttribute(BackendPortCountMeta); }
        }

        public string BatteryStatus
        {
            get { return GetAttribute(BatteryStatusMeta); }
        }

        public string BbuPresent
        {
            get { return GetAttribute(BbuPresentMeta); }
        }

        public string BootBlockVersion
        {
            get { return GetAttribute(BootBlockVersionMeta); }
        }

        public string BootDrive
        {
            get { return GetAttribute(BootDriveMeta); }
        }

        /// <summary>
        /// A string flag, so callers compare it as text rather than testing it as a bool.
        /// </summary>
        public string BootDriveIsPhysicalDrive
        {
            get { return GetAttribute(BootDriveIsPhysicalDriveMeta); }
        }

        public string BootVersion
        {
            get { return GetAttribute(BootVersionMeta); }
        }

        public string CacheMemorySize
        {
            get { return GetAttribute(CacheMemorySizeMeta); }
        }

        public string ControllerStatus
        {
            get { return GetAttribute(ControllerStatusMeta); }
        }

        public string CriticalPhysicalDriveCount
        {
            get { return GetAttribute(CriticalPhysicalDriveCountMeta); }
        }

        /// <summary>
        /// Returned unchanged as text; callers that need a date must parse it with the format they
        /// expect.
        /// </summary>
        public string DateOfManufacture
        {
            get { return GetAttribute(DateOfManufactureMeta); }
        }

        public string DegradedVirtualDriveCount
        {
            get { return GetAttribute(DegradedVirtualDriveCountMeta); }
        }

        public string FailedPhysicalDriveCount
        {
            get { return GetAttribute(FailedPhysicalDriveCountMeta); }
        }

        public string FirmwarePackageBuild
        {
            get { return GetAttribute(FirmwarePackageBuildMeta); }
        }

        public string FlashPresent
        {
            get { return GetAttribute(FlashPresentMeta); }
        }

        /// <summary>
        /// Returns the health text as held; no mapping to a status value happens here.
        /// </summary>
        public string Health
        {
            get { return GetAttribute(HealthMeta); }
        }

        public string MemoryCorrectableErrors
        {
            get { return GetAttribute(MemoryCorrectableErrorsMeta); }
        }

        public string MemoryPresent
        {
            get { return GetAttribute(MemoryPresentMeta); }
        }

        public string MemorySize
        {
            get { return GetAttribute(MemorySizeMeta); }
        }

        public string MemoryUncorrectableErrors
        {
            get { return GetAttribute(MemoryUncorrectableErrorsMeta); }
        }

        public string NvdataVersion
        {
            get { return GetAttribute(NvdataVersionMeta); }
        }

        public string NvramPresent
        {
            get { return GetAttribute(NvramPresentMeta); }
        }

        public string OfflineVirtualDriveCount
        {
            get { return GetAttribute(OfflineVirtualDriveCountMeta); }
        }

        /// <summary>
        /// Returns the slot text; nothing here links it to a PciEquipSlot object.
        /// </summary>
        public string PciSlot
        {
            get { return GetAttribute(PciSlotMeta); }
        }

        public string PhysicalDriveCount
        {
            get { return GetAttribute(PhysicalDriveCountMeta); }
        }

        public string PrebootCliVersion
        {
            get { return GetAttribute(PrebootCliVersionMeta); }
        }

        public string RaidChipTempCentigrade
        {
            get { return GetAttribute(RaidChipTempCentigradeMeta); }
        }

        public string Revision
        {
            get { return GetAttribute(RevisionMeta); }
        }

        /// <summary>
        /// First of the eight address getters; each one reads only its own numbered meta.
        /// </summary>
        public string SasAddress0
        {
            get { return GetAttribute(SasAddress0Meta); }
        }

        public string SasAddress1
        {
            get { return GetAttribute(SasAddress1Meta); }
        }

        public string SasAddress2
        {
            get { return GetAttribute(SasAddress2Meta); }
        }

        public string SasAddress3
        {
            get { return GetAttribute(SasAddress3Meta); }
        }

        public string SasAddress4
        {
            get { return GetAttribute(SasAddress4Meta); }
        }

        public string SasAddress5
        {
            get { return GetAttribute(SasAddress5Meta); }
        }

        public string SasAddress6
        {
            get { return GetAttribute(SasAddress6Meta); }
        }

        /// <summary>
        /// Last of the eight address getters, numbered 7; there is no SasAddress8.
        /// </summary>
        public string SasAddress7
        {
            get { return GetAttribute(SasAddress7Meta); }
        }

        public string Serial
        {
            get { return GetAttribute(SerialMeta); }
        }

        public string SerialDebuggerPresent
        {
            get { return GetAttribute(SerialDebuggerPresentMeta); }
        }

        /// <summary>
        /// First of the twelve RAID support getters; each returns the flag text for one level.
        /// </summary>
        public string SupportsRaid0
        {
            get { return GetAttribute(SupportsRaid0Meta); }
        }

        public string SupportsRaid00
        {
            get { return GetAttribute(SupportsRaid00Meta); }
        }

        public string SupportsRaid1
        {
            get { return GetAttribute(SupportsRaid1Meta); }
        }

        public string SupportsRaid10
        {
            get { return GetAttribute(SupportsRaid10Meta); }
        }

        public string SupportsRaid1e
        {
            get { return GetAttribute(SupportsRaid1eMeta); }
        }

        /// <summary>
        /// Keeps the odd attribute name as declared in SupportsRaid1e0rlq0Meta.
        /// </summary>
        public string SupportsRaid1e0rlq0
        {
            get { return GetAttribute(SupportsRaid1e0rlq0Meta); }
        }

        public string SupportsRaid1erlq0
        {
            get { return GetAttribute(SupportsRaid1erlq0Meta); }
        }

        public string SupportsRaid5
        {
            get { return GetAttribute(SupportsRaid5Meta); }
        }

        public string SupportsRaid50
        {
            get { return GetAttribute(SupportsRaid50Meta); }
        }

        public string SupportsRaid6
        {
            get { return GetAttribute(SupportsRaid6Meta); }
        }

        public string SupportsRaid60
        {
            get { return GetAttribute(SupportsRaid60Meta); }
        }

        /// <summary>
        /// Last of the RAID support getters, reading SupportsRaidsrl03Meta.
        /// </summary>
        public string SupportsRaidsrl03
        {
            get { return GetAttribute(SupportsRaidsrl03Meta); }
        }

        public string TtyLogStatus
        {
            get { return GetAttribute(TtyLogStatusMeta); }
        }

        public string VirtualDriveCount
        {
            get { return GetAttribute(VirtualDriveCountMeta); }
        }

        /// <summary>
        /// The last of the fifty-three getters; like the rest, it returns the version as text, so
        /// version comparison needs parsing by the caller.
        /// </summary>
        public string WebBiosVersion
        {
            get { return GetAttribute(WebBiosVersionMeta); }
        }
    }
}
