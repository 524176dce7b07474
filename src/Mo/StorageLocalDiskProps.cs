/*
 * Exposes twenty-one read-only string attributes of a disk, each through a getter that calls
 * GetAttribute with its UcsPropertyMeta. No property has a setter, and every meta is ReadOnly.
 * Meta uses the fixed name "general-props" and an empty class-name array, and this class is one of
 * the three names in StorageLocalDisk's Meta array. The constructor passes Meta.XmlTag to
 * ManagedObject, and sizes, counts and addresses all stay as text.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The general properties of a physical disk (storageLocalDiskProps).
    /// </summary>
    public class StorageLocalDiskProps : ManagedObject
    {
        /// <summary>
        /// BlockCount and BlockSize are separate strings. If both hold plain numbers, a byte size
        /// comes from parsing and multiplying them, for example 1000 blocks of 512 gives 512000,
        /// and the product should be held in a type wide enough for it.
        /// </summary>
        public static readonly UcsPropertyMeta BlockCountMeta = new UcsPropertyMeta("BlockCount", "blockCount", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta BlockSizeMeta = new UcsPropertyMeta("BlockSize", "blockSize", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta BootDriveMeta = new UcsPropertyMeta("BootDrive", "bootDrive", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// RawSize, CoercedSize and NonCoercedSize are three size attributes kept apart, and the
        /// class does not relate them or pick one as the disk's size.
        /// </summary>
        public static readonly UcsPropertyMeta CoercedSizeMeta = new UcsPropertyMeta("CoercedSize", "coercedSize", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DeviceIdMeta = new UcsPropertyMeta("DeviceId", "deviceId", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta EnclosureDeviceIdMeta = new UcsPropertyMeta("EnclosureDeviceId", "enclosureDeviceId", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta HealthMeta = new UcsPropertyMeta("Health", "health", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta InterfaceTypeMeta = new UcsPropertyMeta("InterfaceType", "interfaceType", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta LinkSpeedMeta = new UcsPropertyMeta("LinkSpeed", "linkSpeed", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// MediaErrorCount, OtherErrorCount and PredictiveFailureCount are independent counters
        /// held as text. A sum needs each one parsed first, and an unset one must be handled before
        /// parsing.
        /// </summary>
        public static readonly UcsPropertyMeta MediaErrorCountMeta = new UcsPropertyMeta("MediaErrorCount", "mediaErrorCount", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta MediaTypeMeta = new UcsPropertyMeta("MediaType", "mediaType", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta NonCoercedSizeMeta = new UcsPropertyMeta("NonCoercedSize", "nonCoercedSize", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OtherErrorCountMeta = new UcsPropertyMeta("OtherErrorCount", "otherErrorCount", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PdStatusMeta = new UcsPropertyMeta("PdStatus", "pdStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PhysicalDriveMeta = new UcsPropertyMeta("PhysicalDrive", "physicalDrive", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PowerStateMeta = new UcsPropertyMeta("PowerState", "powerState", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PredictiveFailureCountMeta = new UcsPropertyMeta("PredictiveFailureCount", "predictiveFailureCount", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta RawSizeMeta = new UcsPropertyMeta("RawSize", "rawSize", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// These two address attributes differ only in the trailing digit of their names. Each has
        /// its own meta and getter and can be read on its own.
        /// </summary>
        public static readonly UcsPropertyMeta SasAddress0Meta = new UcsPropertyMeta("SasAddress0", "sasAddress0", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SasAddress1Meta = new UcsPropertyMeta("SasAddress1", "sasAddress1", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SequenceNumberMeta = new UcsPropertyMeta("SequenceNumber", "sequenceNumber", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// These metas are declared above this line so that static initialisation has built them
        /// before Meta uses them. The fixed name "general-props" has no placeholder, unlike the
        /// "pd-[id]" pattern of StorageLocalDisk.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageLocalDiskProps", "storageLocalDiskProps", "general-props", new string[] { }, BlockCountMeta, BlockSizeMeta, BootDriveMeta, CoercedSizeMeta, DeviceIdMeta, EnclosureDeviceIdMeta, HealthMeta, InterfaceTypeMeta, LinkSpeedMeta, MediaErrorCountMeta, MediaTypeMeta, NonCoercedSizeMeta, OtherErrorCountMeta, PdStatusMeta, PhysicalDriveMeta, PowerStateMeta, PredictiveFailureCountMeta, RawSizeMeta, SasAddress0Meta, SasAddress1Meta, SequenceNumberMeta);

        /// <summary>
        /// The constructor builds an instance that carries only Meta's XML tag, and every getter
        /// relies on the base class for its value.
        /// </summary>
        public StorageLocalDiskProps()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// BlockCount is read-only, like every property here, so assigning to it would not compile;
        /// this keeps the class from writing any disk attribute.
        /// </summary>
        public string BlockCount
        {
            get { return GetAttribute(BlockCountMeta); }
        }

        public string BlockSize
        {
            get { return GetAttribute(BlockSizeMeta); }
        }

        public string BootDrive
        {
            get { return GetAttribute(BootDriveMeta); }
        }

        public string CoercedSize
        {
            get { return GetAttribute(CoercedSizeMeta); }
        }

        public string DeviceId
        {
            get { return GetAttribute(DeviceIdMeta); }
        }

        public string EnclosureDeviceId
        {
            get { return GetAttribute(EnclosureDeviceIdMeta); }
        }

        public string Health
        {
            get { return GetAttribute(HealthMeta); }
        }

        public string InterfaceType
        {
            get { return GetAttribute(InterfaceTypeMeta); }
        }

        public string LinkSpeed
        {
            get { return GetAttribute(LinkSpeedMeta); }
        }

        public string MediaErrorCount
        {
            get { return GetAttribute(MediaErrorCountMeta); }
        }

        public string MediaType
        {
            get { return GetAttribute(MediaTypeMeta); }
        }

        public string NonCoercedSize
        {
            get { return GetAttribute(NonCoercedSizeMeta); }
        }

        public string OtherErrorCount
        {
            get { return GetAttribute(OtherErrorCountMeta); }
        }

        public string PdStatus
        {
            get { return GetAttribute(PdStatusMeta); }
        }

        /// <summary>
        /// The same XML name, physicalDrive, also appears in StorageFlexFlashPhysicalDrive and
        /// StorageLocalDiskUsage, each time through that class's own meta field.
        /// </summary>
        public string PhysicalDrive
        {
            get { return GetAttribute(PhysicalDriveMeta); }
        }

        public string PowerState
        {
            get { return GetAttribute(PowerStateMeta); }
        }

        public string PredictiveFailureCount
        {
            get { return GetAttribute(PredictiveFailureCountMeta); }
        }

        public string RawSize
        {
            get { return GetAttribute(RawSizeMeta); }
        }

        public string SasAddress0
        {
            get { return GetAttribute(SasAddress0Meta); }
        }

        public string SasAddress1
        {
            get { return GetAttribute(SasAddress1Meta); }
        }

        /// <summary>
        /// This is the last getter. A new attribute needs its meta declared before Meta, an entry
        /// in Meta's argument list and a getter like this one.
        /// </summary>
        public string SequenceNumber
        {
            get { return GetAttribute(SequenceNumberMeta); }
        }
    }
}
