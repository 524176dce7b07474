/*
 * Models the object that builds a virtual drive in the free space of an existing drive group, with
 * its values held as attributes named by static property metadata. Meta binds the metas to the XML
 * tag and the fixed rn "virtual-drive-carve". It also names
 * StorageVirtualDriveWithDriveGroupSpace, the type whose objects report MaxAvailableSpace and
 * UsedPhysicalDriveIds. AdminState is the only writable property. Unlike the creator that uses
 * unused physical drives, this one has no RaidLevel, DriveGroup or MinRequiredPhysicalDrives, and
 * adds SharedVirtualDriveId.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// Creates a virtual drive of a storage controller in the free space of a drive group (storageVirtualDriveCreatorUsingVirtualDriveGroup).
    /// </summary>
    public class StorageVirtualDriveCreatorUsingVirtualDriveGroup : ManagedObject
    {
        public static readonly UcsPropertyMeta AccessPolicyMeta = new UcsPropertyMeta("AccessPolicy", "accessPolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// AdminState is the only ReadWrite meta and the only property with a setter here; keep the
        /// two in step if either changes.
        /// </summary>
        public static readonly UcsPropertyMeta AdminStateMeta = new UcsPropertyMeta("AdminState", "adminState", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta CachePolicyMeta = new UcsPropertyMeta("CachePolicy", "cachePolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta CreatedVirtualDriveDnMeta = new UcsPropertyMeta("CreatedVirtualDriveDn", "createdVirtualDriveDn", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DescriptionMeta = new UcsPropertyMeta("Description", "description", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DiskCachePolicyMeta = new UcsPropertyMeta("DiskCachePolicy", "diskCachePolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OperStatusMeta = new UcsPropertyMeta("OperStatus", "operStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ReadPolicyMeta = new UcsPropertyMeta("ReadPolicy", "readPolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// SharedVirtualDriveId is read-only, and no property here writes it.
        /// </summary>
        public static readonly UcsPropertyMeta SharedVirtualDriveIdMeta = new UcsPropertyMeta("SharedVirtualDriveId", "sharedVirtualDriveId", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SizeMeta = new UcsPropertyMeta("Size", "size", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta StripSizeMeta = new UcsPropertyMeta("StripSize", "stripSize", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VirtualDriveNameMeta = new UcsPropertyMeta("VirtualDriveName", "virtualDriveName", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta WritePolicyMeta = new UcsPropertyMeta("WritePolicy", "writePolicy", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Meta must stay below the property metas because static readonly initializers run in
        /// textual order. The string array names StorageVirtualDriveWithDriveGroupSpace, defined
        /// alongside, and the rn "virtual-drive-carve" has no placeholder to fill.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageVirtualDriveCreatorUsingVirtualDriveGroup", "storageVirtualDriveCreatorUsingVirtualDriveGroup", "virtual-drive-carve", new string[] { "StorageVirtualDriveWithDriveGroupSpace" }, AccessPolicyMeta, AdminStateMeta, CachePolicyMeta, CreatedVirtualDriveDnMeta, DescriptionMeta, DiskCachePolicyMeta, OperStatusMeta, ReadPolicyMeta, SharedVirtualDriveIdMeta, SizeMeta, StripSizeMeta, VirtualDriveNameMeta, WritePolicyMeta);

        /// <summary>
        /// The XML tag comes from the shared static Meta, not from a literal.
        /// </summary>
        public StorageVirtualDriveCreatorUsingVirtualDriveGroup()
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
            // The new value reaches SetAttribute unchanged, with no validation here.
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

        public string OperStatus
        {
            get { return GetAttribute(OperStatusMeta); }
        }

        public string ReadPolicy
        {
            get { return GetAttribute(ReadPolicyMeta); }
        }

        public string SharedVirtualDriveId
        {
            get { return GetAttribute(SharedVirtualDriveIdMeta); }
        }

        /// <summary>
        /// Size is a string; comparing it with a drive group's MaxAvailableSpace, which is also a
        /// string, needs parsing on both sides.
        /// </summary>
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
