namespace Calranex.Imc.Cmdlets
{
    /// This module has been generated. Do not modify. Use Get-Help for instruction on usage
    using System;
    using System.Collections;
    using System.Management.Automation;
    using System.Text.RegularExpressions;
    using Calranex.Imc;
    /// <summary>
    /// Gets a single BiosBootDevGrp child managed object.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcBiosBootDevGrp", DefaultParameterSetName = "All")]
    [OutputType(new[] { typeof(BiosBootDevGrp), typeof(ManagedObject) })]
    public class GetImcBiosBootDevGrp : UcsRConnCmdlet
    {
        #region Cmdlet Parameters

        /// <summary>
        /// <para type="description">Specifies biosBOT object to operate on.</para>
        /// </summary>
        [MoPattern("biosBOT", "([^/]+)", "sys/rack-unit-$1/bios/bdgep")]
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "BiosBOT")]
        public BiosBOT BiosBOT { get; set; }
        /// <summary>
        /// <para type="description">Sequence number of the bios device in the boot order list. This attribute is currently ignored for all device types.</para>
        /// </summary>
        [Parameter(Position = 1)]
        public String Order { get; set; }
        /// <summary>
        /// <para type="description">Describes the definition or a clear text description of what this object does.</para>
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
        /// <para type="description">List of bios boot devices as configured by user for different types like SAN, LAN, etc. This attribute defines the type.</para>
        /// <para type="description">Valid Values: bev-order, cd-order, fdd-order, hdd-order, internal-efi-shell, network-device-order, system-boot-order</para>
        /// </summary>
        [ValidateSet("bev-order", "cd-order", "fdd-order", "hdd-order", "internal-efi-shell", "network-device-order", "system-boot-order", IgnoreCase = false)]
        [Parameter]
        public String Type { get; set; }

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

        // Name parts of the cmdlet as it is called, Get plus ImcBiosBootDevGrp; they are not used
        // in the code below.
        private const string VERB = "Get";
        private const string NOUN = "ImcBiosBootDevGrp";

        #endregion Constants

        #region Cmdlet Overrides

        // Returning CombineArgs lets the arguments of several pipeline inputs reach
        // ProcessUcsRTask together, so they are sent as one ConfigResolveClass query on
        // biosBootDevGrp.
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }
        // Builds one query from every argument set. The conditions within a set are AND-ed and the
        // sets are OR-ed, so a group is returned if it matches any one input.
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            OrFilter orFilter = new OrFilter();
            foreach (var args in cmdletArgs)
            {
                var cmdLineArgs = args as GetImcBiosBootDevGrpArgs;
                // Stays null unless a biosBOT parent was piped in, in which case results are not
                // limited to one parent.
                string dnPrefix = null;
                if (cmdLineArgs.IsBound(GetImcBiosBootDevGrpArgs.ARGS_PARAM_BIOS_BOT))
                {
                    // With the MoPattern above, the input "1" resolves to
                    // "sys/rack-unit-1/bios/bdgep", so only groups under that rack unit's BIOS are
                    // returned.
                    dnPrefix = cmdLineArgs.BiosBOT.Dn;
                }

                // Holds every condition from this one argument set; all of them must match.
                AndFilter parentFilter = new AndFilter();
                if (cmdLineArgs.IsBound(GetImcBiosBootDevGrpArgs.ARGS_PARAM_DESCR))
                {
                    parentFilter.AddChild(new EqFilter { Class = "biosBootDevGrp", Property = "descr", Value = cmdLineArgs.Descr.ToString() });
                }
                if (cmdLineArgs.IsBound(GetImcBiosBootDevGrpArgs.ARGS_PARAM_DN))
                {
                    parentFilter.AddChild(new EqFilter { Class = "biosBootDevGrp", Property = "dn", Value = cmdLineArgs.Dn.ToString() });
                }
                if (cmdLineArgs.IsBound(GetImcBiosBootDevGrpArgs.ARGS_PARAM_ORDER))
                {
                    parentFilter.AddChild(new EqFilter { Class = "biosBootDevGrp", Property = "order", Value = cmdLineArgs.Order.ToString() });
                }
                // Type is limited by ValidateSet to the listed lower-case values and must match
                // exactly, because IgnoreCase is false.
                if (cmdLineArgs.IsBound(GetImcBiosBootDevGrpArgs.ARGS_PARAM_TYPE))
                {
                    parentFilter.AddChild(new EqFilter { Class = "biosBootDevGrp", Property = "type", Value = cmdLineArgs.Type.ToString() });
                }
                if (cmdLineArgs.IsBound(GetImcBiosBootDevGrpArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // The loop variable is typed String, so a non-string key in the hashtable
                    // fails at the cast rather than being skipped.
                    foreach (String key in cmdLineArgs.XtraProperty.Keys)
                    {
                        var key_s = key as String;
                        // Empty keys are dropped. A null value becomes an empty string, so the
                        // filter compares against "" instead of failing on ToString.
                        if (!String.IsNullOrEmpty(key_s))
                        {
                            parentFilter.AddChild(new EqFilter { Class = "biosBootDevGrp", Property = CmdletUtils.FirstCharLower(key_s), Value = cmdLineArgs.XtraProperty[key] == null ? "" : cmdLineArgs.XtraProperty[key].ToString() });
                        }
                    }
                }

                // Runs after the exact-match conditions but is part of the same AND, so its
                // position does not change the result.
                if (!String.IsNullOrEmpty(dnPrefix))
                {
                    // The trailing "/" matches only groups below the parent DN, e.g.
                    // "^sys/rack-unit-1/bios/bdgep/", and excludes the parent itself. Regex.Escape
                    // keeps DN characters from acting as regex syntax.
                    parentFilter.AddChild(new WcardFilter { Class = "biosBootDevGrp", Property = "dn", Value = "^" + Regex.Escape(dnPrefix) + "/" });
                }

                if (cmdLineArgs.IsBound(GetImcBiosBootDevGrpArgs.ARGS_PARAM_FILTER))
                {
                    // The user's filter expression is converted for class biosBootDevGrp and added
                    // as one more AND condition next to the named parameters.
                    var filter = CmdletUtils.ConvertToAbstractFilter(cmdLineArgs.Filter, "biosBootDevGrp");
                    CmdletUtils.FixFilter(filter, "biosBootDevGrp");
                    parentFilter.AddChild(filter);
                }
                // AND needs two or more children. A single condition is added directly to the OR,
                // and an argument set with none adds nothing.
                if (parentFilter.GetChildCount() > 1)
                {
                    // Large AND groups go through HandleFilterMaxComponentLimit before they are
                    // added, because the controller limits the number of filter components.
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

            // Stays null when no argument set produced a condition, and the query is then sent
            // with no filter.
            FilterFilter filt = null;
            // Same rule as the AND above: an OR is wrapped only when it has two or more branches.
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

            // Hierarchy comes from the first argument set only, because the combined query can
            // carry a single setting.
            var args1 = cmdletArgs[0] as GetImcBiosBootDevGrpArgs;
            ConfigResolveClass c = MethodFactory.ConfigResolveClass(hUcs, "biosBootDevGrp", filt, (args1.IsBound(GetImcBiosBootDevGrpArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false"), cb.DumpXml);
            CmdletUtils.HandleConfigResolveClass<BiosBootDevGrp>(task, hUcs, c, cb);
        }

        // Carries one invocation's bound parameters to ProcessUcsRTask. Each constant is a
        // distinct power of two so the bits can be OR-ed into BoundParameters; a new parameter
        // needs the next unused power.
        protected class GetImcBiosBootDevGrpArgs : UcsRCmdletArgs
        {
            /// <summary>
            /// ParameterSetName for GetImcBiosBootDevGrp with no mandatory parameters
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            /// <summary>
            /// ParameterSetName for GetImcBiosBootDevGrp with biosBOT mandatory parameters
            /// </summary>
            public const string ARGS_PARAM_SET_BIOS_BOT = "BiosBOT";
            /// <summary>
            /// Bit map for biosBOT parameter
            /// </summary>
            public const ulong ARGS_PARAM_BIOS_BOT = 1;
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
            /// Bit map for type parameter
            /// </summary>
            public const ulong ARGS_PARAM_TYPE = 16;
            /// <summary>
            /// Bit map for hierarchy parameter
            /// </summary>
            public const ulong ARGS_PARAM_HIERARCHY = 32;
            /// <summary>
            /// Bit map for filter parameter
            /// </summary>
            public const ulong ARGS_PARAM_FILTER = 64;
            /// <summary>
            /// Bit map for XtraProperty parameter
            /// </summary>
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 128;

            /// <summary>
            /// Values are only meaningful when the matching bit is set in BoundParameters; IsBound
            /// reads those bits, not whether a value is null.
            /// </summary>
            public BiosBOT BiosBOT { get; set; }
            public String Order { get; set; }
            public String Descr { get; set; }
            public String Dn { get; set; }
            public String Type { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public String Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
            public GetImcBiosBootDevGrpArgs()
                : base() { }
        }
        // Copies only the parameters the user actually bound, and sets each one's bit so that an
        // unbound parameter never becomes a filter condition.
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcBiosBootDevGrpArgs cmdletArgs = new GetImcBiosBootDevGrpArgs();
            cmdletArgs.ParameterSetName = this.ParameterSetName;
            if (IsBound("BiosBOT"))
            {
                cmdletArgs.BiosBOT = BiosBOT;
                cmdletArgs.BoundParameters |= GetImcBiosBootDevGrpArgs.ARGS_PARAM_BIOS_BOT;
            }
            if (IsBound("Order"))
            {
                cmdletArgs.Order = Order;
                cmdletArgs.BoundParameters |= GetImcBiosBootDevGrpArgs.ARGS_PARAM_ORDER;
            }
            if (IsBound("Descr"))
            {
                cmdletArgs.Descr = Descr;
                cmdletArgs.BoundParameters |= GetImcBiosBootDevGrpArgs.ARGS_PARAM_DESCR;
            }
            if (IsBound("Dn"))
            {
                cmdletArgs.Dn = Dn;
                cmdletArgs.BoundParameters |= GetImcBiosBootDevGrpArgs.ARGS_PARAM_DN;
            }
            if (IsBound("Type"))
            {
                cmdletArgs.Type = Type;
                cmdletArgs.BoundParameters |= GetImcBiosBootDevGrpArgs.ARGS_PARAM_TYPE;
            }
            if (IsBound("Hierarchy"))
            {
                cmdletArgs.Hierarchy = Hierarchy;
                cmdletArgs.BoundParameters |= GetImcBiosBootDevGrpArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                cmdletArgs.Filter = Filter;
                cmdletArgs.BoundParameters |= GetImcBiosBootDevGrpArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                cmdletArgs.XtraProperty = XtraProperty;
                cmdletArgs.BoundParameters |= GetImcBiosBootDevGrpArgs.ARGS_PARAM_XTRA_PROPERTY;
            }

            return cmdletArgs;
        }
        // A piped-in biosBOT already carries a controller handle, so the query goes to that
        // controller. Returning null leaves the choice of handle to the base class.
        protected override ImcHandle[] DeductImcHandle()
        {
            if (BiosBOT != null && BiosBOT.GetHandle() != null)
            {
                return new ImcHandle[] { BiosBOT.GetHandle() };
            }

            return null;
        }
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
        #endregion Cmdlet Overrides
    }
}
