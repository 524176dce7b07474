/*
 * Models a virtual drive as seen by the group-space creator: a read-only record of its id, health,
 * status, RAID level, the drives it uses and its available space. Every property reads its
 * attribute through GetAttribute with its own static meta, and Meta gathers them in declaration
 * order. No property has a setter, since each meta is ReadOnly.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A virtual drive whose drive group has free space for another (storageVirtualDriveWithDriveGroupSpace).
    /// </summary>
    public class StorageVirtualDriveWithDriveGroupSpace : ManagedObject
    {
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta HealthMeta = new UcsPropertyMeta("Health", "health", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// MaxAvailableSpace is text, so any numeric comparison needs parsing first.
        /// </summary>
        public static readonly UcsPropertyMeta MaxAvailableSpaceMeta = new UcsPropertyMeta("MaxAvailableSpace", "maxAvailableSpace", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta NameMeta = new UcsPropertyMeta("Name", "name", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta RaidLevelMeta = new UcsPropertyMeta("RaidLevel", "raidLevel", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// UsedPhysicalDriveIds is one string, not a list; splitting it is left to the caller.
        /// </summary>
        public static readonly UcsPropertyMeta UsedPhysicalDriveIdsMeta = new UcsPropertyMeta("UsedPhysicalDriveIds", "usedPhysicalDriveIds", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VdStatusMeta = new UcsPropertyMeta("VdStatus", "vdStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// The rn pattern "vd-[id]" is the same as StorageVirtualDrive's, so the rn alone does not
        /// tell the two types apart; the XML tag does. The empty array registers no related class
        /// names.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageVirtualDriveWithDriveGroupSpace", "storageVirtualDriveWithDriveGroupSpace", "vd-[id]", new string[] { }, IdMeta, HealthMeta, MaxAvailableSpaceMeta, NameMeta, RaidLevelMeta, UsedPhysicalDriveIdsMeta, VdStatusMeta);

        public StorageVirtualDriveWithDriveGroupSpace()
            : base(Meta.XmlTag)
        {
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }

        public string Health
        {
            get { return GetAttribute(HealthMeta); }
        }

        public string MaxAvailableSpace
        {
            get { return GetAttribute(MaxAvailableSpaceMeta); }
        }

        public string Name
        {
            get { return GetAttribute(NameMeta); }
        }

        public string RaidLevel
        {
            get { return GetAttribute(RaidLevelMeta); }
        }

        public string UsedPhysicalDriveIds
        {
            get { return GetAttribute(UsedPhysicalDriveIdsMeta); }
        }

        public string VdStatus
        {
            get { return GetAttribute(VdStatusMeta); }
        }
    }
}
