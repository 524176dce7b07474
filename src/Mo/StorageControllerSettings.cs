/*
 * Describes a storage controller's settings object as a typed wrapper over attribute storage held
 * by the ManagedObject base. Each setting has a static UcsPropertyMeta giving its C# name, its
 * camelCase attribute name, its type and its access kind, and all of them are passed into the
 * single static Meta that describes the whole class. Each property getter reads through
 * GetAttribute with the matching meta, and each setter writes through SetAttribute, so the class
 * keeps no instance fields of its own. Every value is carried as a string, including those whose
 * names suggest numbers or on/off flags.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The settings of a storage controller (storageControllerSettings).
    /// </summary>
    public class StorageControllerSettings : ManagedObject
    {
        /// <summary>
        /// Each property meta pairs the PascalCase name used by the C# property with a camelCase
        /// attribute name, for example AutoEnhancedImport with autoEnhancedImport; both are plain
        /// strings, so the compiler does not check that they match each other or the property that
        /// uses the meta.
        /// </summary>
        public static readonly UcsPropertyMeta AutoEnhancedImportMeta = new UcsPropertyMeta("AutoEnhancedImport", "autoEnhancedImport", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta BatteryWarningMeta = new UcsPropertyMeta("BatteryWarning", "batteryWarning", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// Interval, rate, delay and count settings such as this one are typed as string rather
        /// than as a number, and this class does no parsing or range checking of them.
        /// </summary>
        public static readonly UcsPropertyMeta CacheFlushIntervalMeta = new UcsPropertyMeta("CacheFlushInterval", "cacheFlushInterval", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ClusterEnableMeta = new UcsPropertyMeta("ClusterEnable", "clusterEnable", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ConsistencyCheckRateMeta = new UcsPropertyMeta("ConsistencyCheckRate", "consistencyCheckRate", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta EccBucketLeakRateMeta = new UcsPropertyMeta("EccBucketLeakRate", "eccBucketLeakRate", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta EnableCopybackOnSmartMeta = new UcsPropertyMeta("EnableCopybackOnSmart", "enableCopybackOnSmart", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta EnableCopybackToSsdOnSmartErrorMeta = new UcsPropertyMeta("EnableCopybackToSsdOnSmartError", "enableCopybackToSsdOnSmartError", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta EnableJbodMeta = new UcsPropertyMeta("EnableJbod", "enableJbod", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta EnableSsdPatrolReadMeta = new UcsPropertyMeta("EnableSsdPatrolRead", "enableSsdPatrolRead", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ExposeEnclosureDevicesMeta = new UcsPropertyMeta("ExposeEnclosureDevices", "exposeEnclosureDevices", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta MaintainPdFailHistoryMeta = new UcsPropertyMeta("MaintainPdFailHistory", "maintainPdFailHistory", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta NcqStatusMeta = new UcsPropertyMeta("NcqStatus", "ncqStatus", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta PatrolReadRateMeta = new UcsPropertyMeta("PatrolReadRate", "patrolReadRate", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// PciSlot is the one meta in this class marked ReadOnly, and it is the one property below
        /// without a setter; the other twenty-one metas are ReadWrite and their properties have
        /// both accessors.
        /// </summary>
        public static readonly UcsPropertyMeta PciSlotMeta = new UcsPropertyMeta("PciSlot", "pciSlot", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PhysDriveCoercionModeMeta = new UcsPropertyMeta("PhysDriveCoercionMode", "physDriveCoercionMode", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta PredictiveFailPollIntervalMeta = new UcsPropertyMeta("PredictiveFailPollInterval", "predictiveFailPollInterval", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta RebuildRateMeta = new UcsPropertyMeta("RebuildRate", "rebuildRate", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ReconstructionRateMeta = new UcsPropertyMeta("ReconstructionRate", "reconstructionRate", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta SpinDownUnconfiguredMeta = new UcsPropertyMeta("SpinDownUnconfigured", "spinDownUnconfigured", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta SpinupDelayMeta = new UcsPropertyMeta("SpinupDelay", "spinupDelay", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta SpinupDriveCountMeta = new UcsPropertyMeta("SpinupDriveCount", "spinupDriveCount", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// Meta gathers the class name strings, the string controller-settings, an empty string
        /// array and all twenty-two property metas in declaration order. Static readonly fields are
        /// initialized in textual order, so the property metas must stay above this line; if moved
        /// below it, they would still be null when Meta is built.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageControllerSettings", "storageControllerSettings", "controller-settings", new string[] { }, AutoEnhancedImportMeta, BatteryWarningMeta, CacheFlushIntervalMeta, ClusterEnableMeta, ConsistencyCheckRateMeta, EccBucketLeakRateMeta, EnableCopybackOnSmartMeta, EnableCopybackToSsdOnSmartErrorMeta, EnableJbodMeta, EnableSsdPatrolReadMeta, ExposeEnclosureDevicesMeta, MaintainPdFailHistoryMeta, NcqStatusMeta, PatrolReadRateMeta, PciSlotMeta, PhysDriveCoercionModeMeta, PredictiveFailPollIntervalMeta, RebuildRateMeta, ReconstructionRateMeta, SpinDownUnconfiguredMeta, SpinupDelayMeta, SpinupDriveCountMeta);

        /// <summary>
        /// The constructor passes the XML tag held by the static Meta to the ManagedObject base;
        /// static fields are set up before any instance is created, so Meta is already built when
        /// this runs.
        /// </summary>
        public StorageControllerSettings()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// Every property in this class follows the same pattern: the getter returns whatever
        /// GetAttribute yields for the meta, and the setter forwards the value unchanged to
        /// SetAttribute, with no validation or conversion here.
        /// </summary>
        public string AutoEnhancedImport
        {
            get { return GetAttribute(AutoEnhancedImportMeta); }
            set { SetAttribute(AutoEnhancedImportMeta, value); }
        }

        public string BatteryWarning
        {
            get { return GetAttribute(BatteryWarningMeta); }
            set { SetAttribute(BatteryWarningMeta, value); }
        }

        public string CacheFlushInterval
        {
            get { return GetAttribute(CacheFlushIntervalMeta); }
            set { SetAttribute(CacheFlushIntervalMeta, value); }
        }

        public string ClusterEnable
        {
            get { return GetAttribute(ClusterEnableMeta); }
            set { SetAttribute(ClusterEnableMeta, value); }
        }

        public string ConsistencyCheckRate
        {
            get { return GetAttribute(ConsistencyCheckRateMeta); }
            set { SetAttribute(ConsistencyCheckRateMeta, value); }
        }

        public string EccBucketLeakRate
        {
            get { return GetAttribute(EccBucketLeakRateMeta); }
            set { SetAttribute(EccBucketLeakRateMeta, value); }
        }

        /// <summary>
        /// EnableCopybackOnSmart and EnableCopybackToSsdOnSmartError use separate metas and
        /// separate attributes; setting one does not touch the other in this class.
        /// </summary>
        public string EnableCopybackOnSmart
        {
            get { return GetAttribute(EnableCopybackOnSmartMeta); }
            set { SetAttribute(EnableCopybackOnSmartMeta, value); }
        }

        public string EnableCopybackToSsdOnSmartError
        {
            get { return GetAttribute(EnableCopybackToSsdOnSmartErrorMeta); }
            set { SetAttribute(EnableCopybackToSsdOnSmartErrorMeta, value); }
        }

        public string EnableJbod
        {
            get { return GetAttribute(EnableJbodMeta); }
            set { SetAttribute(EnableJbodMeta, value); }
        }

        public string EnableSsdPatrolRead
        {
            get { return GetAttribute(EnableSsdPatrolReadMeta); }
            set { SetAttribute(EnableSsdPatrolReadMeta, value); }
        }

        public string ExposeEnclosureDevices
        {
            get { return GetAttribute(ExposeEnclosureDevicesMeta); }
            set { SetAttribute(ExposeEnclosureDevicesMeta, value); }
        }

        public string MaintainPdFailHistory
        {
            get { return GetAttribute(MaintainPdFailHistoryMeta); }
            set { SetAttribute(MaintainPdFailHistoryMeta, value); }
        }

        public string NcqStatus
        {
            get { return GetAttribute(NcqStatusMeta); }
            set { SetAttribute(NcqStatusMeta, value); }
        }

        public string PatrolReadRate
        {
            get { return GetAttribute(PatrolReadRateMeta); }
            set { SetAttribute(PatrolReadRateMeta, value); }
        }

        /// <summary>
        /// Only a getter is exposed, matching the ReadOnly access of PciSlotMeta, so this value
        /// cannot be changed through this property.
        /// </summary>
        public string PciSlot
        {
            get { return GetAttribute(PciSlotMeta); }
        }

        public string PhysDriveCoercionMode
        {
            get { return GetAttribute(PhysDriveCoercionModeMeta); }
            set { SetAttribute(PhysDriveCoercionModeMeta, value); }
        }

        public string PredictiveFailPollInterval
        {
            get { return GetAttribute(PredictiveFailPollIntervalMeta); }
            set { SetAttribute(PredictiveFailPollIntervalMeta, value); }
        }

        public string RebuildRate
        {
            get { return GetAttribute(RebuildRateMeta); }
            set { SetAttribute(RebuildRateMeta, value); }
        }

        public string ReconstructionRate
        {
            get { return GetAttribute(ReconstructionRateMeta); }
            set { SetAttribute(ReconstructionRateMeta, value); }
        }

        public string SpinDownUnconfigured
        {
            get { return GetAttribute(SpinDownUnconfiguredMeta); }
            set { SetAttribute(SpinDownUnconfiguredMeta, value); }
        }

        public string SpinupDelay
        {
            get { return GetAttribute(SpinupDelayMeta); }
            set { SetAttribute(SpinupDelayMeta, value); }
        }

        public string SpinupDriveCount
        {
            get { return GetAttribute(SpinupDriveCountMeta); }
            set { SetAttribute(SpinupDriveCountMeta, value); }
        }
    }
}
