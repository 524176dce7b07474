/*
 * Implements a PowerShell cmdlet that turns its bound parameters into one server query for objects
 * of class computeBoard. GetCmdletArgs copies each bound parameter into a GetImcComputeBoardArgs
 * and sets that parameter's bit in BoundParameters. ProcessUcsRTask reads only those bits, so a
 * value with no bit set is ignored. ProcessUcsRCheck asks for CombineArgs, and ProcessUcsRTask
 * folds the whole array of argument sets into one filter: the conditions of each set are ANDed,
 * the sets are ORed, and the result goes to a single ConfigResolveClass call. A piped rack unit
 * limits results to dn values under that unit and supplies the connection handle through
 * DeductImcHandle.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Web;
using System.Management.Automation;
using Calranex.Imc.Cmdlets;

namespace Calranex.Imc.Cmdlets
{
    [Cmdlet(VerbsCommon.Get, "ImcComputeBoard", DefaultParameterSetName = "All")]
    [OutputType(typeof(ComputeBoard), typeof(ManagedObject))]
    public class GetImcComputeBoard : UcsRConnCmdlet
    {
        private const string VERB = "Get";
        private const string NOUN = "ImcComputeBoard";

        /// <summary>
        /// Backing fields for the cmdlet parameters below; PowerShell binding fills them and
        /// GetCmdletArgs copies the bound ones into an args object.
        /// </summary>
        private ComputeRackUnit rackUnit;
        private string dn;
        private UInt32 id;
        private string model;
        private string operPower;
        private string perf;
        private string power;
        private string presence;
        private string serial;
        private string vendor;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;

        /// <summary>
        /// Returns CombineArgs for every handle and argument set, so the static task method below
        /// gets an array of argument sets instead of one set per call.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Builds the query filter from all argument sets and issues one ConfigResolveClass for
        /// class computeBoard. Within one set every bound property adds an equality condition; the
        /// rack-unit wildcard and the user Filter string are added last.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            var orFilter = new OrFilter();
            GetImcComputeBoardArgs args;
            AndFilter andFilter;

            foreach (var arg in cmdletArgs)
            {
                // A new AndFilter for each argument set keeps one set's conditions from being
                // combined with another's.
                andFilter = new AndFilter();
                args = arg as GetImcComputeBoardArgs;
                string ecn = null;
                // The rack unit contributes only its dn here; the matching wildcard condition is
                // added further down, once ecn is known to be non-empty.
                if (args.IsBound((ulong) GetImcComputeBoardArgs.ARGS_PARAM_RACK_UNIT))
                {
                    ecn = args.RackUnit.Dn;
                }
                if (args.IsBound((ulong)GetImcComputeBoardArgs.ARGS_PARAM_DN))
                {
                    andFilter.AddChild(new EqFilter() { Class = "computeBoard", Property = "dn", Value = args.Dn.ToString() });
                }
                if (args.IsBound((ulong)GetImcComputeBoardArgs.ARGS_PARAM_ID))
                {
                    // Id is a UInt32, so ToString gives its decimal text, for example 7 becomes
                    // "7".
                    andFilter.AddChild(new EqFilter() { Class = "computeBoard", Property = "id", Value = args.Id.ToString() });
                }
                if (args.IsBound((ulong)GetImcComputeBoardArgs.ARGS_PARAM_MODEL))
                {
                    andFilter.AddChild(new EqFilter() { Class = "computeBoard", Property = "model", Value = args.Model.ToString() });
                }
                if (args.IsBound((ulong)GetImcComputeBoardArgs.ARGS_PARAM_OPER_POWER))
                {
                    andFilter.AddChild(new EqFilter() { Class = "computeBoard", Property = "operPower", Value = args.OperPower.ToString() });
                }
                if (args.IsBound((ulong)GetImcComputeBoardArgs.ARGS_PARAM_PERF))
                {
                    andFilter.AddChild(new EqFilter() { Class = "computeBoard", Property = "perf", Value = args.Perf.ToString() });
                }
                if (args.IsBound((ulong)GetImcComputeBoardArgs.ARGS_PARAM_POWER))
                {
                    andFilter.AddChild(new EqFilter() { Class = "computeBoard", Property = "power", Value = args.Power.ToString() });
                }
                if (args.IsBound((ulong)GetImcComputeBoardArgs.ARGS_PARAM_PRESENCE))
                {
                    andFilter.AddChild(new EqFilter() { Class = "computeBoard", Property = "presence", Value = args.Presence.ToString() });
                }
                if (args.IsBound((ulong)GetImcComputeBoardArgs.ARGS_PARAM_SERIAL))
                {
                    andFilter.AddChild(new EqFilter() { Class = "computeBoard", Property = "serial", Value = args.Serial.ToString() });
                }
                if (args.IsBound((ulong)GetImcComputeBoardArgs.ARGS_PARAM_VENDOR))
                {
                    andFilter.AddChild(new EqFilter() { Class = "computeBoard", Property = "vendor", Value = args.Vendor.ToString() });
                }
                // Each XtraProperty entry becomes an extra equality condition. Its key is passed
                // through CmdletUtils.FirstCharLower to form the property name, and a null value
                // is matched as the empty string.
                if (args.IsBound((ulong)GetImcComputeBoardArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    foreach (var key in args.XtraProperty.Keys)
                    {
                        // Null or empty keys are skipped, so they add no condition.
                        if (((string)key) != null && !(((string)key).Equals(String.Empty)))
                            andFilter.AddChild(new EqFilter() { Class = "computeBoard", Property = CmdletUtils.FirstCharLower((string) key), Value = args.XtraProperty[key] == null ? "" : args.XtraProperty[key].ToString() });
                    }
                }
                // Restricts dn to children of the piped rack unit. For a unit dn of
                // "sys/rack-unit-1", Regex.Escape leaves it unchanged and the pattern
                // "^sys/rack-unit-1/" matches "sys/rack-unit-1/board" but not
                // "sys/rack-unit-10/board", because of the trailing slash.
                if (!String.IsNullOrEmpty(ecn))
                {
                    andFilter.AddChild(new WcardFilter() { Class = "computeBoard", Property = "dn", Value = "^" + Regex.Escape(ecn) + "/" });
                }
                if (args.IsBound((ulong)GetImcComputeBoardArgs.ARGS_PARAM_FILTER))
                {
                    // The free-form Filter string is converted to a filter tree for computeBoard,
                    // passed through FixFilter, and then ANDed with the other conditions of the
                    // same set.
                    AbstractFilter filterTemp = CmdletUtils.ConvertToAbstractFilter(args.Filter, "computeBoard");
                    CmdletUtils.FixFilter(filterTemp, "computeBoard");
                    andFilter.AddChild(filterTemp);
                }
                // Two or more conditions go into the OR as an AND, after
                // HandleFilterMaxComponentLimit. A single condition is added to the OR on its own.
                // A set with no conditions adds nothing.
                if (andFilter.GetChildCount() > 1)
                {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
                }
                else if (andFilter.GetChildCount() == 1)
                {
                    foreach (var filterTemp in andFilter.GetChild<AbstractFilter>())
                    {
                        orFilter.AddChild(filterTemp);
                    }
                }
            }
            // Stays null when no argument set produced a condition.
            FilterFilter filter = null;
            // For example, set A with Id and Model gives AND(id, model), and set B with only
            // Serial gives eq(serial). The OR then has two children and is wrapped in a
            // FilterFilter; with one child, that child goes directly into the FilterFilter.
            if (orFilter.GetChildCount() > 1)
            {
                filter = new FilterFilter();
                filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
            }
            else
               if (orFilter.GetChildCount() == 1)
            {
                filter = new FilterFilter();
                foreach (var filterTemp in orFilter.GetChild<AbstractFilter>())
                {
                    filter.AddChild(filterTemp);
                }
            }
            // The hierarchy flag comes from the first argument set only. It tests whether
            // Hierarchy was bound, not the switch's value.
            args = cmdletArgs[0] as GetImcComputeBoardArgs;
            ConfigResolveClass configResolveClass = MethodFactory.ConfigResolveClass(
                                                              hUcs,
                                                              "computeBoard",
                                                              filter,
                                                              args.IsBound(GetImcComputeBoardArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false",
                                                              cb.DumpXml
                                                              );
            // The generic helper receives the built request and the control block, typed to
            // ComputeBoard results.
            CmdletUtils.HandleConfigResolveClass<ComputeBoard>(task, hUcs, configResolveClass, cb);
        }

        /// <summary>
        /// Mandatory only in the RackUnit parameter set and accepted from the pipeline; when it is
        /// bound, results are limited to that unit's dn subtree.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "RackUnit", ValueFromPipeline = true)]
        [MoPattern("computeRackUnit", "([^/]+)", "sys/rack-unit-$1")]
        public ComputeRackUnit RackUnit
        {
            get { return rackUnit; }
            set { rackUnit = value; }
        }

        /// <summary>
        /// Snapshot of one invocation's bound parameters. Each ARGS_PARAM value is a distinct power
        /// of two that GetCmdletArgs ORs into BoundParameters and ProcessUcsRTask tests with
        /// IsBound; a new parameter needs an unused bit.
        /// </summary>
        protected class GetImcComputeBoardArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_RACK_UNIT = "RackUnit";
            public const ulong ARGS_PARAM_RACK_UNIT = 0x00000001;
            public const ulong ARGS_PARAM_DN = 0x00000002;
            public const ulong ARGS_PARAM_ID = 0x00000004;
            public const ulong ARGS_PARAM_MODEL = 0x00000008;
            public const ulong ARGS_PARAM_OPER_POWER = 0x00000010;
            public const ulong ARGS_PARAM_PERF = 0x00000020;
            public const ulong ARGS_PARAM_POWER = 0x00000040;
            public const ulong ARGS_PARAM_PRESENCE = 0x00000080;
            public const ulong ARGS_PARAM_SERIAL = 0x00000100;
            public const ulong ARGS_PARAM_VENDOR = 0x00000200;
            public const ulong ARGS_PARAM_HIERARCHY = 0x00000400;
            public const ulong ARGS_PARAM_FILTER = 0x00000800;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x00001000;

            public ComputeRackUnit RackUnit { get; set; }
            public string Dn { get; set; }
            public UInt32 Id { get; set; }
            public string Model { get; set; }
            public string OperPower { get; set; }
            public string Perf { get; set; }
            public string Power { get; set; }
            public string Presence { get; set; }
            public string Serial { get; set; }
            public string Vendor { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }

        /// <summary>
        /// ValidateLength(0, 255) accepts an empty string; a bound empty Dn still adds an equality
        /// condition on dn with value "".
        /// </summary>
        [Parameter]
        [DnAttribute]
        [ValidateLength(0, 255)]
        public string Dn
        {
            get { return dn; }
            set { dn = value; }
        }

        [Parameter]
        public UInt32 Id
        {
            get { return id; }
            set { id = value; }
        }

        [Parameter]
        [ValidateLength(0, 510)]
        public string Model
        {
            get { return model; }
            set { model = value; }
        }

        /// <summary>
        /// With IgnoreCase = false, PowerShell rejects values whose case differs from the listed
        /// set, for example "On".
        /// </summary>
        [Parameter]
        [ValidateSet("degraded", "error", "not-supported", "off", "offduty", "offline", "on", "online", "power-save", "test", "unknown", IgnoreCase = false)]
        public string OperPower
        {
            get { return operPower; }
            set { operPower = value; }
        }

        [Parameter]
        [ValidateSet("lower-critical", "lower-non-critical", "lower-non-recoverable", "not-supported", "ok", "unknown", "upper-critical", "upper-non-critical", "upper-non-recoverable", IgnoreCase = false)]
        public string Perf
        {
            get { return perf; }
            set { perf = value; }
        }

        [Parameter]
        [ValidateSet("degraded", "error", "not-supported", "off", "offduty", "offline", "on", "online", "power-save", "test", "unknown", IgnoreCase = false)]
        public string Power
        {
            get { return power; }
            set { power = value; }
        }

        [Parameter]
        [ValidateSet("empty", "equipped", "equipped-identity-unestablishable", "equipped-not-primary", "equipped-with-malformed-fru", "inaccessible", "mismatch", "mismatch-identity-unestablishable", "missing", "not-supported", "unauthorized", "unknown", IgnoreCase = false)]
        public string Presence
        {
            get { return presence; }
            set { presence = value; }
        }

        [Parameter]
        [ValidateLength(0, 510)]
        public string Serial
        {
            get { return serial; }
            set { serial = value; }
        }

        [Parameter]
        [ValidateLength(0, 510)]
        public string Vendor
        {
            get { return vendor; }
            set { vendor = value; }
        }

        [Parameter]
        public SwitchParameter Hierarchy
        {
            get { return hierarchy; }
            set { hierarchy = value; }
        }

        [Parameter]
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        [Parameter]
        public Hashtable XtraProperty
        {
            get { return xtraProperty; }
            set { xtraProperty = value; }
        }

        /// <summary>
        /// Copies only the parameters bound by name and sets their bits, so unbound fields stay at
        /// their defaults and never reach the filter.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcComputeBoardArgs parameters = new GetImcComputeBoardArgs();
            // The parameter set name is kept with the snapshot, alongside the bit flags.
            parameters.ParameterSetName = ParameterSetName;
            if (IsBound("RackUnit"))
            {
                parameters.RackUnit = rackUnit;
                parameters.BoundParameters |= GetImcComputeBoardArgs.ARGS_PARAM_RACK_UNIT;
            }
            if (IsBound("Dn"))
            {
                parameters.Dn = dn;
                parameters.BoundParameters |= GetImcComputeBoardArgs.ARGS_PARAM_DN;
            }
            if (IsBound("Id"))
            {
                parameters.Id = id;
                parameters.BoundParameters |= GetImcComputeBoardArgs.ARGS_PARAM_ID;
            }
            if (IsBound("Model"))
            {
                parameters.Model = model;
                parameters.BoundParameters |= GetImcComputeBoardArgs.ARGS_PARAM_MODEL;
            }
            if (IsBound("OperPower"))
            {
                parameters.OperPower = operPower;
                parameters.BoundParameters |= GetImcComputeBoardArgs.ARGS_PARAM_OPER_POWER;
            }
            if (IsBound("Perf"))
            {
                parameters.Perf = perf;
                parameters.BoundParameters |= GetImcComputeBoardArgs.ARGS_PARAM_PERF;
            }
            if (IsBound("Power"))
            {
                parameters.Power = power;
                parameters.BoundParameters |= GetImcComputeBoardArgs.ARGS_PARAM_POWER;
            }
            if (IsBound("Presence"))
            {
                parameters.Presence = presence;
                parameters.BoundParameters |= GetImcComputeBoardArgs.ARGS_PARAM_PRESENCE;
            }
            if (IsBound("Serial"))
            {
                parameters.Serial = serial;
                parameters.BoundParameters |= GetImcComputeBoardArgs.ARGS_PARAM_SERIAL;
            }
            if (IsBound("Vendor"))
            {
                parameters.Vendor = vendor;
                parameters.BoundParameters |= GetImcComputeBoardArgs.ARGS_PARAM_VENDOR;
            }
            if (IsBound("Hierarchy"))
            {
                parameters.Hierarchy = hierarchy;
                parameters.BoundParameters |= GetImcComputeBoardArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                parameters.Filter = filter;
                parameters.BoundParameters |= GetImcComputeBoardArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                parameters.XtraProperty = xtraProperty;
                parameters.BoundParameters |= GetImcComputeBoardArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return parameters;
        }

        /// <summary>
        /// Uses the piped rack unit's handle when the unit and its handle are both non-null;
        /// otherwise it returns null.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            return rackUnit != null && rackUnit.GetHandle() != null ? new[] { rackUnit.GetHandle() } : (ImcHandle[]) null;
        }

        /// <summary>
        /// Passes the inherited control block cb into the static task method, which needs it for
        /// DumpXml and result handling.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
