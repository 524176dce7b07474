/*
 * Models the object that builds a virtual drive from unused physical drives, with its settings
 * held as attributes named by static property metadata. Meta binds these metas to the XML tag and
 * to the fixed rn "virtual-drive-create", which has no placeholder, and to an empty list of
 * related class names. AdminState is the only writable property; every other value, including
 * RaidLevel, DriveGroup, Size and CreatedVirtualDriveDn, can only be read through this class.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// Creates a virtual drive of a storage controller from unused physical disks (storageVirtualDriveCreatorUsingUnusedPhysicalDrive).
    /// </summary>
    public class StorageVirtualDriveCreatorUsingUnusedPhysicalDrive : ManagedObject
    {
        public static readonly UcsPropertyMeta AccessPolicyMeta = new UcsPropertyMeta("AccessPolicy", "accessPolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// AdminState is the only ReadWrite meta here and the only property with a setter, so it is
        /// the one value this class lets a caller change.
        /// </summary>
        public static readonly UcsPropertyMeta AdminStateMeta = new UcsPropertyMeta("AdminState", "adminState", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta CachePolicyMeta = new UcsPropertyMeta("CachePolicy", "cachePolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// CreatedVirtualDriveDn is read-only and no property in this class writes it; its value
        /// only comes from attributes the object already holds.
        /// </summary>
        public static readonly UcsPropertyMeta CreatedVirtualDriveDnMeta = new UcsPropertyMeta("CreatedVirtualDriveDn", "createdVirtualDriveDn", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DescriptionMeta = new UcsPropertyMeta("Description", "description", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DiskCachePolicyMeta = new UcsPropertyMeta("DiskCachePolicy", "diskCachePolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DriveGroupMeta = new UcsPropertyMeta("DriveGroup", "driveGroup", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// MinRequiredPhysicalDrives is a string like every other value here, so comparing it with
        /// a count of drives needs parsing first.
        /// </summary>
        public static readonly UcsPropertyMeta MinRequiredPhysicalDrivesMeta = new UcsPropertyMeta("MinRequiredPhysicalDrives", "minRequiredPhysicalDrives", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OperStatusMeta = new UcsPropertyMeta("OperStatus", "operStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// RaidLevel is read-only here, unlike StorageVirtualDrive.RaidLevel, which has a setter.
        /// </summary>
        public static readonly UcsPropertyMeta RaidLevelMeta = new UcsPropertyMeta("RaidLevel", "raidLevel", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ReadPolicyMeta = new UcsPropertyMeta("ReadPolicy", "readPolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SizeMeta = new UcsPropertyMeta("Size", "size", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta StripSizeMeta = new UcsPropertyMeta("StripSize", "stripSize", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VirtualDriveNameMeta = new UcsPropertyMeta("VirtualDriveName", "virtualDriveName", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta WritePolicyMeta = new UcsPropertyMeta("WritePolicy", "writePolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Meta is declared after all property metas because static readonly fields initialize in
        /// textual order. Its empty array registers no related class names, unlike
        /// StorageVirtualDriveCreatorUsingVirtualDriveGroup, which names one.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageVirtualDriveCreatorUsingUnusedPhysicalDrive", "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", "virtual-drive-create", new string[] { }, AccessPolicyMeta, AdminStateMeta, CachePolicyMeta, CreatedVirtualDriveDnMeta, DescriptionMeta, DiskCachePolicyMeta, DriveGroupMeta, MinRequiredPhysicalDrivesMeta, OperStatusMeta, RaidLevelMeta, ReadPolicyMeta, SizeMeta, StripSizeMeta, VirtualDriveNameMeta, WritePolicyMeta);

        /// <summary>
        /// The XML tag comes from the shared Meta, so the tag is defined in one place for all
        /// instances.
        /// </summary>
        public StorageVirtualDriveCreatorUsingUnusedPhysicalDrive()
            : base(Meta.XmlTag)
        {
        }

        public string AccessPolicy
        {
            get { return GetAttribute(AccessPolicyMeta); }
        }

        public string AdminState
        {
            get { return GetAttribute(AdminStateMeta); }
            // The value goes to SetAttribute unchanged; this class does no checking of its own.
            set { SetAttribute(AdminStateMeta, value); }
        }

        public string CachePolicy
        {
            get { return GetAttribute(CachePolicyMeta); }
        }

        public string CreatedVirtualDriveDn
        {
            get { return GetAttribute(CreatedVirtualDriveDnMeta); }
        }

        public string Description
        {
            get { return GetAttribute(DescriptionMeta); }
        }

        public string DiskCachePolicy
        {
            get { return GetAttribute(DiskCachePolicyMeta); }
        }

        /// <summary>
        /// DriveGroup is one string; any parsing into groups or drives is left to the caller.
        /// </summary>
        public string DriveGroup
        {
            get { return GetAttribute(DriveGroupMeta); }
        }

        public string MinRequiredPhysicalDrives
        {
            get { return GetAttribute(MinRequiredPhysicalDrivesMeta); }
        }

        public string OperStatus
        {
            get { return GetAttribute(OperStatusMeta); }
        }

        public string RaidLevel
        {
            get { return GetAttribute(RaidLevelMeta); }
        }

        public string ReadPolicy
        {
            get { return GetAttribute(ReadPolicyMeta); }
        }

        public string Size
        {
            get { return GetAttribute(SizeMeta); }
        }

        public string StripSize
        {
            get { return GetAttribute(StripSizeMeta); }
        }

        public string VirtualDriveName
        {
            get { return GetAttribute(VirtualDriveNameMeta); }
        }

        public string WritePolicy
        {
            get { return GetAttribute(WritePolicyMeta); }
        }
    }
}
