/*
 * Implements a PowerShell cmdlet that reads storageFlexFlashControllerProps objects from an IMC
 * endpoint, either all of them or only those below a given flex flash controller. For each
 * invocation, GetCmdletArgs copies the bound parameters into a
 * GetImcStorageFlexFlashControllerPropsArgs record, and that record's BoundParameters bit mask
 * notes which parameters the caller supplied. ProcessUcsRCheck chooses the combined mode. In that
 * mode ProcessUcsRTask turns each record into an And of property tests, joins the records with an
 * Or, and sends one ConfigResolveClass query, which CmdletUtils.HandleConfigResolveClass then
 * processes. DeductImcHandle lets a piped controller supply the handle that the query runs
 * against.
 */
namespace Calranex.Imc.Cmdlets {
    using System;
    using System.Management.Automation;
    using System.Text.RegularExpressions;
    using Calranex.Imc;
    using System.Collections;


    /// <summary>
    /// Without a controller the cmdlet runs in the "All" set. Binding -StorageFlexFlashController
    /// switches to the set of that name, where that parameter is mandatory. Results are declared as
    /// StorageFlexFlashControllerProps or as the more general ManagedObject.
    /// </summary>
    [Cmdlet("Get", "ImcStorageFlexFlashControllerProps", DefaultParameterSetName = "All")]
    [OutputType(typeof(StorageFlexFlashControllerProps), typeof(ManagedObject))]
    public class GetImcStorageFlexFlashControllerProps : UcsRConnCmdlet {
        #region Params

        /// <summary>
        /// VERB and NOUN hold the same two strings that are passed to the Cmdlet attribute above.
        /// </summary>
        private const string VERB = "Get";
        private const string NOUN = "ImcStorageFlexFlashControllerProps";

        /// <summary>
        /// Backing fields for the parameters below. GetCmdletArgs copies a field into the args
        /// record only when PowerShell reports that parameter as bound, so whether the caller
        /// supplied a value is decided by binding, not by checking the field for null.
        /// </summary>
        private StorageFlexFlashController storageFlexFlashController;
        private string adminAction;
        private string autoSync;
        private string cardSlot;
        private string cardsManageable;
        private string configuredMode;
        private string controllerName;
        private string controllerStatus;
        private string dn;
        private string fwVersion;
        private string health;
        private string internalState;
        private string nonUtilPartitionName;
        private string operatingMode;
        private string partitionName;
        private string physicalDriveCount;
        private string productName;
        private string runningFwVersion;
        private string startupFwVersion;
        private string vendor;
        private string virtualDriveCount;
        private SwitchParameter hierarchy;
        /// <summary>
        /// Holds a filter expression as text. ProcessUcsRTask parses it against the
        /// storageFlexFlashControllerProps class through CmdletUtils.ConvertToAbstractFilter.
        /// </summary>
        private string filter;
        /// <summary>
        /// Extra name/value pairs, each of which ProcessUcsRTask turns into one more equality test
        /// on the queried class.
        /// </summary>
        private Hashtable xtraProperty;

        /// <summary>
        /// Snapshot of one invocation's parameters, passed from GetCmdletArgs to the static
        /// ProcessUcsRTask. It carries the bound values plus one BoundParameters bit per bound
        /// parameter, so the query can be built without the cmdlet instance.
        /// </summary>
        protected class GetImcStorageFlexFlashControllerPropsArgs : UcsRCmdletArgs {
            public StorageFlexFlashController StorageFlexFlashController {
                get;
                set;
            }
            public string AdminAction {
                get;
                set;
            }
            public string AutoSync {
                get;
                set;
            }
            public string CardSlot {
                get;
                set;
            }
            public string CardsManageable {
                get;
                set;
            }
            public string ConfiguredMode {
                get;
                set;
            }
            public string ControllerName {
                get;
                set;
            }
            public string ControllerStatus {
                get;
                set;
            }
            public string Dn {
                get;
                set;
            }
            public string FwVersion {
                get;
                set;
            }
            public string Health {
                get;
                set;
            }
            public string InternalState {
                get;
                set;
            }
            public string NonUtilPartitionName {
                get;
                set;
            }
            public string OperatingMode {
                get;
                set;
            }
            public string PartitionName {
                get;
                set;
            }
            public string PhysicalDriveCount {
                get;
                set;
            }
            public string ProductName {
                get;
                set;
            }
            public string RunningFwVersion {
                get;
                set;
            }
            public string StartupFwVersion {
                get;
                set;
            }
            public string Vendor {
                get;
                set;
            }
            public string VirtualDriveCount {
                get;
                set;
            }
            public SwitchParameter Hierarchy {
                get;
                set;
            }
            public string Filter {
                get;
                set;
            }
            public Hashtable XtraProperty {
                get;
                set;
            }
            /// <summary>
            /// Names of the two parameter sets. They match the strings used in the Cmdlet and
            /// Parameter attributes.
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_STORAGE_FLEX_FLASH_CONTROLLER = "StorageFlexFlashController";
            /// <summary>
            /// Each ARGS_PARAM_* flag is a distinct power of two, from 0x1 up to 0x800000, so the
            /// 24 flags occupy the low 24 bits of a UInt64 and can be OR-ed together; for example,
            /// binding CardSlot (0x8) and Dn (0x100) gives a mask of 0x108. A new parameter needs
            /// the next free bit, 0x1000000, plus matching code in both GetCmdletArgs and
            /// ProcessUcsRTask.
            /// </summary>
            public const UInt64 ARGS_PARAM_STORAGE_FLEX_FLASH_CONTROLLER = 0x1ul;
            public const UInt64 ARGS_PARAM_ADMIN_ACTION = 0x2ul;
            public const UInt64 ARGS_PARAM_AUTO_SYNC = 0x4ul;
            public const UInt64 ARGS_PARAM_CARD_SLOT = 0x8ul;
            public const UInt64 ARGS_PARAM_CARDS_MANAGEABLE = 0x10ul;
            public const UInt64 ARGS_PARAM_CONFIGURED_MODE = 0x20ul;
            public const UInt64 ARGS_PARAM_CONTROLLER_NAME = 0x40ul;
            public const UInt64 ARGS_PARAM_CONTROLLER_STATUS = 0x80ul;
            public const UInt64 ARGS_PARAM_DN = 0x100ul;
            public const UInt64 ARGS_PARAM_FW_VERSION = 0x200ul;
            public const UInt64 ARGS_PARAM_HEALTH = 0x400ul;
            public const UInt64 ARGS_PARAM_INTERNAL_STATE = 0x800ul;
            public const UInt64 ARGS_PARAM_NON_UTIL_PARTITION_NAME = 0x1000ul;
            public const UInt64 ARGS_PARAM_OPERATING_MODE = 0x2000ul;
            public const UInt64 ARGS_PARAM_PARTITION_NAME = 0x4000ul;
            public const UInt64 ARGS_PARAM_PHYSICAL_DRIVE_COUNT = 0x8000ul;
            public const UInt64 ARGS_PARAM_PRODUCT_NAME = 0x10000ul;
            public const UInt64 ARGS_PARAM_RUNNING_FW_VERSION = 0x20000ul;
            public const UInt64 ARGS_PARAM_STARTUP_FW_VERSION = 0x40000ul;
            public const UInt64 ARGS_PARAM_VENDOR = 0x80000ul;
            public const UInt64 ARGS_PARAM_VIRTUAL_DRIVE_COUNT = 0x100000ul;
            public const UInt64 ARGS_PARAM_HIERARCHY = 0x200000ul;
            public const UInt64 ARGS_PARAM_FILTER = 0x400000ul;
            public const UInt64 ARGS_PARAM_XTRA_PROPERTY = 0x800000ul;
        }

        /// <summary>
        /// Accepts a controller from the pipeline, in its own parameter set. ProcessUcsRTask uses
        /// its Dn to keep only props whose dn lies beneath it, and DeductImcHandle uses its handle.
        /// The MoPattern arguments pair a regex of two slash-free segments with a dn template, so a
        /// value such as 1/ff0 corresponds to sys/rack-unit-1/board/storage-flexflash-ff0.
        /// </summary>
        [Parameter(ParameterSetName = "StorageFlexFlashController", Mandatory = true, ValueFromPipeline = true)]
        [MoPattern("storageFlexFlashController", "([^/]+)/([^/]+)", "sys/rack-unit-$1/board/storage-flexflash-$2")]
        public StorageFlexFlashController StorageFlexFlashController {
            get {
                return this.storageFlexFlashController;
            }

            set {
                this.storageFlexFlashController = value;
            }
        }

        /// <summary>
        /// PowerShell rejects values longer than 510 characters when it binds them. The same limit
        /// applies to every string property parameter below except Dn, which allows 255.
        /// ProcessUcsRTask turns each bound value into an exact-match test on the property of the
        /// same name, written with its first letter in lowercase.
        /// </summary>
        [ValidateLength(0, 510)]
        [Parameter]
        public string AdminAction {
            get {
                return this.adminAction;
            }

            set {
                this.adminAction = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string AutoSync {
            get {
                return this.autoSync;
            }

            set {
                this.autoSync = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string CardSlot {
            get {
                return this.cardSlot;
            }

            set {
                this.cardSlot = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string CardsManageable {
            get {
                return this.cardsManageable;
            }

            set {
                this.cardsManageable = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string ConfiguredMode {
            get {
                return this.configuredMode;
            }

            set {
                this.configuredMode = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string ControllerName {
            get {
                return this.controllerName;
            }

            set {
                this.controllerName = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string ControllerStatus {
            get {
                return this.controllerStatus;
            }

            set {
                this.controllerStatus = value;
            }
        }

        /// <summary>
        /// Tests the props object's own dn for exact equality. By contrast,
        /// -StorageFlexFlashController matches by prefix, and if both are given, both tests must
        /// hold.
        /// </summary>
        [Dn]
        [ValidateLength(0, 255)]
        [Parameter]
        public string Dn {
            get {
                return this.dn;
            }

            set {
                this.dn = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string FwVersion {
            get {
                return this.fwVersion;
            }

            set {
                this.fwVersion = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string Health {
            get {
                return this.health;
            }

            set {
                this.health = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string InternalState {
            get {
                return this.internalState;
            }

            set {
                this.internalState = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string NonUtilPartitionName {
            get {
                return this.nonUtilPartitionName;
            }

            set {
                this.nonUtilPartitionName = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string OperatingMode {
            get {
                return this.operatingMode;
            }

            set {
                this.operatingMode = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string PartitionName {
            get {
                return this.partitionName;
            }

            set {
                this.partitionName = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string PhysicalDriveCount {
            get {
                return this.physicalDriveCount;
            }

            set {
                this.physicalDriveCount = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string ProductName {
            get {
                return this.productName;
            }

            set {
                this.productName = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string RunningFwVersion {
            get {
                return this.runningFwVersion;
            }

            set {
                this.runningFwVersion = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string StartupFwVersion {
            get {
                return this.startupFwVersion;
            }

            set {
                this.startupFwVersion = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string Vendor {
            get {
                return this.vendor;
            }

            set {
                this.vendor = value;
            }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string VirtualDriveCount {
            get {
                return this.virtualDriveCount;
            }

            set {
                this.virtualDriveCount = value;
            }
        }

        /// <summary>
        /// ProcessUcsRTask reads only the first record's binding of this switch. It sends that
        /// binding to the query as the string "true" or "false".
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy {
            get {
                return this.hierarchy;
            }

            set {
                this.hierarchy = value;
            }
        }

        [Parameter]
        public string Filter {
            get {
                return this.filter;
            }

            set {
                this.filter = value;
            }
        }

        /// <summary>
        /// Keys must be strings, because ProcessUcsRTask iterates Keys as string and any other key
        /// type throws InvalidCastException. Null or empty keys are skipped, and a null value is
        /// compared as the empty string.
        /// </summary>
        [Parameter]
        public Hashtable XtraProperty {
            get {
                return this.xtraProperty;
            }

            set {
                this.xtraProperty = value;
            }
        }
        #endregion

        /// <summary>
        /// Returns CombineArgs for every record. ProcessUcsRTask fits this mode: it accepts an
        /// array of records and merges them into a single query instead of sending one query per
        /// record.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs) {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Builds one query from all records. For each record, every bound selection becomes a
        /// child of an And. An And with several children is added to the outer Or, a lone child is
        /// added to the Or directly, and a record with nothing bound adds nothing. The Or is then
        /// wrapped in a FilterFilter by the same rule, or left null when empty, before the class is
        /// resolved once.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb) {
            // Outer Or: a props object is returned if it matches the selections of any one record.
            OrFilter eFilter = new OrFilter();

            foreach (UcsRCmdletArgs arg in cmdletArgs) {
                // Each element is expected to be this cmdlet's own args type, as built by
                // GetCmdletArgs.
                GetImcStorageFlexFlashControllerPropsArgs args = arg as GetImcStorageFlexFlashControllerPropsArgs;

                // Stays null unless a controller was bound. In that case its Dn later becomes a
                // prefix test on the child dn, not an equality test.
                string filterOrigDn = null;

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_STORAGE_FLEX_FLASH_CONTROLLER)) {
                    filterOrigDn = ((ManagedObject)args.StorageFlexFlashController).Dn;
                }


                // Every child of this And must hold for an object to match this record. For
                // example, binding Vendor and Health adds two EqFilters here, vendor equal to one
                // value and health equal to the other.
                AndFilter eAndFilter1 = new AndFilter();
                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_ADMIN_ACTION)) {
                    // Each property block below follows the same pattern: a new EqFilter on class
                    // storageFlexFlashControllerProps, the property name with a lowercase first
                    // letter, and the bound value compared exactly.
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "adminAction";
                    filter.Value = args.AdminAction.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_AUTO_SYNC)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "autoSync";
                    filter.Value = args.AutoSync.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_CARD_SLOT)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "cardSlot";
                    filter.Value = args.CardSlot.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_CARDS_MANAGEABLE)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "cardsManageable";
                    filter.Value = args.CardsManageable.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_CONFIGURED_MODE)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "configuredMode";
                    filter.Value = args.ConfiguredMode.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_CONTROLLER_NAME)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "controllerName";
                    filter.Value = args.ControllerName.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_CONTROLLER_STATUS)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "controllerStatus";
                    filter.Value = args.ControllerStatus.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_DN)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "dn";
                    filter.Value = args.Dn.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_FW_VERSION)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "fwVersion";
                    filter.Value = args.FwVersion.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_HEALTH)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "health";
                    filter.Value = args.Health.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_INTERNAL_STATE)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "internalState";
                    filter.Value = args.InternalState.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_NON_UTIL_PARTITION_NAME)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "nonUtilPartitionName";
                    filter.Value = args.NonUtilPartitionName.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_OPERATING_MODE)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "operatingMode";
                    filter.Value = args.OperatingMode.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_PARTITION_NAME)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "partitionName";
                    filter.Value = args.PartitionName.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_PHYSICAL_DRIVE_COUNT)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "physicalDriveCount";
                    filter.Value = args.PhysicalDriveCount.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_PRODUCT_NAME)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "productName";
                    filter.Value = args.ProductName.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_RUNNING_FW_VERSION)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "runningFwVersion";
                    filter.Value = args.RunningFwVersion.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_STARTUP_FW_VERSION)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "startupFwVersion";
                    filter.Value = args.StartupFwVersion.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_VENDOR)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "vendor";
                    filter.Value = args.Vendor.ToString();
                    eAndFilter1.AddChild(filter);
                }

                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_VIRTUAL_DRIVE_COUNT)) {
                    EqFilter filter = new EqFilter();
                    filter.Class = "storageFlexFlashControllerProps";

                    filter.Property = "virtualDriveCount";
                    filter.Value = args.VirtualDriveCount.ToString();
                    eAndFilter1.AddChild(filter);
                }

                // Each extra pair adds its own equality test alongside those from the named
                // parameters. A key such as Vendor that repeats a named parameter therefore adds a
                // second test on vendor, and both tests must hold.
                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_XTRA_PROPERTY)) {
                    foreach (string key in args.XtraProperty.Keys) {
                        if (!string.IsNullOrEmpty(key)) {
                            EqFilter filter = new EqFilter();
                            filter.Class = "storageFlexFlashControllerProps";
                            // The key goes through CmdletUtils.FirstCharLower, so it is written in
                            // the same lowercase-first style as the property names used in the
                            // tests above.
                            filter.Property = CmdletUtils.FirstCharLower(key);
                            // A null value becomes the empty string, so the pair still adds a test
                            // and is not dropped.
                            filter.Value = args.XtraProperty[key] == null ? "" : args.XtraProperty[key].ToString();
                            eAndFilter1.AddChild(filter);
                        }
                    }
                }

                // The prefix test joins the same And as the equality tests, so it narrows them and
                // does not replace them.
                if (!string.IsNullOrEmpty(filterOrigDn)) {
                    WcardFilter wFilter = new WcardFilter();
                    wFilter.Class = "storageFlexFlashControllerProps";
                    wFilter.Property = "dn";
                    // Example: controller dn sys/rack-unit-1/board/storage-flexflash-ff0 gives
                    // ^sys/rack-unit-1/board/storage-flexflash-ff0/. Regex.Escape keeps characters
                    // such as . or ( in the dn from being read as regex syntax. The trailing slash
                    // limits matches to objects below the controller, excluding a sibling whose
                    // name only starts the same way, such as storage-flexflash-ff01.
                    wFilter.Value = "^" + Regex.Escape(filterOrigDn) + "/";
                    eAndFilter1.AddChild(wFilter);
                }

                // The text filter is parsed for this class and adjusted by CmdletUtils.FixFilter
                // before it joins the And. It therefore combines with this record's other
                // selections rather than overriding them.
                if (args.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_FILTER)) {
                    AbstractFilter tFilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "storageFlexFlashControllerProps");
                    CmdletUtils.FixFilter(tFilter, "storageFlexFlashControllerProps");
                    eAndFilter1.AddChild(tFilter);
                }

                // With two or more children, the And is kept and passed through
                // CmdletUtils.HandleFilterMaxComponentLimit with the handle. With exactly one
                // child, that child goes into the Or alone, so no single-member And is sent. With
                // zero children, this record contributes nothing.
                if (eAndFilter1.GetChildCount() > 1)
                    eFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, eAndFilter1));
                else if (eAndFilter1.GetChildCount() == 1)
                    foreach (AbstractFilter tempFilter in eAndFilter1.GetChild<AbstractFilter>()) {
                        // The one-child branch still iterates the children, because GetChild
                        // returns a collection even when it holds a single entry.
                        eFilter.AddChild(tempFilter);
                    }
            }

            // Stays null when no record selected anything, and in that case ConfigResolveClass
            // receives null as its filter.
            FilterFilter fFilter = null;
            // Same collapse rule at the outer level: a single record's filter goes straight into
            // the FilterFilter, with no Or around it.
            if (eFilter.GetChildCount() > 1) {
                fFilter = new FilterFilter();
                fFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, eFilter));
            }
            else if (eFilter.GetChildCount() == 1) {
                // Exactly one filter overall, so it is moved into the FilterFilter without the Or
                // wrapper.
                fFilter = new FilterFilter();
                foreach (AbstractFilter tempFilter in eFilter.GetChild<AbstractFilter>()) {
                    fFilter.AddChild(tempFilter);
                }
            }

            // Hierarchy comes only from the first record; the bindings of later records are not
            // consulted. This assumes the array holds at least one record.
            GetImcStorageFlexFlashControllerPropsArgs firstArgs = cmdletArgs[0] as GetImcStorageFlexFlashControllerPropsArgs;
            // One query covers every combined record. The hierarchy flag is sent as the text
            // "true" or "false", and cb.DumpXml is passed along unchanged.
            ConfigResolveClass xQuery = MethodFactory.ConfigResolveClass(hUcs, "storageFlexFlashControllerProps", fFilter, firstArgs.IsBound(GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
            // The response is handed to CmdletUtils.HandleConfigResolveClass, typed as
            // StorageFlexFlashControllerProps, together with the task and control block.
            CmdletUtils.HandleConfigResolveClass<StorageFlexFlashControllerProps>(task, hUcs, xQuery, cb);
        }

        /// <summary>
        /// Takes a snapshot of the current parameter values for one invocation. Each block tests
        /// binding by parameter name, copies the field and sets the matching flag. The name string
        /// must match the property name exactly, and the flag must be the one ProcessUcsRTask tests
        /// for that property, or the value is silently ignored.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs) {
            GetImcStorageFlexFlashControllerPropsArgs cmdletArgs = new GetImcStorageFlexFlashControllerPropsArgs();
            // Records which parameter set was in force, either "All" or
            // "StorageFlexFlashController".
            cmdletArgs.ParameterSetName = this.ParameterSetName;

            // The controller object itself is copied, not only its dn. ProcessUcsRTask reads its
            // Dn later, when the query is built.
            if (IsBound("StorageFlexFlashController")) {
                cmdletArgs.StorageFlexFlashController = this.storageFlexFlashController;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_STORAGE_FLEX_FLASH_CONTROLLER;
            }

            if (IsBound("AdminAction")) {
                cmdletArgs.AdminAction = this.adminAction;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_ADMIN_ACTION;
            }

            if (IsBound("AutoSync")) {
                cmdletArgs.AutoSync = this.autoSync;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_AUTO_SYNC;
            }

            if (IsBound("CardSlot")) {
                cmdletArgs.CardSlot = this.cardSlot;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_CARD_SLOT;
            }

            if (IsBound("CardsManageable")) {
                cmdletArgs.CardsManageable = this.cardsManageable;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_CARDS_MANAGEABLE;
            }

            if (IsBound("ConfiguredMode")) {
                cmdletArgs.ConfiguredMode = this.configuredMode;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_CONFIGURED_MODE;
            }

            if (IsBound("ControllerName")) {
                cmdletArgs.ControllerName = this.controllerName;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_CONTROLLER_NAME;
            }

            if (IsBound("ControllerStatus")) {
                cmdletArgs.ControllerStatus = this.controllerStatus;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_CONTROLLER_STATUS;
            }

            if (IsBound("Dn")) {
                cmdletArgs.Dn = this.dn;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_DN;
            }

            if (IsBound("FwVersion")) {
                cmdletArgs.FwVersion = this.fwVersion;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_FW_VERSION;
            }

            if (IsBound("Health")) {
                cmdletArgs.Health = this.health;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_HEALTH;
            }

            if (IsBound("InternalState")) {
                cmdletArgs.InternalState = this.internalState;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_INTERNAL_STATE;
            }

            if (IsBound("NonUtilPartitionName")) {
                cmdletArgs.NonUtilPartitionName = this.nonUtilPartitionName;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_NON_UTIL_PARTITION_NAME;
            }

            if (IsBound("OperatingMode")) {
                cmdletArgs.OperatingMode = this.operatingMode;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_OPERATING_MODE;
            }

            if (IsBound("PartitionName")) {
                cmdletArgs.PartitionName = this.partitionName;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_PARTITION_NAME;
            }

            if (IsBound("PhysicalDriveCount")) {
                cmdletArgs.PhysicalDriveCount = this.physicalDriveCount;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_PHYSICAL_DRIVE_COUNT;
            }

            if (IsBound("ProductName")) {
                cmdletArgs.ProductName = this.productName;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_PRODUCT_NAME;
            }

            if (IsBound("RunningFwVersion")) {
                cmdletArgs.RunningFwVersion = this.runningFwVersion;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_RUNNING_FW_VERSION;
            }

            if (IsBound("StartupFwVersion")) {
                cmdletArgs.StartupFwVersion = this.startupFwVersion;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_STARTUP_FW_VERSION;
            }

            if (IsBound("Vendor")) {
                cmdletArgs.Vendor = this.vendor;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_VENDOR;
            }

            if (IsBound("VirtualDriveCount")) {
                cmdletArgs.VirtualDriveCount = this.virtualDriveCount;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_VIRTUAL_DRIVE_COUNT;
            }

            if (IsBound("Hierarchy")) {
                cmdletArgs.Hierarchy = this.hierarchy;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_HIERARCHY;
            }

            if (IsBound("Filter")) {
                cmdletArgs.Filter = this.filter;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_FILTER;
            }

            if (IsBound("XtraProperty")) {
                cmdletArgs.XtraProperty = this.xtraProperty;
                cmdletArgs.BoundParameters |= GetImcStorageFlexFlashControllerPropsArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            // Unbound properties keep their default values, and their flags stay clear in
            // BoundParameters.
            return cmdletArgs;
        }

        /// <summary>
        /// Chooses the endpoint from the piped controller when there is one.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle() {
            // Both a bound controller and a non-null handle on it are required. If both hold, the
            // query targets that single handle.
            if (storageFlexFlashController != null && ((ManagedObject)this.storageFlexFlashController).GetHandle() != null)
                return new ImcHandle[] { ((ManagedObject)this.storageFlexFlashController).GetHandle() };
            // With no controller, or a controller without a handle, no handle is deduced here.
            return null;
        }

        /// <summary>
        /// Passes this instance's control block cb to the static worker, which uses no other state
        /// from the cmdlet instance.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs) {
            ProcessUcsRTask(task, hUcs, cmdletArgs, this.cb);
        }
    }
}
