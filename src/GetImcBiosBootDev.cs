/*
 * Queries the device for biosBootDev managed objects that match the cmdlet's parameters.
 * GetCmdletArgs copies each bound parameter into a GetImcBiosBootDevArgs object and records it in
 * a bitmask. ProcessUcsRCheck answers CombineArgs for every invocation, and ProcessUcsRTask takes
 * an array of such args objects. It ANDs the conditions within each args object, ORs across the
 * args objects, wraps the result in a FilterFilter and issues a single ConfigResolveClass call.
 * DeductImcHandle picks the connection from a piped BiosBootDevGrp when that object carries a
 * handle.
 */
namespace Calranex.Imc.Cmdlets
{
    /// This module has been generated. Do not modify. Use Get-Help for instruction on usage
    using System;
    using System.Collections;
    using System.Management.Automation;
    using System.Text.RegularExpressions;
    using Calranex.Imc;
    /// <summary>
    /// Gets a single BiosBootDev child managed object.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcBiosBootDev", DefaultParameterSetName = "All")]
    [OutputType(new[] { typeof(BiosBootDev), typeof(ManagedObject) })]
    public class GetImcBiosBootDev : UcsRConnCmdlet
    {
        #region Cmdlet Parameters

        /// <summary>
        /// <para type="description">Specifies biosBootDevGrp object to operate on.</para>
        /// </summary>
        [MoPattern("biosBootDevGrp", "([^/]+)/([^/]+)", "sys/rack-unit-$1/bios/bdgep/bdg-$2")]
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "BiosBootDevGrp")]
        public BiosBootDevGrp BiosBootDevGrp { get; set; }
        /// <summary>
        /// <para type="description">myBIOSBootDevice Order: A decimal value between 1-15 that represents the order in which the device will be scanned for BIOS boot image.</para>
        /// <para type="description">Valid Values: 1, 10, 11, 12, 13, 14, 15, 2, 3, 4, 5, 6, 7, 8, 9</para>
        /// </summary>
        [ValidateSet("1", "10", "11", "12", "13", "14", "15", "2", "3", "4", "5", "6", "7", "8", "9", IgnoreCase = false)]
        [Parameter(Position = 1)]
        public String Order { get; set; }
        /// <summary>
        /// <para type="description">Device description</para>
        /// </summary>
        [ValidateLength(0, 256)]
        [Parameter]
        public String Descr { get; set; }

        /// <summary>
        /// <para type="description">A 'moRN' distinguished name.</para>
        /// </summary>
        [ValidateLength(0, 255)]
        [Parameter]
        [Dn]
        public String Dn { get; set; }

        /// <summary>
        /// <para type="description">If specified, will operate recursively on the hierarchy of managed objects, starting with the specified managed object</para>
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy { get; set; }
        /// <summary>
        /// <para type="description">Filter expression to be applied to this cmdlet. If this is specified, the value is used when ConfigResolveClass class is called.</para>
        /// </summary>
        [Parameter]
        public String Filter { get; set; }
        /// <summary>
        /// <para type="description">Hash of additional properties which are not already supported. Admin can provide unsupported class properties in Key-Pair values.</para>
        /// </summary>
        [Parameter]
        public Hashtable XtraProperty { get; set; }
        #endregion Cmdlet Parameters

        #region Constants

        private const string VERB = "Get";
        private const string NOUN = "ImcBiosBootDev";

        #endregion Constants

        #region Cmdlet Overrides

        // Returns CombineArgs unconditionally, whatever the handle or arguments, so this cmdlet's
        // own decision never depends on which parameters were bound.
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }
        // Static, so all the state it uses arrives through its parameters; cb supplies DumpXml and
        // is handed on to result handling.
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Collects one alternative per args object, so objects matching any invocation's
            // conditions qualify.
            OrFilter orFilter = new OrFilter();
            foreach (var args in cmdletArgs)
            {
                var cmdLineArgs = args as GetImcBiosBootDevArgs;
                // Stays null unless a parent group was bound, in which case the wildcard condition
                // further down is skipped.
                string dnPrefix = null;
                if (cmdLineArgs.IsBound(GetImcBiosBootDevArgs.ARGS_PARAM_BIOS_BOOT_DEV_GRP))
                {
                    dnPrefix = cmdLineArgs.BiosBootDevGrp.Dn;
                }

                // Conditions from one args object must all hold together; each bound property adds
                // an exact-match test on biosBootDev.
                AndFilter parentFilter = new AndFilter();
                if (cmdLineArgs.IsBound(GetImcBiosBootDevArgs.ARGS_PARAM_DESCR))
                {
                    parentFilter.AddChild(new EqFilter { Class = "biosBootDev", Property = "descr", Value = cmdLineArgs.Descr.ToString() });
                }
                if (cmdLineArgs.IsBound(GetImcBiosBootDevArgs.ARGS_PARAM_DN))
                {
                    parentFilter.AddChild(new EqFilter { Class = "biosBootDev", Property = "dn", Value = cmdLineArgs.Dn.ToString() });
                }
                if (cmdLineArgs.IsBound(GetImcBiosBootDevArgs.ARGS_PARAM_ORDER))
                {
                    // Order is limited by ValidateSet to "1" through "15" with case-sensitive
                    // matching, so the value sent is always one of those strings; Order "3" plus
                    // Descr "x" yields an AND of two EqFilters.
                    parentFilter.AddChild(new EqFilter { Class = "biosBootDev", Property = "order", Value = cmdLineArgs.Order.ToString() });
                }
                if (cmdLineArgs.IsBound(GetImcBiosBootDevArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // Each entry becomes an extra equality test; empty keys are skipped, and a
                    // null value is sent as an empty string.
                    foreach (String key in cmdLineArgs.XtraProperty.Keys)
                    {
                        var key_s = key as String;
                        if (!String.IsNullOrEmpty(key_s))
                        {
                            // The key's first character is passed through FirstCharLower before
                            // being used as the property name, so a key written as Name is used in
                            // that converted form.
                            parentFilter.AddChild(new EqFilter { Class = "biosBootDev", Property = CmdletUtils.FirstCharLower(key_s), Value = cmdLineArgs.XtraProperty[key] == null ? "" : cmdLineArgs.XtraProperty[key].ToString() });
                        }
                    }
                }

                if (!String.IsNullOrEmpty(dnPrefix))
                {
                    // Restricts results to children of the group: a group Dn such as
                    // sys/rack-unit-1/bios/bdgep/bdg-2 gives the pattern
                    // ^sys/rack-unit-1/bios/bdgep/bdg-2/, with Regex.Escape quoting any regex
                    // metacharacters and the trailing slash excluding the group itself.
                    parentFilter.AddChild(new WcardFilter { Class = "biosBootDev", Property = "dn", Value = "^" + Regex.Escape(dnPrefix) + "/" });
                }

                if (cmdLineArgs.IsBound(GetImcBiosBootDevArgs.ARGS_PARAM_FILTER))
                {
                    // The user's filter text is parsed against biosBootDev and then passed to
                    // FixFilter before being ANDed in like any other condition.
                    var filter = CmdletUtils.ConvertToAbstractFilter(cmdLineArgs.Filter, "biosBootDev");
                    CmdletUtils.FixFilter(filter, "biosBootDev");
                    parentFilter.AddChild(filter);
                }
                // With two or more conditions the AND node is kept, after passing through
                // HandleFilterMaxComponentLimit; with exactly one, its lone child is added
                // directly; with none, this args object adds nothing to the OR.
                if (parentFilter.GetChildCount() > 1)
                {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, parentFilter));
                }
                else if (parentFilter.GetChildCount() == 1)
                {
                    foreach (var child in parentFilter.GetChild<AbstractFilter>())
                    {
                        orFilter.AddChild(child);
                    }
                }
            }

            // Stays null when no args object contributed a condition, and that null is passed to
            // ConfigResolveClass unchanged.
            FilterFilter filt = null;
            // Mirrors the per-args step: two or more alternatives keep the OR node, after
            // HandleFilterMaxComponentLimit, while a single alternative is placed straight under
            // the FilterFilter.
            if (orFilter.GetChildCount() > 1)
            {
                filt = new FilterFilter();
                filt.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
            }
            else if (orFilter.GetChildCount() == 1)
            {
                filt = new FilterFilter();
                foreach (var child in orFilter.GetChild<AbstractFilter>())
                {
                    filt.AddChild(child);
                }
            }

            // Hierarchy is read only from the first args object, so it governs the whole combined
            // query; the array must hold at least one element.
            var args1 = cmdletArgs[0] as GetImcBiosBootDevArgs;
            // Hierarchy is sent as the string "true" or "false", depending only on whether the
            // switch was bound, not on its value.
            ConfigResolveClass c = MethodFactory.ConfigResolveClass(hUcs, "biosBootDev", filt, (args1.IsBound(GetImcBiosBootDevArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false"), cb.DumpXml);
            // Results are handled as BiosBootDev objects for this task and handle.
            CmdletUtils.HandleConfigResolveClass<BiosBootDev>(task, hUcs, c, cb);
        }

        // Carries one invocation's parameter values. The ARGS_PARAM constants are distinct powers
        // of two, so GetCmdletArgs can OR them into BoundParameters and ProcessUcsRTask can test
        // each one through IsBound.
        protected class GetImcBiosBootDevArgs : UcsRCmdletArgs
        {
            /// <summary>
            /// ParameterSetName for GetImcBiosBootDev with no mandatory parameters
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            /// <summary>
            /// ParameterSetName for GetImcBiosBootDev with biosBootDevGrp mandatory parameters
            /// </summary>
            public const string ARGS_PARAM_SET_BIOS_BOOT_DEV_GRP = "BiosBootDevGrp";
            /// <summary>
            /// Bit map for biosBootDevGrp parameter
            /// </summary>
            public const ulong ARGS_PARAM_BIOS_BOOT_DEV_GRP = 1;
            /// <summary>
            /// Bit map for order parameter
            /// </summary>
            public const ulong ARGS_PARAM_ORDER = 2;
            /// <summary>
            /// Bit map for descr parameter
            /// </summary>
            public const ulong ARGS_PARAM_DESCR = 4;
            /// <summary>
            /// Bit map for dn parameter
            /// </summary>
            public const ulong ARGS_PARAM_DN = 8;
            /// <summary>
            /// Bit map for hierarchy parameter
            /// </summary>
            public const ulong ARGS_PARAM_HIERARCHY = 16;
            /// <summary>
            /// Bit map for filter parameter
            /// </summary>
            public const ulong ARGS_PARAM_FILTER = 32;
            /// <summary>
            /// Bit map for XtraProperty parameter
            /// </summary>
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 64;

            public BiosBootDevGrp BiosBootDevGrp { get; set; }
            public String Order { get; set; }
            public String Descr { get; set; }
            public String Dn { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public String Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
            public GetImcBiosBootDevArgs()
                : base() { }
        }
        // Builds the snapshot that ProcessUcsRTask later reads. A property is copied and its bit
        // set only when the user actually bound it, so an unbound parameter adds no condition.
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcBiosBootDevArgs cmdletArgs = new GetImcBiosBootDevArgs();
            // Records which parameter set applied: All, or BiosBootDevGrp when a parent group was
            // supplied.
            cmdletArgs.ParameterSetName = this.ParameterSetName;
            if (IsBound("BiosBootDevGrp"))
            {
                cmdletArgs.BiosBootDevGrp = BiosBootDevGrp;
                cmdletArgs.BoundParameters |= GetImcBiosBootDevArgs.ARGS_PARAM_BIOS_BOOT_DEV_GRP;
            }
            if (IsBound("Order"))
            {
                cmdletArgs.Order = Order;
                cmdletArgs.BoundParameters |= GetImcBiosBootDevArgs.ARGS_PARAM_ORDER;
            }
            if (IsBound("Descr"))
            {
                cmdletArgs.Descr = Descr;
                cmdletArgs.BoundParameters |= GetImcBiosBootDevArgs.ARGS_PARAM_DESCR;
            }
            if (IsBound("Dn"))
            {
                cmdletArgs.Dn = Dn;
                cmdletArgs.BoundParameters |= GetImcBiosBootDevArgs.ARGS_PARAM_DN;
            }
            if (IsBound("Hierarchy"))
            {
                cmdletArgs.Hierarchy = Hierarchy;
                cmdletArgs.BoundParameters |= GetImcBiosBootDevArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                cmdletArgs.Filter = Filter;
                cmdletArgs.BoundParameters |= GetImcBiosBootDevArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                cmdletArgs.XtraProperty = XtraProperty;
                cmdletArgs.BoundParameters |= GetImcBiosBootDevArgs.ARGS_PARAM_XTRA_PROPERTY;
            }

            return cmdletArgs;
        }
        // Returns the piped group's handle so the query targets the device that object came from,
        // or null when no group or handle is available.
        protected override ImcHandle[] DeductImcHandle()
        {
            if (BiosBootDevGrp != null && BiosBootDevGrp.GetHandle() != null)
            {
                return new ImcHandle[] { BiosBootDevGrp.GetHandle() };
            }

            return null;
        }
        // Passes the protected cb field explicitly, because the static task method cannot read
        // instance members.
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
        #endregion Cmdlet Overrides
    }
}
