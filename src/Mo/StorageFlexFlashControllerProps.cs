/*
 * Exposes the reported properties of a FlexFlash controller as string properties backed by
 * attributes in the ManagedObject base. Nineteen property metas map C# names to camelCase
 * attribute names and are gathered into the static Meta, whose tag the constructor passes to the
 * base. Eighteen of them are ReadOnly and have only getters; AdminAction alone is ReadWrite and is
 * the only property that can be changed through this class, via SetAttribute. Counts and firmware
 * versions are strings, as in the storage controller settings class.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The properties of a FlexFlash controller (storageFlexFlashControllerProps).
    /// </summary>
    public class StorageFlexFlashControllerProps : ManagedObject
    {
        /// <summary>
        /// AdminActionMeta is the single ReadWrite meta here; a new writable property needs both a
        /// ReadWrite meta and a setter, since the access kind in the meta and the presence of a
        /// setter are declared separately.
        /// </summary>
        public static readonly UcsPropertyMeta AdminActionMeta = new UcsPropertyMeta("AdminAction", "adminAction", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta AutoSyncMeta = new UcsPropertyMeta("AutoSync", "autoSync", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta CardSlotMeta = new UcsPropertyMeta("CardSlot", "cardSlot", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta CardsManageableMeta = new UcsPropertyMeta("CardsManageable", "cardsManageable", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ConfiguredModeMeta = new UcsPropertyMeta("ConfiguredMode", "configuredMode", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ControllerNameMeta = new UcsPropertyMeta("ControllerName", "controllerName", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ControllerStatusMeta = new UcsPropertyMeta("ControllerStatus", "controllerStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// FwVersion, RunningFwVersion and StartupFwVersion are three distinct attributes; this
        /// class does not compare them or derive one from another.
        /// </summary>
        public static readonly UcsPropertyMeta FwVersionMeta = new UcsPropertyMeta("FwVersion", "fwVersion", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta HealthMeta = new UcsPropertyMeta("Health", "health", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta InternalStateMeta = new UcsPropertyMeta("InternalState", "internalState", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta NonUtilPartitionNameMeta = new UcsPropertyMeta("NonUtilPartitionName", "nonUtilPartitionName", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OperatingModeMeta = new UcsPropertyMeta("OperatingMode", "operatingMode", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PartitionNameMeta = new UcsPropertyMeta("PartitionName", "partitionName", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// PhysicalDriveCount and VirtualDriveCount are plain strings returned as given, so a
        /// caller wanting a number must parse them and deal with a value that is not numeric.
        /// </summary>
        public static readonly UcsPropertyMeta PhysicalDriveCountMeta = new UcsPropertyMeta("PhysicalDriveCount", "physicalDriveCount", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ProductNameMeta = new UcsPropertyMeta("ProductName", "productName", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta RunningFwVersionMeta = new UcsPropertyMeta("RunningFwVersion", "runningFwVersion", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta StartupFwVersionMeta = new UcsPropertyMeta("StartupFwVersion", "startupFwVersion", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VendorMeta = new UcsPropertyMeta("Vendor", "vendor", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VirtualDriveCountMeta = new UcsPropertyMeta("VirtualDriveCount", "virtualDriveCount", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Meta takes the property metas in the order they are declared, with an empty type-name
        /// array, and depends on them being initialized first, because static readonly fields are
        /// set in textual order.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageFlexFlashControllerProps", "storageFlexFlashControllerProps", "flexflashcontroller-props", new string[] { }, AdminActionMeta, AutoSyncMeta, CardSlotMeta, CardsManageableMeta, ConfiguredModeMeta, ControllerNameMeta, ControllerStatusMeta, FwVersionMeta, HealthMeta, InternalStateMeta, NonUtilPartitionNameMeta, OperatingModeMeta, PartitionNameMeta, PhysicalDriveCountMeta, ProductNameMeta, RunningFwVersionMeta, StartupFwVersionMeta, VendorMeta, VirtualDriveCountMeta);

        /// <summary>
        /// Passes the tag held by Meta to the base; the constructor sets no attributes itself.
        /// </summary>
        public StorageFlexFlashControllerProps()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// The getter reads through GetAttribute and the setter forwards the value unchanged to
        /// SetAttribute, with no check here of which actions are allowed.
        /// </summary>
        public string AdminAction
        {
            get { return GetAttribute(AdminActionMeta); }
            set { SetAttribute(AdminActionMeta, value); }
        }

        /// <summary>
        /// Like every property after AdminAction, this one has only a getter, matching its ReadOnly
        /// meta.
        /// </summary>
        public string AutoSync
        {
            get { return GetAttribute(AutoSyncMeta); }
        }

        public string CardSlot
        {
            get { return GetAttribute(CardSlotMeta); }
        }

        public string CardsManageable
        {
            get { return GetAttribute(CardsManageableMeta); }
        }

        public string ConfiguredMode
        {
            get { return GetAttribute(ConfiguredModeMeta); }
        }

        public string ControllerName
        {
            get { return GetAttribute(ControllerNameMeta); }
        }

        public string ControllerStatus
        {
            get { return GetAttribute(ControllerStatusMeta); }
        }

        public string FwVersion
        {
            get { return GetAttribute(FwVersionMeta); }
        }

        /// <summary>
        /// Health, ControllerStatus and InternalState are separate attributes, each returned as
        /// GetAttribute yields it without mapping to any enumeration.
        /// </summary>
        public string Health
        {
            get { return GetAttribute(HealthMeta); }
        }

        public string InternalState
        {
            get { return GetAttribute(InternalStateMeta); }
        }

        public string NonUtilPartitionName
        {
            get { return GetAttribute(NonUtilPartitionNameMeta); }
        }

        public string OperatingMode
        {
            get { return GetAttribute(OperatingModeMeta); }
        }

        public string PartitionName
        {
            get { return GetAttribute(PartitionNameMeta); }
        }

        public string PhysicalDriveCount
        {
            get { return GetAttribute(PhysicalDriveCountMeta); }
        }

        public string ProductName
        {
            get { return GetAttribute(ProductNameMeta); }
        }

        public string RunningFwVersion
        {
            get { return GetAttribute(RunningFwVersionMeta); }
        }

        public string StartupFwVersion
        {
            get { return GetAttribute(StartupFwVersionMeta); }
        }

        public string Vendor
        {
            get { return GetAttribute(VendorMeta); }
        }

        public string VirtualDriveCount
        {
            get { return GetAttribute(VirtualDriveCountMeta); }
        }
    }
}
