/*
 * Implements a PowerShell cmdlet that reads storageControllerSettings objects over an IMC
 * connection, optionally narrowed by property values, by a parent StorageController, by a raw
 * filter string or by extra property pairs. For each invocation, GetCmdletArgs copies the bound
 * parameter values into a GetImcStorageControllerSettingsArgs object and records which ones were
 * bound in a bitmask. ProcessUcsRCheck asks for the CombineArgs task type, and ProcessUcsR passes
 * the resulting args array to ProcessUcsRTask. That method builds one AND filter per args object,
 * joins them under an OR and wraps the result in a FilterFilter. It then sends a single
 * ConfigResolveClass query and hands the reply to CmdletUtils.HandleConfigResolveClass.
 * DeductImcHandle supplies the connection handle from a piped StorageController when one is
 * present.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Management.Automation;

namespace Calranex.Imc.Cmdlets
{
    #region GetImcStorageControllerSettings Class
    /// <summary>
    /// The default set is "All", and no parameter names that set explicitly; the plain [Parameter]
    /// members belong to every set, so they work in both "All" and "StorageController". Output is
    /// declared as both ManagedObject and StorageControllerSettings.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcStorageControllerSettings", DefaultParameterSetName = "All")]
    [OutputType(typeof(ManagedObject))]
    [OutputType(typeof(StorageControllerSettings))]
    public class GetImcStorageControllerSettings : UcsRConnCmdlet
    {
        #region GetImcStorageControllerSettingsArgs for Endpoint User
        /// <summary>
        /// Holds a snapshot of one invocation's parameters, so several invocations can be kept and
        /// processed together. BoundParameters is a bitmask built from the ARGS_PARAM_* flags
        /// below, and IsBound tests those flags rather than the property values.
        /// </summary>
        protected class GetImcStorageControllerSettingsArgs : UcsRConnCmdlet.UcsRCmdletArgs
        {
            #region Parameter Sets for This Cmdlet
            /// <summary>
            /// These strings must match the ParameterSetName values used in the [Parameter]
            /// attributes and the DefaultParameterSetName on the class.
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_STORAGE_CONTROLLER = "StorageController";
            #endregion

            #region Bound Parameters for This Cmdlet
            /// <summary>
            /// Each flag is a distinct power of two, so flags combine with bitwise OR without
            /// clashing; for example, binding StorageController and Dn gives 1 | 64 = 65. The
            /// highest flag is 2^26, and a new flag would take the next free value, 134217728.
            /// </summary>
            public const ulong ARGS_PARAM_STORAGE_CONTROLLER = 1UL;
            public const ulong ARGS_PARAM_AUTO_ENHANCED_IMPORT = 2UL;
            public const ulong ARGS_PARAM_BATTERY_WARNING = 4UL;
            public const ulong ARGS_PARAM_CACHE_FLUSH_INTERVAL = 8UL;
            public const ulong ARGS_PARAM_CLUSTER_ENABLE = 16UL;
            public const ulong ARGS_PARAM_CONSISTENCY_CHECK_RATE = 32UL;
            public const ulong ARGS_PARAM_DN = 64UL;
            public const ulong ARGS_PARAM_ECC_BUCKET_LEAK_RATE = 128UL;
            public const ulong ARGS_PARAM_ENABLE_COPYBACK_ON_SMART = 256UL;
            public const ulong ARGS_PARAM_ENABLE_COPYBACK_TO_SSD_ON_SMART_ERROR = 512UL;
            public const ulong ARGS_PARAM_ENABLE_JBOD = 1024UL;
            public const ulong ARGS_PARAM_ENABLE_SSD_PATROL_READ = 2048UL;
            public const ulong ARGS_PARAM_EXPOSE_ENCLOSURE_DEVICES = 4096UL;
            public const ulong ARGS_PARAM_MAINTAIN_PD_FAIL_HISTORY = 8192UL;
            public const ulong ARGS_PARAM_NCQ_STATUS = 16384UL;
            public const ulong ARGS_PARAM_PATROL_READ_RATE = 32768UL;
            public const ulong ARGS_PARAM_PCI_SLOT = 65536UL;
            public const ulong ARGS_PARAM_PHYS_DRIVE_COERCION_MODE = 131072UL;
            public const ulong ARGS_PARAM_PREDICTIVE_FAIL_POLL_INTERVAL = 262144UL;
            public const ulong ARGS_PARAM_REBUILD_RATE = 524288UL;
            public const ulong ARGS_PARAM_RECONSTRUCTION_RATE = 1048576UL;
            public const ulong ARGS_PARAM_SPIN_DOWN_UNCONFIGURED = 2097152UL;
            public const ulong ARGS_PARAM_SPINUP_DELAY = 4194304UL;
            public const ulong ARGS_PARAM_SPINUP_DRIVE_COUNT = 8388608UL;
            public const ulong ARGS_PARAM_HIERARCHY = 16777216UL;
            public const ulong ARGS_PARAM_FILTER = 33554432UL;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 67108864UL;
            #endregion

            /// <summary>
            /// Each property mirrors the cmdlet parameter of the same name and is only meaningful
            /// when its matching flag is set in BoundParameters.
            /// </summary>
            public StorageController StorageController { get; set; }
            public string AutoEnhancedImport { get; set; }
            public string BatteryWarning { get; set; }
            public string CacheFlushInterval { get; set; }
            public string ClusterEnable { get; set; }
            public string ConsistencyCheckRate { get; set; }
            public string Dn { get; set; }
            public string EccBucketLeakRate { get; set; }
            public string EnableCopybackOnSmart { get; set; }
            public string EnableCopybackToSsdOnSmartError { get; set; }
            public string EnableJbod { get; set; }
            public string EnableSsdPatrolRead { get; set; }
            public string ExposeEnclosureDevices { get; set; }
            public string MaintainPdFailHistory { get; set; }
            public string NcqStatus { get; set; }
            public string PatrolReadRate { get; set; }
            public string PciSlot { get; set; }
            public string PhysDriveCoercionMode { get; set; }
            public string PredictiveFailPollInterval { get; set; }
            public string RebuildRate { get; set; }
            public string ReconstructionRate { get; set; }
            public string SpinDownUnconfigured { get; set; }
            public string SpinupDelay { get; set; }
            public string SpinupDriveCount { get; set; }
            /// <summary>
            /// Only the first args object's Hierarchy flag is consulted when the query is built.
            /// </summary>
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }
        #endregion

        #region GetImcStorageControllerSettings Parameters

        /// <summary>
        /// Backing field for the pipeline-bound controller; DeductImcHandle also reads it directly
        /// to pick the connection handle.
        /// </summary>
        private StorageController storageController;
        /// <summary>
        /// Mandatory only in the StorageController set, and it accepts objects from the pipeline by
        /// value. Its Dn is used as a prefix, so the query returns only settings objects under that
        /// controller.
        /// </summary>
        [Parameter(ParameterSetName = GetImcStorageControllerSettingsArgs.ARGS_PARAM_SET_STORAGE_CONTROLLER,
            Mandatory = true,
            ValueFromPipeline = true)]
        public StorageController StorageController
        {
            get { return storageController; }
            set { storageController = value; }
        }

        /// <summary>
        /// Every string filter parameter allows 0 to 510 characters, so PowerShell rejects longer
        /// values before the cmdlet runs. An empty string still counts as bound and produces an
        /// equality condition with an empty value.
        /// </summary>
        private string autoEnhancedImport;
        [Parameter]
        [ValidateLength(0, 510)]
        public string AutoEnhancedImport
        {
            get { return autoEnhancedImport; }
            set { autoEnhancedImport = value; }
        }

        private string batteryWarning;
        [Parameter]
        [ValidateLength(0, 510)]
        public string BatteryWarning
        {
            get { return batteryWarning; }
            set { batteryWarning = value; }
        }

        private string cacheFlushInterval;
        [Parameter]
        [ValidateLength(0, 510)]
        public string CacheFlushInterval
        {
            get { return cacheFlushInterval; }
            set { cacheFlushInterval = value; }
        }

        private string clusterEnable;
        [Parameter]
        [ValidateLength(0, 510)]
        public string ClusterEnable
        {
            get { return clusterEnable; }
            set { clusterEnable = value; }
        }

        private string consistencyCheckRate;
        [Parameter]
        [ValidateLength(0, 510)]
        public string ConsistencyCheckRate
        {
            get { return consistencyCheckRate; }
            set { consistencyCheckRate = value; }
        }

        /// <summary>
        /// Shorter length limit (255) than the other string parameters, plus the Dn attribute. It
        /// becomes an exact equality match on the dn property, unlike StorageController, which
        /// matches by prefix.
        /// </summary>
        private string dn;
        [Parameter]
        [ValidateLength(0, 255)]
        [Dn]
        public string Dn
        {
            get { return dn; }
            set { dn = value; }
        }

        private string eccBucketLeakRate;
        [Parameter]
        [ValidateLength(0, 510)]
        public string EccBucketLeakRate
        {
            get { return eccBucketLeakRate; }
            set { eccBucketLeakRate = value; }
        }

        private string enableCopybackOnSmart;
        [Parameter]
        [ValidateLength(0, 510)]
        public string EnableCopybackOnSmart
        {
            get { return enableCopybackOnSmart; }
            set { enableCopybackOnSmart = value; }
        }

        private string enableCopybackToSsdOnSmartError;
        [Parameter]
        [ValidateLength(0, 510)]
        public string EnableCopybackToSsdOnSmartError
        {
            get { return enableCopybackToSsdOnSmartError; }
            set { enableCopybackToSsdOnSmartError = value; }
        }

        private string enableJbod;
        [Parameter]
        [ValidateLength(0, 510)]
        public string EnableJbod
        {
            get { return enableJbod; }
            set { enableJbod = value; }
        }

        private string enableSsdPatrolRead;
        [Parameter]
        [ValidateLength(0, 510)]
        public string EnableSsdPatrolRead
        {
            get { return enableSsdPatrolRead; }
            set { enableSsdPatrolRead = value; }
        }

        private string exposeEnclosureDevices;
        [Parameter]
        [ValidateLength(0, 510)]
        public string ExposeEnclosureDevices
        {
            get { return exposeEnclosureDevices; }
            set { exposeEnclosureDevices = value; }
        }

        private string maintainPdFailHistory;
        [Parameter]
        [ValidateLength(0, 510)]
        public string MaintainPdFailHistory
        {
            get { return maintainPdFailHistory; }
            set { maintainPdFailHistory = value; }
        }

        private string ncqStatus;
        [Parameter]
        [ValidateLength(0, 510)]
        public string NcqStatus
        {
            get { return ncqStatus; }
            set { ncqStatus = value; }
        }

        private string patrolReadRate;
        [Parameter]
        [ValidateLength(0, 510)]
        public string PatrolReadRate
        {
            get { return patrolReadRate; }
            set { patrolReadRate = value; }
        }

        /// <summary>
        /// Taken as a string like the others and compared as text in an equality filter on pciSlot.
        /// </summary>
        private string pciSlot;
        [Parameter]
        [ValidateLength(0, 510)]
        public string PciSlot
        {
            get { return pciSlot; }
            set { pciSlot = value; }
        }

        private string physDriveCoercionMode;
        [Parameter]
        [ValidateLength(0, 510)]
        public string PhysDriveCoercionMode
        {
            get { return physDriveCoercionMode; }
            set { physDriveCoercionMode = value; }
        }

        private string predictiveFailPollInterval;
        [Parameter]
        [ValidateLength(0, 510)]
        public string PredictiveFailPollInterval
        {
            get { return predictiveFailPollInterval; }
            set { predictiveFailPollInterval = value; }
        }

        private string rebuildRate;
        [Parameter]
        [ValidateLength(0, 510)]
        public string RebuildRate
        {
            get { return rebuildRate; }
            set { rebuildRate = value; }
        }

        private string reconstructionRate;
        [Parameter]
        [ValidateLength(0, 510)]
        public string ReconstructionRate
        {
            get { return reconstructionRate; }
            set { reconstructionRate = value; }
        }

        private string spinDownUnconfigured;
        [Parameter]
        [ValidateLength(0, 510)]
        public string SpinDownUnconfigured
        {
            get { return spinDownUnconfigured; }
            set { spinDownUnconfigured = value; }
        }

        private string spinupDelay;
        [Parameter]
        [ValidateLength(0, 510)]
        public string SpinupDelay
        {
            get { return spinupDelay; }
            set { spinupDelay = value; }
        }

        private string spinupDriveCount;
        [Parameter]
        [ValidateLength(0, 510)]
        public string SpinupDriveCount
        {
            get { return spinupDriveCount; }
            set { spinupDriveCount = value; }
        }

        #endregion

        #region GetImcStorageControllerSettings Static Fields
        /// <summary>
        /// Repeat the verb and noun given in the Cmdlet attribute on the class.
        /// </summary>
        private const string VERB = "Get";
        private const string NOUN = "ImcStorageControllerSettings";
        #endregion

        #region Cmdlet Parameters
        /// <summary>
        /// Backing field for the switch. GetCmdletArgs records whether it was bound, and the
        /// query's hierarchy argument follows that flag on the first args object.
        /// </summary>
        private SwitchParameter hierarchy;
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get { return hierarchy; }
            set { hierarchy = value; }
        }

        /// <summary>
        /// Raw filter text, converted by CmdletUtils.ConvertToAbstractFilter against the
        /// storageControllerSettings class and ANDed with any other conditions from the same
        /// invocation.
        /// </summary>
        private string filter;
        [Parameter]
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// Extra property/value pairs that are turned into equality conditions. Keys must be
        /// strings because the loop that reads them casts each key; empty keys are skipped and null
        /// values are compared as empty strings.
        /// </summary>
        private Hashtable xtraProperty;
        [Parameter]
        public Hashtable XtraProperty
        {
            get { return xtraProperty; }
            set { xtraProperty = value; }
        }
        #endregion

        #region Cmdlet Overrides
        /// <summary>
        /// Returns CombineArgs whatever the handle or args are, so this cmdlet always asks for the
        /// combined-arguments task type.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(
            ImcHandle hUcs,
            UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }
        #endregion

        #region GetImcStorageControllerSettings Static Methods
        /// <summary>
        /// Builds the final query from all collected args. Each args object yields an AND of its
        /// conditions, the ANDs are ORed together, and the OR is wrapped in a FilterFilter passed
        /// to ConfigResolveClass. When a level has one condition it is added directly instead of
        /// being wrapped, and when it has none it adds nothing. With no conditions at all, ff stays
        /// null and the query runs without a filter. The method reads cmdletArgs[0] for Hierarchy,
        /// so the array must have at least one element.
        /// </summary>
        protected static void ProcessUcsRTask(
           UcsRTask task,
           ImcHandle hUcs,
           UcsRCmdletArgs[] cmdletArgs,
           UcsRControlBlock cb)
        {
            /* Combine all filters... */
            OrFilter of = new OrFilter();
            // The foreach casts each element to the derived args type; GetCmdletArgs always
            // creates that type, so the cast holds for args produced there.
            foreach (GetImcStorageControllerSettingsArgs args
                in cmdletArgs)
            {
                // Set only when a StorageController was supplied, and used further down for the dn
                // prefix condition.
                String filterDn = null;

                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_STORAGE_CONTROLLER))
                {
                    // The controller is cast to ManagedObject to read its Dn.
                    filterDn = ((ManagedObject)args.StorageController).Dn;
                }

                // Collects every condition from this one invocation; they must all hold at once,
                // so they are ANDed.
                AndFilter af = new AndFilter();

                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_AUTO_ENHANCED_IMPORT))
                {
                    // Each bound named parameter adds an equality condition on the property with
                    // the same name in lower camel case. Unbound parameters add nothing, so they
                    // do not restrict the result.
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "autoEnhancedImport", Value = args.AutoEnhancedImport.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_BATTERY_WARNING))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "batteryWarning", Value = args.BatteryWarning.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_CACHE_FLUSH_INTERVAL))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "cacheFlushInterval", Value = args.CacheFlushInterval.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_CLUSTER_ENABLE))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "clusterEnable", Value = args.ClusterEnable.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_CONSISTENCY_CHECK_RATE))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "consistencyCheckRate", Value = args.ConsistencyCheckRate.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_DN))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "dn", Value = args.Dn.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_ECC_BUCKET_LEAK_RATE))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "eccBucketLeakRate", Value = args.EccBucketLeakRate.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_ENABLE_COPYBACK_ON_SMART))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "enableCopybackOnSmart", Value = args.EnableCopybackOnSmart.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_ENABLE_COPYBACK_TO_SSD_ON_SMART_ERROR))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "enableCopybackToSsdOnSmartError", Value = args.EnableCopybackToSsdOnSmartError.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_ENABLE_JBOD))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "enableJbod", Value = args.EnableJbod.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_ENABLE_SSD_PATROL_READ))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "enableSsdPatrolRead", Value = args.EnableSsdPatrolRead.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_EXPOSE_ENCLOSURE_DEVICES))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "exposeEnclosureDevices", Value = args.ExposeEnclosureDevices.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_MAINTAIN_PD_FAIL_HISTORY))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "maintainPdFailHistory", Value = args.MaintainPdFailHistory.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_NCQ_STATUS))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "ncqStatus", Value = args.NcqStatus.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_PATROL_READ_RATE))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "patrolReadRate", Value = args.PatrolReadRate.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_PCI_SLOT))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "pciSlot", Value = args.PciSlot.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_PHYS_DRIVE_COERCION_MODE))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "physDriveCoercionMode", Value = args.PhysDriveCoercionMode.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_PREDICTIVE_FAIL_POLL_INTERVAL))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "predictiveFailPollInterval", Value = args.PredictiveFailPollInterval.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_REBUILD_RATE))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "rebuildRate", Value = args.RebuildRate.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_RECONSTRUCTION_RATE))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "reconstructionRate", Value = args.ReconstructionRate.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_SPIN_DOWN_UNCONFIGURED))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "spinDownUnconfigured", Value = args.SpinDownUnconfigured.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_SPINUP_DELAY))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "spinupDelay", Value = args.SpinupDelay.ToString() });
                }
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_SPINUP_DRIVE_COUNT))
                {
                    af.AddChild(new EqFilter() { Class = "storageControllerSettings", Property = "spinupDriveCount", Value = args.SpinupDriveCount.ToString() });
                }
                /* Handle Extended Properties */
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // The foreach uses a string loop variable, so each Hashtable key is cast to
                    // string; a key of another type throws InvalidCastException here.
                    foreach (string kvp in args.XtraProperty.Keys)
                    {
                        if (!(String.IsNullOrEmpty(kvp)))
                        {
                            // The property name is the key passed through
                            // CmdletUtils.FirstCharLower. A null value becomes "" so ToString is
                            // never called on null.
                            af.AddChild(new EqFilter()
                            {
                                Class = "storageControllerSettings",
                                Property = CmdletUtils.FirstCharLower(kvp),
                                Value = args.XtraProperty[kvp] == null ? "" : args.XtraProperty[kvp].ToString()
                            });
                        }
                    }
                }

                // Added after the equality conditions when a controller was piped in or passed. An
                // empty or null Dn adds no prefix condition.
                if (!(string.IsNullOrEmpty(filterDn)))
                {
                    // Wildcard match on dn against an anchored regular expression. Regex.Escape
                    // makes regex metacharacters in the dn literal: a dn of "x/y.1" gives
                    // "^x/y\.1/", so "." matches only a dot. The trailing "/" limits matches to
                    // objects below that dn, which excludes the controller's own dn and a sibling
                    // such as "x/y.10".
                    af.AddChild(new WcardFilter()
                    {
                        Class = "storageControllerSettings",
                        Property = "dn",
                        Value = "^" + Regex.Escape(filterDn) + "/"
                    });
                }
                /* Handle Raw Filter */
                if (args.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_FILTER))
                {

                    // The raw string is parsed into a filter tree for the
                    // storageControllerSettings class, adjusted by FixFilter, and added as a
                    // single child of this invocation's AND.
                    AbstractFilter filterObject = CmdletUtils.ConvertToAbstractFilter(args.Filter, "storageControllerSettings");
                    CmdletUtils.FixFilter(filterObject, "storageControllerSettings");

                    af.AddChild(filterObject);
                }
                // With two or more conditions, the AND is passed through
                // HandleFilterMaxComponentLimit with the handle before it joins the OR. With
                // exactly one condition, that condition joins the OR on its own. With zero
                // conditions, this invocation contributes nothing to the OR.
                if (af.GetChildCount() > 1)
                {
                    of.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, af));
                }
                else if (af.GetChildCount() == 1)
                {
                    foreach (var f in af.GetChild<AbstractFilter>())
                    {
                        of.AddChild(f);
                    }
                }
            }

            /* Create an FilterFilter */
            FilterFilter ff = null;
            // Same one-or-many handling at the OR level: several branches go through
            // HandleFilterMaxComponentLimit, and a single branch is placed straight into the
            // FilterFilter.
            if (of.GetChildCount() > 1)
            {
                ff = new FilterFilter();
                ff.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, of));
            }
            else if (of.GetChildCount() == 1)
            {
                ff = new FilterFilter();
                foreach (var f in of.GetChild<AbstractFilter>())
                {
                    ff.AddChild(f);
                }
            }

            // Only the first args object decides the hierarchy flag for the whole combined query.
            GetImcStorageControllerSettingsArgs cmdletArgs0 = (GetImcStorageControllerSettingsArgs)cmdletArgs[0];

            /* Query ucs with final filter string */
            ConfigResolveClass crc = MethodFactory.ConfigResolveClass(
                hUcs, "storageControllerSettings", ff,
                cmdletArgs0.IsBound(GetImcStorageControllerSettingsArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false",
                cb.DumpXml);

            // Turns the query result into StorageControllerSettings output for the task.
            CmdletUtils.HandleConfigResolveClass<StorageControllerSettings>(task, hUcs, crc, cb);
        }
        #endregion
        #region UcsRConnCmdlet (Internal) Methods
        /// <summary>
        /// Supplies the connection from the piped or passed StorageController, when it has a
        /// handle. In every other case it returns null, including when no controller is bound.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            // GetHandle is checked for null before it is returned, so a controller without a
            // handle also leads to null.
            if (storageController != null && storageController.GetHandle() != null)
            {
                return new ImcHandle[] { storageController.GetHandle() };
            }
            return null;
        }

        /// <summary>
        /// Forwards to the static builder and adds cb, the control block field from the base class,
        /// which carries the DumpXml setting.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task,
           ImcHandle hUcs,
           params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
        /// <summary>
        /// Copies each bound parameter's value from the cmdlet's fields into a new args object and
        /// ORs in its flag. This snapshot is what lets the values survive when the next pipeline
        /// record rebinds the fields. The string passed to IsBound must equal the parameter's
        /// property name, or the value is never copied and the flag is never set.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcStorageControllerSettingsArgs cmdletArgs = new GetImcStorageControllerSettingsArgs();
            // The parameter set in effect for this invocation is kept with its args.
            cmdletArgs.ParameterSetName = ParameterSetName;

            if (IsBound("StorageController"))
            {
                cmdletArgs.StorageController = storageController;
                // |= keeps flags already set; plain assignment would keep only the last bound
                // parameter's bit.
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_STORAGE_CONTROLLER;
            }
            if (IsBound("AutoEnhancedImport"))
            {
                cmdletArgs.AutoEnhancedImport = autoEnhancedImport;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_AUTO_ENHANCED_IMPORT;
            }
            if (IsBound("BatteryWarning"))
            {
                cmdletArgs.BatteryWarning = batteryWarning;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_BATTERY_WARNING;
            }
            if (IsBound("CacheFlushInterval"))
            {
                cmdletArgs.CacheFlushInterval = cacheFlushInterval;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_CACHE_FLUSH_INTERVAL;
            }
            if (IsBound("ClusterEnable"))
            {
                cmdletArgs.ClusterEnable = clusterEnable;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_CLUSTER_ENABLE;
            }
            if (IsBound("ConsistencyCheckRate"))
            {
                cmdletArgs.ConsistencyCheckRate = consistencyCheckRate;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_CONSISTENCY_CHECK_RATE;
            }
            // Copying Dn here is what later produces the exact dn equality condition, which is
            // separate from the prefix condition derived from StorageController.
            if (IsBound("Dn"))
            {
                cmdletArgs.Dn = dn;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_DN;
            }
            if (IsBound("EccBucketLeakRate"))
            {
                cmdletArgs.EccBucketLeakRate = eccBucketLeakRate;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_ECC_BUCKET_LEAK_RATE;
            }
            if (IsBound("EnableCopybackOnSmart"))
            {
                cmdletArgs.EnableCopybackOnSmart = enableCopybackOnSmart;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_ENABLE_COPYBACK_ON_SMART;
            }
            if (IsBound("EnableCopybackToSsdOnSmartError"))
            {
                cmdletArgs.EnableCopybackToSsdOnSmartError = enableCopybackToSsdOnSmartError;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_ENABLE_COPYBACK_TO_SSD_ON_SMART_ERROR;
            }
            if (IsBound("EnableJbod"))
            {
                cmdletArgs.EnableJbod = enableJbod;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_ENABLE_JBOD;
            }
            if (IsBound("EnableSsdPatrolRead"))
            {
                cmdletArgs.EnableSsdPatrolRead = enableSsdPatrolRead;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_ENABLE_SSD_PATROL_READ;
            }
            if (IsBound("ExposeEnclosureDevices"))
            {
                cmdletArgs.ExposeEnclosureDevices = exposeEnclosureDevices;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_EXPOSE_ENCLOSURE_DEVICES;
            }
            if (IsBound("MaintainPdFailHistory"))
            {
                cmdletArgs.MaintainPdFailHistory = maintainPdFailHistory;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_MAINTAIN_PD_FAIL_HISTORY;
            }
            if (IsBound("NcqStatus"))
            {
                cmdletArgs.NcqStatus = ncqStatus;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_NCQ_STATUS;
            }
            if (IsBound("PatrolReadRate"))
            {
                cmdletArgs.PatrolReadRate = patrolReadRate;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_PATROL_READ_RATE;
            }
            if (IsBound("PciSlot"))
            {
                cmdletArgs.PciSlot = pciSlot;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_PCI_SLOT;
            }
            if (IsBound("PhysDriveCoercionMode"))
            {
                cmdletArgs.PhysDriveCoercionMode = physDriveCoercionMode;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_PHYS_DRIVE_COERCION_MODE;
            }
            if (IsBound("PredictiveFailPollInterval"))
            {
                cmdletArgs.PredictiveFailPollInterval = predictiveFailPollInterval;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_PREDICTIVE_FAIL_POLL_INTERVAL;
            }
            if (IsBound("RebuildRate"))
            {
                cmdletArgs.RebuildRate = rebuildRate;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_REBUILD_RATE;
            }
            if (IsBound("ReconstructionRate"))
            {
                cmdletArgs.ReconstructionRate = reconstructionRate;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_RECONSTRUCTION_RATE;
            }
            if (IsBound("SpinDownUnconfigured"))
            {
                cmdletArgs.SpinDownUnconfigured = spinDownUnconfigured;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_SPIN_DOWN_UNCONFIGURED;
            }
            if (IsBound("SpinupDelay"))
            {
                cmdletArgs.SpinupDelay = spinupDelay;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_SPINUP_DELAY;
            }
            if (IsBound("SpinupDriveCount"))
            {
                cmdletArgs.SpinupDriveCount = spinupDriveCount;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_SPINUP_DRIVE_COUNT;
            }
            // ProcessUcsRTask checks this flag, not the switch value, when it chooses the
            // hierarchy argument.
            if (IsBound("Hierarchy"))
            {
                cmdletArgs.Hierarchy = hierarchy;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_HIERARCHY;
            }
            // The filter text is copied unparsed; ProcessUcsRTask converts it once it builds the
            // query.
            if (IsBound("Filter"))
            {
                cmdletArgs.Filter = filter;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_FILTER;
            }
            // The Hashtable reference itself is stored, not a copy of its entries.
            if (IsBound("XtraProperty"))
            {
                cmdletArgs.XtraProperty = xtraProperty;
                cmdletArgs.BoundParameters |= GetImcStorageControllerSettingsArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            // The returned object carries only the parameters bound in this invocation, with their
            // flags in BoundParameters.
            return cmdletArgs;
        }
        #endregion
    }
    #endregion
}
