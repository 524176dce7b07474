/*
 * Implements a PowerShell Get cmdlet for objects of class networkAdapterUnit, optionally
 * restricted to those under a piped-in rack unit. Bound parameters are copied with a bitmask into
 * an args object. ProcessUcsRTask turns each args object into an AND of criteria, and several args
 * objects become alternatives in an OR. The combined filter, together with a hierarchy flag taken
 * from the first args object, feeds one ConfigResolveClass request. HandleConfigResolveClass then
 * processes the result as NetworkAdapterUnit objects.
 */
using System.Management.Automation;
using Microsoft.PowerShell.Commands;
using System.Text.RegularExpressions;
using System.Collections;
using Calranex.Imc;
namespace Calranex.Imc.Cmdlets
{
    [Cmdlet("Get", "ImcNetworkAdapterUnit", DefaultParameterSetName = "All")]
    [OutputType(typeof(NetworkAdapterUnit))]
    [OutputType(typeof(ManagedObject))]
    public class GetImcNetworkAdapterUnit : UcsRConnCmdlet
    {
        private const string VERB = "Get";
        private const string NOUN = "ImcNetworkAdapterUnit";
        /// <summary>
        /// Parameter backing fields. Only those whose parameter was bound are copied into the args
        /// object, so unbound nulls never produce a filter.
        /// </summary>
        private ComputeRackUnit rackUnit;
        private string slot;
        private string dn;
        private string model;
        private string numIntf;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;
        /// <summary>
        /// Returns CombineArgs for every input, consistent with ProcessUcsRTask merging an array of
        /// args objects into one query.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }
        /// <summary>
        /// Per-invocation snapshot of bound values. The eight ARGS_PARAM_ constants are separate
        /// bits 0 through 7, so RackUnit plus Model gives BoundParameters 0x01 | 0x08 = 0x09, and
        /// each check tests one bit.
        /// </summary>
        protected class GetImcNetworkAdapterUnitArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_RACK_UNIT = "RackUnit";
            public const ulong ARGS_PARAM_RACK_UNIT = 0x01UL << 0;
            public const ulong ARGS_PARAM_SLOT = 0x01UL << 1;
            public const ulong ARGS_PARAM_DN = 0x01UL << 2;
            public const ulong ARGS_PARAM_MODEL = 0x01UL << 3;
            public const ulong ARGS_PARAM_NUM_INTF = 0x01UL << 4;
            public const ulong ARGS_PARAM_HIERARCHY = 0x01UL << 5;
            public const ulong ARGS_PARAM_FILTER = 0x01UL << 6;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x01UL << 7;
            public ComputeRackUnit RackUnit { get; set; }
            public string Slot { get; set; }
            public string Dn { get; set; }
            public string Model { get; set; }
            public string NumIntf { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }
        /// <summary>
        /// Each args object yields an AND of its criteria, and the ANDs are ORed. An object with no
        /// criteria adds nothing. When every object is empty, the filter passed on is null.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            var orFilter = new OrFilter();
            foreach ( UcsRCmdletArgs outerArgs in cmdletArgs)
            {
                var args = outerArgs as GetImcNetworkAdapterUnitArgs;
            // Taken from the bound rack unit; null or empty means no parent restriction is added.
            string parentDn = null;
            if (args.IsBound(GetImcNetworkAdapterUnitArgs.ARGS_PARAM_RACK_UNIT))
            {
                parentDn = args.RackUnit.Dn;
            }
            var andFilter = new AndFilter();
            if (args.IsBound(GetImcNetworkAdapterUnitArgs.ARGS_PARAM_DN))
            {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "networkAdapterUnit",
                        Property = "dn",
                        Value = args.Dn.ToString()
                    });
            }
            if (args.IsBound(GetImcNetworkAdapterUnitArgs.ARGS_PARAM_MODEL))
            {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "networkAdapterUnit",
                        Property = "model",
                        Value = args.Model.ToString()
                    });
            }
            // NumIntf and Slot are strings here, so their values are sent as the text the caller
            // gave.
            if (args.IsBound(GetImcNetworkAdapterUnitArgs.ARGS_PARAM_NUM_INTF))
            {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "networkAdapterUnit",
                        Property = "numIntf",
                        Value = args.NumIntf.ToString()
                    });
            }
            if (args.IsBound(GetImcNetworkAdapterUnitArgs.ARGS_PARAM_SLOT))
            {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "networkAdapterUnit",
                        Property = "slot",
                        Value = args.Slot.ToString()
                    });
            }
            // Each non-empty key adds one more equality test, named via
            // CmdletUtils.FirstCharLower. A null value becomes "" and null or empty keys are
            // skipped.
            if (args.IsBound(GetImcNetworkAdapterUnitArgs.ARGS_PARAM_XTRA_PROPERTY))
            {
                foreach (string key in args.XtraProperty.Keys)
                {
                    if (string.IsNullOrEmpty(key))
                        continue;
                        andFilter.AddChild(new EqFilter
                        {
                            Class = "networkAdapterUnit",
                            Property = CmdletUtils.FirstCharLower(key),
                            Value = args.XtraProperty[key] == null ? "" : args.XtraProperty[key].ToString()
                        });
                }
            }
            // The escaped DN is anchored with ^ and ended with /, so for rack unit sys/rack-unit-1
            // the pattern ^sys/rack-unit-1/ matches its adapters but not anything under
            // sys/rack-unit-10.
            if (!string.IsNullOrEmpty(parentDn))
            {
                {
                    andFilter.AddChild(new WcardFilter
                    {
                        Class = "networkAdapterUnit",
                        Property = "dn",
                        Value = "^" + Regex.Escape(parentDn) + "/"
                    });
                }
            }
            // The user's filter is converted for networkAdapterUnit and passed through FixFilter,
            // then ANDed in, so it further narrows any other bound criteria.
            if (args.IsBound(GetImcNetworkAdapterUnitArgs.ARGS_PARAM_FILTER))
            {
                AbstractFilter userFilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "networkAdapterUnit");
                CmdletUtils.FixFilter(userFilter, "networkAdapterUnit");
                andFilter.AddChild(userFilter);
            }
            // With two or more criteria, the AND is kept and passed through
            // HandleFilterMaxComponentLimit. With exactly one, that criterion goes into the OR by
            // itself. With none, nothing is added.
            if (andFilter.GetChildCount() > 1)
            {
                orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
            }
            else if (andFilter.GetChildCount() == 1)
            {
                foreach (AbstractFilter childFilter in andFilter.GetChild<AbstractFilter>())
                    orFilter.AddChild(childFilter);
            }
            }
            // Stays null when the OR is empty; that null goes straight into ConfigResolveClass.
            FilterFilter handleFil = null;
            // Several OR branches are kept as an OR under the FilterFilter; one branch is placed
            // there directly without the OR wrapper.
            if (orFilter.GetChildCount() > 1)
            {
                handleFil = new FilterFilter();
                handleFil.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
            }
            else if (orFilter.GetChildCount() == 1)
            {

                handleFil = new FilterFilter();
                foreach (AbstractFilter childFilter in orFilter.GetChild<AbstractFilter>())
                {
                    handleFil.AddChild(childFilter);
                }
            }
            // The hierarchy choice comes only from the first args object's bound flag; the switch
            // value and later objects play no part. At least one args object must be present.
            var outerArgs1 = cmdletArgs[0] as GetImcNetworkAdapterUnitArgs;
            ConfigResolveClass method = (MethodFactory.ConfigResolveClass(hUcs, "networkAdapterUnit", handleFil, outerArgs1.IsBound(GetImcNetworkAdapterUnitArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml));
            CmdletUtils.HandleConfigResolveClass<NetworkAdapterUnit>(task, hUcs, method, cb);
        }
        /// <summary>
        /// The single capture group in the regex lines up with $1 in the DN template. The parameter
        /// is mandatory in the RackUnit set and accepts pipeline input. The default All set omits
        /// it, so no parent limit applies there.
        /// </summary>
        [MoPattern("computeRackUnit", @"([^/]+)", "sys/rack-unit-$1")]
        [Parameter(ParameterSetName = GetImcNetworkAdapterUnitArgs.ARGS_PARAM_SET_RACK_UNIT, Mandatory = true, ValueFromPipeline = true)]
        public ComputeRackUnit RackUnit
        {
            get
            {
                return this.rackUnit;
            }
            set
            {
                this.rackUnit = value;
            }
        }
        /// <summary>
        /// Position 1 lets the slot be passed without naming the parameter. It is a string and is
        /// compared exactly as given.
        /// </summary>
        [Parameter(Position = (1))]
        public string Slot
        {
            get
            {
                return this.slot;
            }
            set
            {
                this.slot = value;
            }
        }
        /// <summary>
        /// Limited to 0–255 characters; when bound, it becomes an exact match on dn.
        /// </summary>
        [Parameter]
        [ValidateLength(0, 255)]
        [Dn]
        public string Dn
        {
            get
            {
                return this.dn;
            }
            set
            {
                this.dn = value;
            }
        }
        [Parameter]
        public string Model
        {
            get
            {
                return this.model;
            }
            set
            {
                this.model = value;
            }
        }
        /// <summary>
        /// Kept as a string, so a value such as "4" is sent as that text rather than as a number.
        /// </summary>
        [Parameter]
        public string NumIntf
        {
            get
            {
                return this.numIntf;
            }
            set
            {
                this.numIntf = value;
            }
        }
        /// <summary>
        /// Only whether the switch was bound reaches the query: ProcessUcsRTask checks the bit set
        /// by GetCmdletArgs.
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get
            {
                return this.hierarchy;
            }
            set
            {
                this.hierarchy = value;
            }
        }
        /// <summary>
        /// Filter expression text, converted for networkAdapterUnit and ANDed with the other
        /// criteria.
        /// </summary>
        [Parameter]
        public string Filter
        {
            get
            {
                return this.filter;
            }
            set
            {
                this.filter = value;
            }
        }
        /// <summary>
        /// Name/value pairs for equality tests on properties that have no dedicated parameter.
        /// </summary>
        [Parameter]
        public Hashtable XtraProperty
        {
            get
            {
                return this.xtraProperty;
            }
            set
            {
                this.xtraProperty = value;
            }
        }
        /// <summary>
        /// Builds the args object from bound parameters only, setting one bit per copied value so
        /// that defaults are never mistaken for criteria. It also records the active parameter set
        /// name.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            var args = new GetImcNetworkAdapterUnitArgs();
            args.ParameterSetName = ParameterSetName;
            if (this.IsBound("RackUnit"))
            {
                args.RackUnit = this.rackUnit;
                args.BoundParameters |= GetImcNetworkAdapterUnitArgs.ARGS_PARAM_RACK_UNIT;
            }
            if (this.IsBound("Slot"))
            {
                args.Slot = this.slot;
                args.BoundParameters |= GetImcNetworkAdapterUnitArgs.ARGS_PARAM_SLOT;
            }
            if (this.IsBound("Dn"))
            {
                args.Dn = this.dn;
                args.BoundParameters |= GetImcNetworkAdapterUnitArgs.ARGS_PARAM_DN;
            }
            if (this.IsBound("Model"))
            {
                args.Model = this.model;
                args.BoundParameters |= GetImcNetworkAdapterUnitArgs.ARGS_PARAM_MODEL;
            }
            if (this.IsBound("NumIntf"))
            {
                args.NumIntf = this.numIntf;
                args.BoundParameters |= GetImcNetworkAdapterUnitArgs.ARGS_PARAM_NUM_INTF;
            }
            if (this.IsBound("Hierarchy"))
            {
                args.Hierarchy = this.hierarchy;
                args.BoundParameters |= GetImcNetworkAdapterUnitArgs.ARGS_PARAM_HIERARCHY;
            }
            if (this.IsBound("Filter"))
            {
                args.Filter = this.filter;
                args.BoundParameters |= GetImcNetworkAdapterUnitArgs.ARGS_PARAM_FILTER;
            }
            if (this.IsBound("XtraProperty"))
            {
                args.XtraProperty = this.xtraProperty;
                args.BoundParameters |= GetImcNetworkAdapterUnitArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return args;
        }
        /// <summary>
        /// Targets the piped-in rack unit's handle when it has one; otherwise the method returns
        /// null.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if ((rackUnit != null) && (rackUnit.GetHandle() != null))
            {
                return new ImcHandle[] { rackUnit.GetHandle() };
            }
            return null;
        }
        /// <summary>
        /// Hands the work to the static builder along with the inherited cb control block, whose
        /// DumpXml value is passed to ConfigResolveClass.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
