/*
 * Models one virtual drive as a managed object whose values live in attributes looked up through
 * static property metadata. Each UcsPropertyMeta pairs a .NET property name with an attribute
 * name, a type and an access type. Meta gathers all of them with the XML tag, the rn pattern
 * "vd-[id]" and a list of related class names. The constructor hands Meta.XmlTag to ManagedObject,
 * and every property reads or writes through GetAttribute or SetAttribute with its own meta, so
 * the metas, Meta's list and the properties must be changed together. Every value is a string,
 * including sizes and counts.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A virtual drive of a storage controller (storageVirtualDrive).
    /// </summary>
    public class StorageVirtualDrive : ManagedObject
    {
        /// <summary>
        /// Id is the property whose attribute name appears in the rn pattern "vd-[id]" given to
        /// Meta below. It is read-only, and no property in this class writes it.
        /// </summary>
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta AccessPolicyMeta = new UcsPropertyMeta("AccessPolicy", "accessPolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// AdminAction and RaidLevel are the only ReadWrite metas in this class, and they are the
        /// only properties below with setters; keep a meta's access type and its property's setter
        /// in step.
        /// </summary>
        public static readonly UcsPropertyMeta AdminActionMeta = new UcsPropertyMeta("AdminAction", "adminAction", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta AllowBackgroundInitMeta = new UcsPropertyMeta("AllowBackgroundInit", "allowBackgroundInit", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta AutoDeleteOldestMeta = new UcsPropertyMeta("AutoDeleteOldest", "autoDeleteOldest", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta AutoSnapshotMeta = new UcsPropertyMeta("AutoSnapshot", "autoSnapshot", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta BootDriveMeta = new UcsPropertyMeta("BootDrive", "bootDrive", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta CachePolicyMeta = new UcsPropertyMeta("CachePolicy", "cachePolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// The write cache policy is spread over three separate attributes: this current value,
        /// RequestedWriteCachePolicy and WriteCachePolicy. Each is read on its own, and nothing
        /// here compares or reconciles them.
        /// </summary>
        public static readonly UcsPropertyMeta CurrentWriteCachePolicyMeta = new UcsPropertyMeta("CurrentWriteCachePolicy", "currentWriteCachePolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DiskCachePolicyMeta = new UcsPropertyMeta("DiskCachePolicy", "diskCachePolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DriveStateMeta = new UcsPropertyMeta("DriveState", "driveState", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// DrivesPerSpan, SpanDepth, StripSize and Size are typed as string, so a caller that needs
        /// a number must parse the text and handle values that are not numeric.
        /// </summary>
        public static readonly UcsPropertyMeta DrivesPerSpanMeta = new UcsPropertyMeta("DrivesPerSpan", "drivesPerSpan", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta HealthMeta = new UcsPropertyMeta("Health", "health", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta NameMeta = new UcsPropertyMeta("Name", "name", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// PhysicalDrivesList is one string rather than a collection; any splitting into single
        /// drives is left to the caller.
        /// </summary>
        public static readonly UcsPropertyMeta PhysicalDrivesListMeta = new UcsPropertyMeta("PhysicalDrivesList", "physicalDrivesList", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta RaidLevelMeta = new UcsPropertyMeta("RaidLevel", "raidLevel", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ReadPolicyMeta = new UcsPropertyMeta("ReadPolicy", "readPolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta RequestedWriteCachePolicyMeta = new UcsPropertyMeta("RequestedWriteCachePolicy", "requestedWriteCachePolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SizeMeta = new UcsPropertyMeta("Size", "size", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SpanDepthMeta = new UcsPropertyMeta("SpanDepth", "spanDepth", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta StripSizeMeta = new UcsPropertyMeta("StripSize", "stripSize", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta TargetIdMeta = new UcsPropertyMeta("TargetId", "targetId", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VdStatusMeta = new UcsPropertyMeta("VdStatus", "vdStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VirtualDriveNameMeta = new UcsPropertyMeta("VirtualDriveName", "virtualDriveName", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta WriteCachePolicyMeta = new UcsPropertyMeta("WriteCachePolicy", "writeCachePolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Meta must stay below every property meta: static readonly initializers run in textual
        /// order, so moving it higher would pass null references into UcsMoMeta. The metas are
        /// passed in declaration order, Id first, and the string array names three other class
        /// names that this type's metadata refers to.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageVirtualDrive", "storageVirtualDrive", "vd-[id]", new string[] { "FaultInst", "StorageLocalDiskUsage", "StorageOperation" }, IdMeta, AccessPolicyMeta, AdminActionMeta, AllowBackgroundInitMeta, AutoDeleteOldestMeta, AutoSnapshotMeta, BootDriveMeta, CachePolicyMeta, CurrentWriteCachePolicyMeta, DiskCachePolicyMeta, DriveStateMeta, DrivesPerSpanMeta, HealthMeta, NameMeta, PhysicalDrivesListMeta, RaidLevelMeta, ReadPolicyMeta, RequestedWriteCachePolicyMeta, SizeMeta, SpanDepthMeta, StripSizeMeta, TargetIdMeta, VdStatusMeta, VirtualDriveNameMeta, WriteCachePolicyMeta);

        /// <summary>
        /// The XML tag comes from the shared static Meta rather than a literal, so it is defined in
        /// one place for every instance.
        /// </summary>
        public StorageVirtualDrive()
            : base(Meta.XmlTag)
        {
        }

        public string Id
        {
            // The getter returns the stored text as it is, with no parsing or conversion; the same
            // holds for every getter in this class.
            get { return GetAttribute(IdMeta); }
        }

        public string AccessPolicy
        {
            get { return GetAttribute(AccessPolicyMeta); }
        }

        public string AdminAction
        {
            get { return GetAttribute(AdminActionMeta); }
            // The new string goes to SetAttribute unchanged; nothing here checks it against the
            // actions the controller accepts.
            set { SetAttribute(AdminActionMeta, value); }
        }

        public string AllowBackgroundInit
        {
            get { return GetAttribute(AllowBackgroundInitMeta); }
        }

        public string AutoDeleteOldest
        {
            get { return GetAttribute(AutoDeleteOldestMeta); }
        }

        public string AutoSnapshot
        {
            get { return GetAttribute(AutoSnapshotMeta); }
        }

        public string BootDrive
        {
            get { return GetAttribute(BootDriveMeta); }
        }

        public string CachePolicy
        {
            get { return GetAttribute(CachePolicyMeta); }
        }

        public string CurrentWriteCachePolicy
        {
            get { return GetAttribute(CurrentWriteCachePolicyMeta); }
        }

        public string DiskCachePolicy
        {
            get { return GetAttribute(DiskCachePolicyMeta); }
        }

        public string DriveState
        {
            get { return GetAttribute(DriveStateMeta); }
        }

        public string DrivesPerSpan
        {
            get { return GetAttribute(DrivesPerSpanMeta); }
        }

        public string Health
        {
            get { return GetAttribute(HealthMeta); }
        }

        public string Name
        {
            get { return GetAttribute(NameMeta); }
        }

        public string PhysicalDrivesList
        {
            get { return GetAttribute(PhysicalDrivesListMeta); }
        }

        public string RaidLevel
        {
            get { return GetAttribute(RaidLevelMeta); }
            // RaidLevel is writable on a virtual drive, while the RaidLevel of
            // StorageVirtualDriveCreatorUsingUnusedPhysicalDrive is read-only.
            set { SetAttribute(RaidLevelMeta, value); }
        }

        public string ReadPolicy
        {
            get { return GetAttribute(ReadPolicyMeta); }
        }

        public string RequestedWriteCachePolicy
        {
            get { return GetAttribute(RequestedWriteCachePolicyMeta); }
        }

        public string Size
        {
            // Size is returned as text, without unit handling, so comparing two sizes needs
            // parsing first.
            get { return GetAttribute(SizeMeta); }
        }

        public string SpanDepth
        {
            get { return GetAttribute(SpanDepthMeta); }
        }

        public string StripSize
        {
            get { return GetAttribute(StripSizeMeta); }
        }

        public string TargetId
        {
            get { return GetAttribute(TargetIdMeta); }
        }

        public string VdStatus
        {
            get { return GetAttribute(VdStatusMeta); }
        }

        public string VirtualDriveName
        {
            get { return GetAttribute(VirtualDriveNameMeta); }
        }

        public string WriteCachePolicy
        {
            get { return GetAttribute(WriteCachePolicyMeta); }
        }
    }
}
