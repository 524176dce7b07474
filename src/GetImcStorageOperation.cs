/*
 * Implements a PowerShell Get cmdlet that looks up storageOperation objects on an IMC handle and
 * emits them as StorageOperation objects. PowerShell binds parameters into private fields, and
 * GetCmdletArgs copies the bound ones into a GetImcStorageOperationArgs snapshot marked with bit
 * flags. ProcessUcsRCheck always returns CombineArgs, and ProcessUcsRTask takes an array of such
 * snapshots. It turns each snapshot into an AND of criteria, joins the snapshots with an OR, and
 * sends one ConfigResolveClass request. DeductImcHandle picks the handle from whichever piped
 * parent object carries one.
 */
using System;
using System.Collections;
using System.Management.Automation;
using Calranex.Imc;
using Calranex.Imc.Cmdlets;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// With no piped parent object the "All" set applies; the switch in ProcessUcsRTask has no case
    /// for it, so no parent dn restriction is added.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcStorageOperation", DefaultParameterSetName = "All")]
    [OutputType(typeof(StorageOperation), typeof(ManagedObject))]
    public class GetImcStorageOperation : UcsRConnCmdlet
    {
        #region Cmdlet Constant

        /// <summary>
        /// These repeat the verb and noun given in the Cmdlet attribute.
        /// </summary>
        private const string VERB = "Get";
        private const string NOUN = "ImcStorageOperation";

        /// <summary>
        /// Holds one invocation's bound values, and BoundParameters records which ones were
        /// actually bound, so that ProcessUcsRTask can tell an unbound parameter from one bound to
        /// an empty value.
        /// </summary>
        protected class GetImcStorageOperationArgs : UcsRCmdletArgs
        {

            /// <summary>
            /// Each set name equals the name of the parameter that selects it, which lets
            /// GetCmdletArgs pass these constants straight to IsBound as parameter names.
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";

            public const string ARGS_PARAM_SET_STORAGE_LOCAL_DISK = "StorageLocalDisk";

            public const string ARGS_PARAM_SET_STORAGE_RAID_BATTERY = "StorageRaidBattery";

            public const string ARGS_PARAM_SET_STORAGE_VIRTUAL_DRIVE = "StorageVirtualDrive";


            /// <summary>
            /// Each flag is a distinct bit (0x1 up to 0x400, eleven in all), so they can be ORed
            /// into BoundParameters and tested independently.
            /// </summary>
            public const UInt64 ARGS_PARAM_STORAGE_LOCAL_DISK = 0x0000000000000001;

            public const UInt64 ARGS_PARAM_STORAGE_RAID_BATTERY = 0x0000000000000002;

            public const UInt64 ARGS_PARAM_STORAGE_VIRTUAL_DRIVE = 0x0000000000000004;

            public const UInt64 ARGS_PARAM_CURRENT_LROP = 0x0000000000000008;

            public const UInt64 ARGS_PARAM_DN = 0x0000000000000010;

            public const UInt64 ARGS_PARAM_ELAPSED_SECONDS = 0x0000000000000020;

            public const UInt64 ARGS_PARAM_LROP_IN_PROGRESS = 0x0000000000000040;

            public const UInt64 ARGS_PARAM_PROGRESS_PERCENT = 0x0000000000000080;

            public const UInt64 ARGS_PARAM_HIERARCHY = 0x0000000000000100;

            public const UInt64 ARGS_PARAM_FILTER = 0x0000000000000200;

            public const UInt64 ARGS_PARAM_XTRA_PROPERTY = 0x0000000000000400;

            /// <summary>
            /// Parent objects; only the one matching ParameterSetName is read when the query is
            /// built.
            /// </summary>
            public StorageLocalDisk StorageLocalDisk { get; set; }

            public StorageRaidBattery StorageRaidBattery { get; set; }

            public StorageVirtualDrive StorageVirtualDrive { get; set; }

            public string CurrentLrop { get; set; }

            public string Dn { get; set; }

            public string ElapsedSeconds { get; set; }

            public string LropInProgress { get; set; }

            public string ProgressPercent { get; set; }

            public SwitchParameter Hierarchy { get; set; }

            public string Filter { get; set; }

            public Hashtable XtraProperty { get; set; }
        };

        #endregion

        #region Attribute/Constructor

        /// <summary>
        /// Backing fields written by PowerShell parameter binding and read by GetCmdletArgs and
        /// DeductImcHandle.
        /// </summary>
        private StorageLocalDisk storageLocalDisk;

        private StorageRaidBattery storageRaidBattery;

        private StorageVirtualDrive storageVirtualDrive;

        private string currentLrop;

        private string dn;

        private string elapsedSeconds;

        private string lropInProgress;

        private string progressPercent;

        private SwitchParameter hierarchy;

        private string filter;

        private Hashtable xtraProperty;

        #endregion

        #region Cmdlet Processing Method
        /// <summary>
        /// Returns CombineArgs whatever the handle or arguments are.
        /// </summary>
        protected override UcsRConnCmdlet.UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRConnCmdlet.UcsRTaskType.CombineArgs;
        }
        /// <summary>
        /// Builds one filter from all argument snapshots. Example: two piped disks with no other
        /// parameters each give an AND holding one dn wildcard. Each is unwrapped, so the OR gets
        /// two children and the request carries FilterFilter(OR(wcard1, wcard2)).
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Collects one branch per snapshot, so a result needs to match only one snapshot's
            // criteria.
            OrFilter superOrFilter = new OrFilter();
            foreach (UcsRCmdletArgs item in cmdletArgs)
            {
                GetImcStorageOperationArgs args = item as GetImcStorageOperationArgs;

                // Stays null for the "All" set, which skips the parent wildcard below.
                string parentMo = null;
                switch (args.ParameterSetName)
                {
                    case GetImcStorageOperationArgs.ARGS_PARAM_SET_STORAGE_LOCAL_DISK:
                        parentMo = ((ManagedObject)args.StorageLocalDisk).Dn;
                        break;
                    case GetImcStorageOperationArgs.ARGS_PARAM_SET_STORAGE_RAID_BATTERY:
                        parentMo = ((ManagedObject)args.StorageRaidBattery).Dn;
                        break;
                    case GetImcStorageOperationArgs.ARGS_PARAM_SET_STORAGE_VIRTUAL_DRIVE:
                        parentMo = ((ManagedObject)args.StorageVirtualDrive).Dn;
                        break;
                }

                // Criteria from a single snapshot; all of them must hold together.
                AndFilter andFilter = new AndFilter();
                
                // Each bound property adds an exact-match test on the storageOperation attribute
                // of the same name, compared as a string.
                if (args.IsBound(GetImcStorageOperationArgs.ARGS_PARAM_CURRENT_LROP))
                {
                    andFilter.AddChild(new EqFilter { Class = "storageOperation", Property = "currentLrop", Value = args.CurrentLrop.ToString() });
                }
                if (args.IsBound(GetImcStorageOperationArgs.ARGS_PARAM_DN))
                {
                    andFilter.AddChild(new EqFilter { Class = "storageOperation", Property = "dn", Value = args.Dn.ToString() });
                }
                if (args.IsBound(GetImcStorageOperationArgs.ARGS_PARAM_ELAPSED_SECONDS))
                {
                    andFilter.AddChild(new EqFilter { Class = "storageOperation", Property = "elapsedSeconds", Value = args.ElapsedSeconds.ToString() });
                }
                if (args.IsBound(GetImcStorageOperationArgs.ARGS_PARAM_LROP_IN_PROGRESS))
                {
                    andFilter.AddChild(new EqFilter { Class = "storageOperation", Property = "lropInProgress", Value = args.LropInProgress.ToString() });
                }
                if (args.IsBound(GetImcStorageOperationArgs.ARGS_PARAM_PROGRESS_PERCENT))
                {
                    andFilter.AddChild(new EqFilter { Class = "storageOperation", Property = "progressPercent", Value = args.ProgressPercent.ToString() });
                }
                if (args.IsBound(GetImcStorageOperationArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // Casting each key to string makes a non-string Hashtable key raise
                    // InvalidCastException. Null or empty keys are skipped, keys pass through
                    // CmdletUtils.FirstCharLower, and a null value is matched as the empty string.
                    foreach (string xtraKey in args.XtraProperty.Keys)
                    {
                        if (!string.IsNullOrEmpty(xtraKey))
                        {
                            andFilter.AddChild(new EqFilter {
                                Class = "storageOperation", Property = CmdletUtils.FirstCharLower(xtraKey), Value = args.XtraProperty[xtraKey] != null ? args.XtraProperty[xtraKey].ToString() : "" });
                        }
                    }
                }
                // Matches only objects whose dn begins with the parent dn followed by a slash.
                // Escaping keeps regex characters in the dn literal, so a parent dn of a/b.c
                // becomes ^a/b\.c/.
                if (!string.IsNullOrEmpty(parentMo))
                {
                    andFilter.AddChild(new WcardFilter { Class = "storageOperation", Property = "dn", Value = "^" + System.Text.RegularExpressions.Regex.Escape(parentMo) + "/" });
                }
                // The user's filter text is converted for the storageOperation class and ANDed
                // with the other criteria instead of replacing them.
                if (args.IsBound(GetImcStorageOperationArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter abFilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "storageOperation");
                    CmdletUtils.FixFilter(abFilter, "storageOperation");
                    andFilter.AddChild(abFilter);
                }

                // Only an AND with two or more children is kept as an AND. A single child is added
                // on its own, and a snapshot with no criteria adds nothing to the OR.
                if (andFilter.GetChildCount() > 1)
                {
                    superOrFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
                }
                else if (andFilter.GetChildCount() == 1)
                {
                    foreach (AbstractFilter child in andFilter.GetChild<AbstractFilter>())
                    {
                        superOrFilter.AddChild(child);
                    }
                }
            }

            // Stays null when no snapshot contributed a criterion, and that null is passed to
            // ConfigResolveClass.
            FilterFilter finalFilter = null;
            if (superOrFilter.GetChildCount() > 1) {
                finalFilter = new FilterFilter();
                finalFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, superOrFilter));            
            } else if (superOrFilter.GetChildCount() == 1) {
                finalFilter = new FilterFilter();
                foreach (AbstractFilter child in superOrFilter.GetChild<AbstractFilter>())
                {
                    finalFilter.AddChild(child);
                }
            }

            // The hierarchy choice is read from the first snapshot only, so Hierarchy on later
            // combined snapshots is not consulted.
            GetImcStorageOperationArgs typedArgs = cmdletArgs[0] as GetImcStorageOperationArgs;
            
                // The hierarchy argument is sent as the string "true" or "false", and cb.DumpXml
                // is passed through with the request.
                ConfigResolveClass cmd = MethodFactory.ConfigResolveClass(
                    hUcs,
                    "storageOperation",
                    finalFilter,
                    typedArgs.IsBound(GetImcStorageOperationArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false",
                    cb.DumpXml);

                // The response is handled as StorageOperation objects, matching the first
                // OutputType.
                CmdletUtils.HandleConfigResolveClass<StorageOperation>(task, hUcs, cmd, cb);
        }
        #endregion

        #region Cmdlet Parameters

        /// <summary>
        /// Binding a piped StorageLocalDisk selects this set; the other two parent parameters work
        /// the same way for their own types.
        /// </summary>
        [Parameter(ParameterSetName = GetImcStorageOperationArgs.ARGS_PARAM_SET_STORAGE_LOCAL_DISK, Mandatory = true, ValueFromPipeline = true)]
        public StorageLocalDisk StorageLocalDisk
        {
            get { return this.storageLocalDisk; }
            set { this.storageLocalDisk = value; }
        }

        [Parameter(ParameterSetName = GetImcStorageOperationArgs.ARGS_PARAM_SET_STORAGE_RAID_BATTERY, Mandatory = true, ValueFromPipeline = true)]
        public StorageRaidBattery StorageRaidBattery
        {
            get { return this.storageRaidBattery; }
            set { this.storageRaidBattery = value; }
        }

        [Parameter(ParameterSetName = GetImcStorageOperationArgs.ARGS_PARAM_SET_STORAGE_VIRTUAL_DRIVE, Mandatory = true, ValueFromPipeline = true)]
        public StorageVirtualDrive StorageVirtualDrive
        {
            get { return this.storageVirtualDrive; }
            set { this.storageVirtualDrive = value; }
        }

        /// <summary>
        /// A Parameter attribute without a set name puts the property in every set, so these
        /// filters combine with any parent object.
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string CurrentLrop
        {
            get { return this.currentLrop; }
            set { this.currentLrop = value; }
        }

        /// <summary>
        /// Dn is limited to 255 characters, while the other string filters allow up to 510.
        /// </summary>
        [ValidateLength(0, 255)]
        [Parameter]
        [Dn()]
        public string Dn
        {
            get { return this.dn; }
            set { this.dn = value; }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string ElapsedSeconds
        {
            get { return this.elapsedSeconds; }
            set { this.elapsedSeconds = value; }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string LropInProgress
        {
            get { return this.lropInProgress; }
            set { this.lropInProgress = value; }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string ProgressPercent
        {
            get { return this.progressPercent; }
            set { this.progressPercent = value; }
        }

        /// <summary>
        /// Only whether this switch is bound matters to ProcessUcsRTask; the switch's own value is
        /// not read there.
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get { return this.hierarchy; }
            set { this.hierarchy = value; }
        }

        /// <summary>
        /// Free-form filter text, parsed later by CmdletUtils.ConvertToAbstractFilter.
        /// </summary>
        [Parameter]
        public string Filter
        {
            get { return this.filter; }
            set { this.filter = value; }
        }

        /// <summary>
        /// Extra attribute/value pairs, each becoming one more exact-match test.
        /// </summary>
        [Parameter]
        public Hashtable XtraProperty
        {
            get { return this.xtraProperty; }
            set { this.xtraProperty = value; }
        }
        #endregion

        #region Cmdlet Overrides
        /// <summary>
        /// Copies every bound parameter into a fresh snapshot and sets its flag; unbound parameters
        /// leave both the property and the flag unset.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
            {
                GetImcStorageOperationArgs args = new GetImcStorageOperationArgs();
                args.ParameterSetName = ParameterSetName;
                // These constants are set names, but they equal the parent parameter names, so the
                // check is made on the parameter itself.
                if (IsBound(GetImcStorageOperationArgs.ARGS_PARAM_SET_STORAGE_LOCAL_DISK))
                {
                    args.StorageLocalDisk = this.storageLocalDisk;
                    args.BoundParameters |= GetImcStorageOperationArgs.ARGS_PARAM_STORAGE_LOCAL_DISK;
                }
                if (IsBound(GetImcStorageOperationArgs.ARGS_PARAM_SET_STORAGE_RAID_BATTERY))
                {
                    args.StorageRaidBattery = this.storageRaidBattery;
                    args.BoundParameters |= GetImcStorageOperationArgs.ARGS_PARAM_STORAGE_RAID_BATTERY;
                }
                if (IsBound(GetImcStorageOperationArgs.ARGS_PARAM_SET_STORAGE_VIRTUAL_DRIVE))
                {
                    args.StorageVirtualDrive = this.storageVirtualDrive;
                    args.BoundParameters |= GetImcStorageOperationArgs.ARGS_PARAM_STORAGE_VIRTUAL_DRIVE;
                }
                // The remaining checks use literal names, which must stay equal to the property
                // names above for binding to be detected.
                if (IsBound("CurrentLrop"))
                {
                    args.CurrentLrop = this.currentLrop;
                    args.BoundParameters |= GetImcStorageOperationArgs.ARGS_PARAM_CURRENT_LROP;
                }
                if (IsBound("Dn"))
                {
                    args.Dn = this.dn;
                    args.BoundParameters |= GetImcStorageOperationArgs.ARGS_PARAM_DN;
                }
                if (IsBound("ElapsedSeconds"))
                {
                    args.ElapsedSeconds = this.elapsedSeconds;
                    args.BoundParameters |= GetImcStorageOperationArgs.ARGS_PARAM_ELAPSED_SECONDS;
                }
                if (IsBound("LropInProgress"))
                {
                    args.LropInProgress = this.lropInProgress;
                    args.BoundParameters |= GetImcStorageOperationArgs.ARGS_PARAM_LROP_IN_PROGRESS;
                }
                if (IsBound("ProgressPercent"))
                {
                    args.ProgressPercent = this.progressPercent;
                    args.BoundParameters |= GetImcStorageOperationArgs.ARGS_PARAM_PROGRESS_PERCENT;
                }
                if (IsBound("Hierarchy"))
                {
                    args.Hierarchy = this.hierarchy;
                    args.BoundParameters |= GetImcStorageOperationArgs.ARGS_PARAM_HIERARCHY;
                }
                if (IsBound("Filter"))
                {
                    args.Filter = this.filter;
                    args.BoundParameters |= GetImcStorageOperationArgs.ARGS_PARAM_FILTER;
                }
                if (IsBound("XtraProperty"))
                {
                    args.XtraProperty = this.xtraProperty;
                    args.BoundParameters |= GetImcStorageOperationArgs.ARGS_PARAM_XTRA_PROPERTY;
                }
                return args;
            }

            /// <summary>
            /// Checks the local disk, then the RAID battery, then the virtual drive, and returns
            /// the first non-null handle as a one-element array; it returns null when none of them
            /// carries a handle.
            /// </summary>
            protected override ImcHandle[] DeductImcHandle()
            {
                if (storageLocalDisk != null && storageLocalDisk.GetHandle() != null)
                {
                    return new ImcHandle[] { storageLocalDisk.GetHandle() };
                }
                if (storageRaidBattery != null && storageRaidBattery.GetHandle() != null)
                {
                    return new ImcHandle[] { storageRaidBattery.GetHandle() };
                }
                if (storageVirtualDrive != null && storageVirtualDrive.GetHandle() != null)
                {
                    return new ImcHandle[] { storageVirtualDrive.GetHandle() };
                }
                return null;
            }

            /// <summary>
            /// Forwards to the static builder, passing the control block cb, whose DumpXml flag
            /// ends up in the request.
            /// </summary>
            protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
            {
                ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
            }
        #endregion
    }
}
