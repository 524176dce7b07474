/*
 * Implements a PowerShell Get cmdlet that looks up objects of class oneTimeBootDevice, optionally
 * only those beneath a piped-in rack unit. Parameters are validated on binding, then GetCmdletArgs
 * copies the bound ones into an args object with a bitmask. ProcessUcsRTask builds an AND of
 * equality tests, a parent-DN prefix match and any user filter for each args object, then ORs the
 * objects together. One ConfigResolveClass call carries the filter and a hierarchy flag from the
 * first args object. HandleConfigResolveClass then processes the OneTimeBootDevice results.
 */
using System.Management.Automation;
using Microsoft.PowerShell.Commands;
using System.Text.RegularExpressions;
using System.Collections;
using Calranex.Imc;
namespace Calranex.Imc.Cmdlets
{
    [Cmdlet("Get", "ImcOneTimeBootDevice", DefaultParameterSetName = "All")]
    [OutputType(typeof(OneTimeBootDevice))]
    [OutputType(typeof(ManagedObject))]
    public class GetImcOneTimeBootDevice : UcsRConnCmdlet
    {
        private const string VERB = "Get";
        private const string NOUN = "ImcOneTimeBootDevice";
        /// <summary>
        /// Backing fields. An unbound field never reaches the query, because GetCmdletArgs copies
        /// only bound parameters.
        /// </summary>
        private ComputeRackUnit rackUnit;
        private string device;
        private string dn;
        private string name;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;
        /// <summary>
        /// Returns CombineArgs unconditionally, matching ProcessUcsRTask's handling of an args
        /// array as one ORed query.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }
        /// <summary>
        /// Bound values plus a bitmask. Bits 0 through 6 mark each parameter, for example Device
        /// and Name together give 0x02 | 0x08 = 0x0A.
        /// </summary>
        protected class GetImcOneTimeBootDeviceArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_RACK_UNIT = "RackUnit";
            public const ulong ARGS_PARAM_RACK_UNIT = 0x01UL << 0;
            public const ulong ARGS_PARAM_DEVICE = 0x01UL << 1;
            public const ulong ARGS_PARAM_DN = 0x01UL << 2;
            public const ulong ARGS_PARAM_NAME = 0x01UL << 3;
            public const ulong ARGS_PARAM_HIERARCHY = 0x01UL << 4;
            public const ulong ARGS_PARAM_FILTER = 0x01UL << 5;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x01UL << 6;
            public ComputeRackUnit RackUnit { get; set; }
            public string Device { get; set; }
            public string Dn { get; set; }
            public string Name { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }
        /// <summary>
        /// Each args object becomes an AND of its criteria, and the objects are ORed. An object
        /// with no criteria adds nothing. If no object has any, the filter passed on is null.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            var orFilter = new OrFilter();
            foreach ( UcsRCmdletArgs outerArgs in cmdletArgs)
            {
                var args = outerArgs as GetImcOneTimeBootDeviceArgs;
            // Filled only from a bound rack unit; it drives the DN-prefix test added further down.
            string parentDn = null;
            if (args.IsBound(GetImcOneTimeBootDeviceArgs.ARGS_PARAM_RACK_UNIT))
            {
                parentDn = args.RackUnit.Dn;
            }
            var andFilter = new AndFilter();
            if (args.IsBound(GetImcOneTimeBootDeviceArgs.ARGS_PARAM_DEVICE))
            {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "oneTimeBootDevice",
                        Property = "device",
                        Value = args.Device.ToString()
                    });
            }
            if (args.IsBound(GetImcOneTimeBootDeviceArgs.ARGS_PARAM_DN))
            {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "oneTimeBootDevice",
                        Property = "dn",
                        Value = args.Dn.ToString()
                    });
            }
            if (args.IsBound(GetImcOneTimeBootDeviceArgs.ARGS_PARAM_NAME))
            {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "oneTimeBootDevice",
                        Property = "name",
                        Value = args.Name.ToString()
                    });
            }
            // Each non-empty key adds one more equality test, with its name passed through
            // CmdletUtils.FirstCharLower. A null value is compared as "" and null or empty keys
            // are dropped.
            if (args.IsBound(GetImcOneTimeBootDeviceArgs.ARGS_PARAM_XTRA_PROPERTY))
            {
                foreach (string key in args.XtraProperty.Keys)
                {
                    if (string.IsNullOrEmpty(key))
                        continue;
                        andFilter.AddChild(new EqFilter
                        {
                            Class = "oneTimeBootDevice",
                            Property = CmdletUtils.FirstCharLower(key),
                            Value = args.XtraProperty[key] == null ? "" : args.XtraProperty[key].ToString()
                        });
                }
            }
            // Escaping plus the ^ anchor and trailing slash confine matches to children of that
            // unit. For sys/rack-unit-1 the pattern ^sys/rack-unit-1/ excludes objects under
            // sys/rack-unit-10.
            if (!string.IsNullOrEmpty(parentDn))
            {
                {
                    andFilter.AddChild(new WcardFilter
                    {
                        Class = "oneTimeBootDevice",
                        Property = "dn",
                        Value = "^" + Regex.Escape(parentDn) + "/"
                    });
                }
            }
            // The user's filter is converted and passed through FixFilter for oneTimeBootDevice,
            // then ANDed, so it only narrows the other criteria.
            if (args.IsBound(GetImcOneTimeBootDeviceArgs.ARGS_PARAM_FILTER))
            {
                AbstractFilter userFilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "oneTimeBootDevice");
                CmdletUtils.FixFilter(userFilter, "oneTimeBootDevice");
                andFilter.AddChild(userFilter);
            }
            // Several criteria stay in the AND, routed through HandleFilterMaxComponentLimit. A
            // single criterion joins the OR on its own, and none add nothing.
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
            // Null unless at least one criterion exists anywhere; a null filter is passed to
            // ConfigResolveClass as is.
            FilterFilter handleFil = null;
            // Several OR branches remain an OR inside the FilterFilter; a lone branch is added
            // directly.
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
            // Only the first args object's bound Hierarchy flag decides "true" or "false". The
            // array must hold at least one element.
            var outerArgs1 = cmdletArgs[0] as GetImcOneTimeBootDeviceArgs;
            ConfigResolveClass method = (MethodFactory.ConfigResolveClass(hUcs, "oneTimeBootDevice", handleFil, outerArgs1.IsBound(GetImcOneTimeBootDeviceArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml));
            CmdletUtils.HandleConfigResolveClass<OneTimeBootDevice>(task, hUcs, method, cb);
        }
        /// <summary>
        /// One capture group feeds $1 in the DN template. The parameter is mandatory in the
        /// RackUnit set and accepts pipeline input. The default All set has no parent restriction.
        /// </summary>
        [MoPattern("computeRackUnit", @"([^/]+)", "sys/rack-unit-$1")]
        [Parameter(ParameterSetName = GetImcOneTimeBootDeviceArgs.ARGS_PARAM_SET_RACK_UNIT, Mandatory = true, ValueFromPipeline = true)]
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
        /// IgnoreCase = false makes the check case-sensitive, so "hv" is accepted while "HV" is
        /// rejected at binding.
        /// </summary>
        [ValidateSet("huu", "hv", "none", "scu", IgnoreCase = false)]
        [Parameter]
        public string Device
        {
            get
            {
                return this.device;
            }
            set
            {
                this.device = value;
            }
        }
        /// <summary>
        /// Restricted to 0–255 characters and matched exactly against dn when bound.
        /// </summary>
        [Dn]
        [ValidateLength(0, 255)]
        [Parameter]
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
        /// <summary>
        /// Accepts zero to sixteen letters, digits, hyphens, dots, colons or underscores. An empty
        /// string passes and becomes an equality test against "".
        /// </summary>
        [ValidatePattern("^[\\-\\.:_a-zA-Z0-9]{0,16}$")]
        [Parameter]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        /// <summary>
        /// The query uses whether this switch was bound, via the bit GetCmdletArgs sets, not its
        /// true or false value.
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
        /// Filter expression text, converted for oneTimeBootDevice and ANDed with the other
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
        /// Extra name/value pairs, each turned into an equality test on oneTimeBootDevice.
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
        /// Fills a new args object with just the bound parameters and their bits, so
        /// ProcessUcsRTask ignores everything the caller left out. The parameter set name is
        /// carried along.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            var args = new GetImcOneTimeBootDeviceArgs();
            args.ParameterSetName = ParameterSetName;
            if (this.IsBound("RackUnit"))
            {
                args.RackUnit = this.rackUnit;
                args.BoundParameters |= GetImcOneTimeBootDeviceArgs.ARGS_PARAM_RACK_UNIT;
            }
            if (this.IsBound("Device"))
            {
                args.Device = this.device;
                args.BoundParameters |= GetImcOneTimeBootDeviceArgs.ARGS_PARAM_DEVICE;
            }
            if (this.IsBound("Dn"))
            {
                args.Dn = this.dn;
                args.BoundParameters |= GetImcOneTimeBootDeviceArgs.ARGS_PARAM_DN;
            }
            if (this.IsBound("Name"))
            {
                args.Name = this.name;
                args.BoundParameters |= GetImcOneTimeBootDeviceArgs.ARGS_PARAM_NAME;
            }
            if (this.IsBound("Hierarchy"))
            {
                args.Hierarchy = this.hierarchy;
                args.BoundParameters |= GetImcOneTimeBootDeviceArgs.ARGS_PARAM_HIERARCHY;
            }
            if (this.IsBound("Filter"))
            {
                args.Filter = this.filter;
                args.BoundParameters |= GetImcOneTimeBootDeviceArgs.ARGS_PARAM_FILTER;
            }
            if (this.IsBound("XtraProperty"))
            {
                args.XtraProperty = this.xtraProperty;
                args.BoundParameters |= GetImcOneTimeBootDeviceArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return args;
        }
        /// <summary>
        /// Returns the piped rack unit's handle as the only target when it has one, and null
        /// otherwise.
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
        /// Delegates to the static builder, passing the inherited cb control block, whose DumpXml
        /// value reaches ConfigResolveClass.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
