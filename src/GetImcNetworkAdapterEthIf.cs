/*
 * Implements a PowerShell Get cmdlet that queries objects of class networkAdapterEthIf, optionally
 * limited to those under a piped-in network adapter unit. Parameter values land in backing fields.
 * GetCmdletArgs copies only the bound ones into an args object along with a bitmask of what was
 * bound. ProcessUcsRTask receives an array of such objects. For each object it ANDs one equality
 * test per bound property, a DN-prefix match for the parent and any user filter, then ORs the
 * per-object results. That filter and the Hierarchy choice of the first args object go into one
 * ConfigResolveClass call, whose typed results HandleConfigResolveClass handles.
 */
using System;
using System.Management.Automation;
using Microsoft.PowerShell.Commands;
using System.Text.RegularExpressions;
using System.Collections;
using Calranex.Imc;
namespace Calranex.Imc.Cmdlets
{
    [Cmdlet("Get", "ImcNetworkAdapterEthIf", DefaultParameterSetName = "All")]
    [OutputType(typeof(NetworkAdapterEthIf))]
    [OutputType(typeof(ManagedObject))]
    public class GetImcNetworkAdapterEthIf : UcsRConnCmdlet
    {
        private const string VERB = "Get";
        private const string NOUN = "ImcNetworkAdapterEthIf";
        /// <summary>
        /// Backing fields for the parameters below. Their values reach the query only through
        /// GetCmdletArgs, which copies just the bound ones, so an unbound field's default (0 for
        /// id, null for the strings) never becomes a filter.
        /// </summary>
        private NetworkAdapterUnit networkAdapterUnit;
        private uint id;
        private string dn;
        private string mac;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;
        /// <summary>
        /// Returns CombineArgs whatever the handle or args. This matches ProcessUcsRTask, which
        /// takes an array of args objects and merges them into one OR filter.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }
        /// <summary>
        /// Holds one invocation's bound values plus a bitmask. Each ARGS_PARAM_ constant is a
        /// distinct bit, so binding Id and Mac gives 0x02 | 0x08 = 0x0A. IsBound therefore tests a
        /// flag, not whether a value differs from its default.
        /// </summary>
        protected class GetImcNetworkAdapterEthIfArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_NETWORK_ADAPTER_UNIT = "NetworkAdapterUnit";
            public const ulong ARGS_PARAM_NETWORK_ADAPTER_UNIT = 0x01UL << 0;
            public const ulong ARGS_PARAM_ID = 0x01UL << 1;
            public const ulong ARGS_PARAM_DN = 0x01UL << 2;
            public const ulong ARGS_PARAM_MAC = 0x01UL << 3;
            public const ulong ARGS_PARAM_HIERARCHY = 0x01UL << 4;
            public const ulong ARGS_PARAM_FILTER = 0x01UL << 5;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x01UL << 6;
            public NetworkAdapterUnit NetworkAdapterUnit { get; set; }
            public UInt32 Id { get; set; }
            public string Dn { get; set; }
            public string Mac { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }
        /// <summary>
        /// Builds a single query for all args objects: each object becomes an AND of its criteria,
        /// and those ANDs are ORed together. An args object with no criteria adds nothing to the
        /// OR. If no object has criteria, the final filter stays null.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            var orFilter = new OrFilter();
            foreach ( UcsRCmdletArgs outerArgs in cmdletArgs)
            {
                var args = outerArgs as GetImcNetworkAdapterEthIfArgs;
            // Set only when a parent unit was bound; it later limits results to DNs beneath that
            // unit.
            string parentDn = null;
            if (args.IsBound(GetImcNetworkAdapterEthIfArgs.ARGS_PARAM_NETWORK_ADAPTER_UNIT))
            {
                parentDn = args.NetworkAdapterUnit.Dn;
            }
            var andFilter = new AndFilter();
            if (args.IsBound(GetImcNetworkAdapterEthIfArgs.ARGS_PARAM_DN))
            {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "networkAdapterEthIf",
                        Property = "dn",
                        Value = args.Dn.ToString()
                    });
            }
            // Id is a UInt32, so it is compared as its decimal text; for example, 7 becomes "7".
            if (args.IsBound(GetImcNetworkAdapterEthIfArgs.ARGS_PARAM_ID))
            {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "networkAdapterEthIf",
                        Property = "id",
                        Value = args.Id.ToString()
                    });
            }
            if (args.IsBound(GetImcNetworkAdapterEthIfArgs.ARGS_PARAM_MAC))
            {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "networkAdapterEthIf",
                        Property = "mac",
                        Value = args.Mac.ToString()
                    });
            }
            // Each non-empty key adds one more equality test, with its name passed through
            // CmdletUtils.FirstCharLower. A null value is compared as the empty string, and null
            // or empty keys are skipped.
            if (args.IsBound(GetImcNetworkAdapterEthIfArgs.ARGS_PARAM_XTRA_PROPERTY))
            {
                foreach (string key in args.XtraProperty.Keys)
                {
                    if (string.IsNullOrEmpty(key))
                        continue;
                        andFilter.AddChild(new EqFilter
                        {
                            Class = "networkAdapterEthIf",
                            Property = CmdletUtils.FirstCharLower(key),
                            Value = args.XtraProperty[key] == null ? "" : args.XtraProperty[key].ToString()
                        });
                }
            }
            // Regex.Escape keeps characters such as dots in the parent DN literal, and the
            // trailing slash stops a sibling with a longer name from matching. For parent
            // sys/rack-unit-1/network-adapter-2, the pattern ^sys/rack-unit-1/network-adapter-2/
            // matches that adapter's children but not those of network-adapter-20.
            if (!string.IsNullOrEmpty(parentDn))
            {
                {
                    andFilter.AddChild(new WcardFilter
                    {
                        Class = "networkAdapterEthIf",
                        Property = "dn",
                        Value = "^" + Regex.Escape(parentDn) + "/"
                    });
                }
            }
            if (args.IsBound(GetImcNetworkAdapterEthIfArgs.ARGS_PARAM_FILTER))
            {
                // The user's string is converted for this class and passed through FixFilter
                // before joining the AND, so it narrows the other criteria rather than replacing
                // them.
                AbstractFilter userFilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "networkAdapterEthIf");
                CmdletUtils.FixFilter(userFilter, "networkAdapterEthIf");
                andFilter.AddChild(userFilter);
            }
            // Two or more criteria stay wrapped in the AND, which goes through
            // HandleFilterMaxComponentLimit with the handle. A lone criterion enters the OR
            // unwrapped, and zero criteria add nothing.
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
            // Remains null when no args object produced a criterion, and that null is what
            // ConfigResolveClass receives.
            FilterFilter handleFil = null;
            // The same rule applies one level up: several branches stay inside an OR under the
            // FilterFilter, while a single branch is placed there directly.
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
            // Hierarchy is read only from the first args object, and only as a bound flag; later
            // args objects are not consulted. Indexing [0] requires at least one args object.
            var outerArgs1 = cmdletArgs[0] as GetImcNetworkAdapterEthIfArgs;
            ConfigResolveClass method = (MethodFactory.ConfigResolveClass(hUcs, "networkAdapterEthIf", handleFil, outerArgs1.IsBound(GetImcNetworkAdapterEthIfArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml));
            CmdletUtils.HandleConfigResolveClass<NetworkAdapterEthIf>(task, hUcs, method, cb);
        }
        /// <summary>
        /// The regex has two capture groups that line up with $1 and $2 in the DN template. The
        /// parameter is mandatory only in the NetworkAdapterUnit set and accepts pipeline input.
        /// The default All set leaves it out, so no parent limit applies there.
        /// </summary>
        [MoPattern("networkAdapterUnit", @"([^/]+)/([^/]+)", "sys/rack-unit-$1/network-adapter-$2")]
        [Parameter(ParameterSetName = GetImcNetworkAdapterEthIfArgs.ARGS_PARAM_SET_NETWORK_ADAPTER_UNIT, Mandatory = true, ValueFromPipeline = true)]
        public NetworkAdapterUnit NetworkAdapterUnit
        {
            get
            {
                return this.networkAdapterUnit;
            }
            set
            {
                this.networkAdapterUnit = value;
            }
        }
        /// <summary>
        /// Position 1 lets the id be given without naming the parameter.
        /// </summary>
        [Parameter(Position = (1))]
        public UInt32 Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        /// <summary>
        /// Limited to 0–255 characters; when bound, it must equal the object's dn exactly.
        /// </summary>
        [Parameter]
        [Dn]
        [ValidateLength(0, 255)]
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
        public string Mac
        {
            get
            {
                return this.mac;
            }
            set
            {
                this.mac = value;
            }
        }
        /// <summary>
        /// ProcessUcsRTask tests the bound flag set in GetCmdletArgs, not the switch's value, when
        /// choosing "true" or "false".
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
        /// A filter expression string. ProcessUcsRTask converts it for networkAdapterEthIf and ANDs
        /// it with the other criteria.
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
        /// Extra name/value pairs that become equality tests on properties without a parameter of
        /// their own.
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
        /// Copies each bound parameter into a fresh args object and sets its bit. This lets
        /// ProcessUcsRTask tell an unbound parameter from one bound to a default such as Id 0. The
        /// parameter set name is carried along too.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            var args = new GetImcNetworkAdapterEthIfArgs();
            args.ParameterSetName = ParameterSetName;
            if (this.IsBound("NetworkAdapterUnit"))
            {
                args.NetworkAdapterUnit = this.networkAdapterUnit;
                args.BoundParameters |= GetImcNetworkAdapterEthIfArgs.ARGS_PARAM_NETWORK_ADAPTER_UNIT;
            }
            if (this.IsBound("Id"))
            {
                args.Id = this.id;
                args.BoundParameters |= GetImcNetworkAdapterEthIfArgs.ARGS_PARAM_ID;
            }
            if (this.IsBound("Dn"))
            {
                args.Dn = this.dn;
                args.BoundParameters |= GetImcNetworkAdapterEthIfArgs.ARGS_PARAM_DN;
            }
            if (this.IsBound("Mac"))
            {
                args.Mac = this.mac;
                args.BoundParameters |= GetImcNetworkAdapterEthIfArgs.ARGS_PARAM_MAC;
            }
            if (this.IsBound("Hierarchy"))
            {
                args.Hierarchy = this.hierarchy;
                args.BoundParameters |= GetImcNetworkAdapterEthIfArgs.ARGS_PARAM_HIERARCHY;
            }
            if (this.IsBound("Filter"))
            {
                args.Filter = this.filter;
                args.BoundParameters |= GetImcNetworkAdapterEthIfArgs.ARGS_PARAM_FILTER;
            }
            if (this.IsBound("XtraProperty"))
            {
                args.XtraProperty = this.xtraProperty;
                args.BoundParameters |= GetImcNetworkAdapterEthIfArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return args;
        }
        /// <summary>
        /// When a piped-in adapter unit carries a handle, that single handle is returned as the
        /// target. Otherwise the method returns null.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if ((networkAdapterUnit != null) && (networkAdapterUnit.GetHandle() != null))
            {
                return new ImcHandle[] { networkAdapterUnit.GetHandle() };
            }
            return null;
        }
        /// <summary>
        /// Forwards to the static builder, passing the inherited cb control block, whose DumpXml
        /// value reaches the ConfigResolveClass call.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
