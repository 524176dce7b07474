/*
 * Implements a PowerShell cmdlet that queries objects of class computeMbPowerStats and can be
 * limited to those under one piped compute board. GetCmdletArgs records each bound parameter as a
 * bit in a GetImcComputeMbPowerStatsArgs, and ProcessUcsRTask turns only the flagged values into
 * equality conditions. Because ProcessUcsRCheck asks for CombineArgs, all argument sets are
 * handled together: each becomes an AND of its conditions, the sets are ORed into one
 * FilterFilter, and a single ConfigResolveClass call fetches the results. DeductImcHandle takes
 * the connection handle from the piped board when it has one.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Management.Automation;
using Calranex.Imc.Cmdlets;

namespace Calranex.Imc.Cmdlets
{
    [Cmdlet(VerbsCommon.Get, "ImcComputeMbPowerStats", DefaultParameterSetName = "All")]
    [OutputType(typeof(ComputeMbPowerStats), typeof(ManagedObject))]
    public class GetImcComputeMbPowerStats : UcsRConnCmdlet
    {
        private const string VERB = "Get";
        private const string NOUN = "ImcComputeMbPowerStats";

        /// <summary>
        /// Backing fields for the parameters; GetCmdletArgs reads them only when the matching
        /// parameter was bound.
        /// </summary>
        private ComputeBoard computeBoard;
        private string consumedPower;
        private string dn;
        private string inputCurrent;
        private string inputVoltage;
        private string timeCollected;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;

        /// <summary>
        /// Always returns CombineArgs, so every argument set reaches ProcessUcsRTask in one array.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Builds one filter over all argument sets and sends one ConfigResolveClass request for
        /// computeMbPowerStats.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            var orFilter = new OrFilter();
            GetImcComputeMbPowerStatsArgs args;
            AndFilter andFilter;

            foreach (var arg in cmdletArgs)
            {
                // A fresh AndFilter for each set keeps the sets independent until they are ORed.
                andFilter = new AndFilter();
                args = arg as GetImcComputeMbPowerStatsArgs;
                string ecn = null;
                // Only the board's dn is kept here; it becomes a dn wildcard condition after the
                // equality conditions.
                if (args.IsBound((ulong) GetImcComputeMbPowerStatsArgs.ARGS_PARAM_COMPUTE_BOARD))
                {
                    ecn = args.ComputeBoard.Dn;
                }
                if (args.IsBound((ulong)GetImcComputeMbPowerStatsArgs.ARGS_PARAM_CONSUMED_POWER))
                {
                    andFilter.AddChild(new EqFilter() { Class = "computeMbPowerStats", Property = "consumedPower", Value = args.ConsumedPower.ToString() });
                }
                if (args.IsBound((ulong)GetImcComputeMbPowerStatsArgs.ARGS_PARAM_DN))
                {
                    andFilter.AddChild(new EqFilter() { Class = "computeMbPowerStats", Property = "dn", Value = args.Dn.ToString() });
                }
                if (args.IsBound((ulong)GetImcComputeMbPowerStatsArgs.ARGS_PARAM_INPUT_CURRENT))
                {
                    andFilter.AddChild(new EqFilter() { Class = "computeMbPowerStats", Property = "inputCurrent", Value = args.InputCurrent.ToString() });
                }
                if (args.IsBound((ulong)GetImcComputeMbPowerStatsArgs.ARGS_PARAM_INPUT_VOLTAGE))
                {
                    andFilter.AddChild(new EqFilter() { Class = "computeMbPowerStats", Property = "inputVoltage", Value = args.InputVoltage.ToString() });
                }
                // TimeCollected is compared as the exact string that passed the ValidatePattern
                // check, so an added fraction such as ".000" is a different value from none.
                if (args.IsBound((ulong)GetImcComputeMbPowerStatsArgs.ARGS_PARAM_TIME_COLLECTED))
                {
                    andFilter.AddChild(new EqFilter() { Class = "computeMbPowerStats", Property = "timeCollected", Value = args.TimeCollected.ToString() });
                }
                if (args.IsBound((ulong)GetImcComputeMbPowerStatsArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // Extra keys become property names through CmdletUtils.FirstCharLower; null or
                    // empty keys are skipped, and null values are matched as "".
                    foreach (var key in args.XtraProperty.Keys)
                    {
                        if (((string)key) != null && !(((string)key).Equals(String.Empty)))
                            andFilter.AddChild(new EqFilter() { Class = "computeMbPowerStats", Property = CmdletUtils.FirstCharLower((string) key), Value = args.XtraProperty[key] == null ? "" : args.XtraProperty[key].ToString() });
                    }
                }
                // Limits dn to children of the piped board. A board dn of "sys/rack-unit-1/board"
                // gives the pattern "^sys/rack-unit-1/board/", so only objects below that board
                // match.
                if (!String.IsNullOrEmpty(ecn))
                {
                    andFilter.AddChild(new WcardFilter() { Class = "computeMbPowerStats", Property = "dn", Value = "^" + Regex.Escape(ecn) + "/" });
                }
                if (args.IsBound((ulong)GetImcComputeMbPowerStatsArgs.ARGS_PARAM_FILTER))
                {
                    // The user Filter string is converted and fixed for computeMbPowerStats, then
                    // ANDed with this set's other conditions.
                    AbstractFilter filterTemp = CmdletUtils.ConvertToAbstractFilter(args.Filter, "computeMbPowerStats");
                    CmdletUtils.FixFilter(filterTemp, "computeMbPowerStats");
                    andFilter.AddChild(filterTemp);
                }
                // An AND is added to the OR only when it has at least two children; a single
                // condition is added directly, and an empty set adds nothing.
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
            // Remains null when no set produced any condition.
            FilterFilter filter = null;
            // Several ORed sets are wrapped once in a FilterFilter, after
            // HandleFilterMaxComponentLimit; exactly one is placed inside it unchanged.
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
            // Hierarchy is read from the first argument set only, and only whether it was bound
            // decides "true" or "false".
            args = cmdletArgs[0] as GetImcComputeMbPowerStatsArgs;
            ConfigResolveClass configResolveClass = MethodFactory.ConfigResolveClass(
                                                              hUcs,
                                                              "computeMbPowerStats",
                                                              filter,
                                                              args.IsBound(GetImcComputeMbPowerStatsArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false",
                                                              cb.DumpXml
                                                              );
            CmdletUtils.HandleConfigResolveClass<ComputeMbPowerStats>(task, hUcs, configResolveClass, cb);
        }

        /// <summary>
        /// Mandatory only in the ComputeBoard parameter set and accepts a board from the pipeline.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "ComputeBoard", ValueFromPipeline = true)]
        [MoPattern("computeBoard", "([^/]+)", "sys/rack-unit-$1/board")]
        public ComputeBoard ComputeBoard
        {
            get { return computeBoard; }
            set { computeBoard = value; }
        }

        /// <summary>
        /// Per-invocation snapshot. Each ARGS_PARAM bit is a distinct power of two, so
        /// BoundParameters can hold any combination of them.
        /// </summary>
        protected class GetImcComputeMbPowerStatsArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_COMPUTE_BOARD = "ComputeBoard";
            public const ulong ARGS_PARAM_COMPUTE_BOARD = 0x00000001;
            public const ulong ARGS_PARAM_CONSUMED_POWER = 0x00000002;
            public const ulong ARGS_PARAM_DN = 0x00000004;
            public const ulong ARGS_PARAM_INPUT_CURRENT = 0x00000008;
            public const ulong ARGS_PARAM_INPUT_VOLTAGE = 0x00000010;
            public const ulong ARGS_PARAM_TIME_COLLECTED = 0x00000020;
            public const ulong ARGS_PARAM_HIERARCHY = 0x00000040;
            public const ulong ARGS_PARAM_FILTER = 0x00000080;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x00000100;

            public ComputeBoard ComputeBoard { get; set; }
            public string ConsumedPower { get; set; }
            public string Dn { get; set; }
            public string InputCurrent { get; set; }
            public string InputVoltage { get; set; }
            public string TimeCollected { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }

        [Parameter]
        public string ConsumedPower
        {
            get { return consumedPower; }
            set { consumedPower = value; }
        }

        /// <summary>
        /// ValidateLength(0, 255) allows an empty Dn, which still produces a dn equality condition
        /// with value "".
        /// </summary>
        [Parameter]
        [ValidateLength(0, 255)]
        [DnAttribute]
        public string Dn
        {
            get { return dn; }
            set { dn = value; }
        }

        [Parameter]
        public string InputCurrent
        {
            get { return inputCurrent; }
            set { inputCurrent = value; }
        }

        [Parameter]
        public string InputVoltage
        {
            get { return inputVoltage; }
            set { inputVoltage = value; }
        }

        /// <summary>
        /// Accepts four digits, dash, two digits, dash, two digits, "T", then hh:mm:ss, with an
        /// optional dot and exactly three fraction digits; other date formats fail binding.
        /// </summary>
        [Parameter]
        [ValidatePattern("^([0-9]){4}-([0-9]){2}-([0-9]){2}T([0-9]){2}:([0-9]){2}:([0-9]){2}((\\.([0-9]){3})){0,1}$")]
        [DateTimeAttribute]
        public string TimeCollected
        {
            get { return timeCollected; }
            set { timeCollected = value; }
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
        /// Flags and copies only bound parameters, so a field left at its default is never turned
        /// into a condition.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcComputeMbPowerStatsArgs parameters = new GetImcComputeMbPowerStatsArgs();
            parameters.ParameterSetName = ParameterSetName;
            if (IsBound("ComputeBoard"))
            {
                parameters.ComputeBoard = computeBoard;
                parameters.BoundParameters |= GetImcComputeMbPowerStatsArgs.ARGS_PARAM_COMPUTE_BOARD;
            }
            if (IsBound("ConsumedPower"))
            {
                parameters.ConsumedPower = consumedPower;
                parameters.BoundParameters |= GetImcComputeMbPowerStatsArgs.ARGS_PARAM_CONSUMED_POWER;
            }
            if (IsBound("Dn"))
            {
                parameters.Dn = dn;
                parameters.BoundParameters |= GetImcComputeMbPowerStatsArgs.ARGS_PARAM_DN;
            }
            if (IsBound("InputCurrent"))
            {
                parameters.InputCurrent = inputCurrent;
                parameters.BoundParameters |= GetImcComputeMbPowerStatsArgs.ARGS_PARAM_INPUT_CURRENT;
            }
            if (IsBound("InputVoltage"))
            {
                parameters.InputVoltage = inputVoltage;
                parameters.BoundParameters |= GetImcComputeMbPowerStatsArgs.ARGS_PARAM_INPUT_VOLTAGE;
            }
            if (IsBound("TimeCollected"))
            {
                parameters.TimeCollected = timeCollected;
                parameters.BoundParameters |= GetImcComputeMbPowerStatsArgs.ARGS_PARAM_TIME_COLLECTED;
            }
            if (IsBound("Hierarchy"))
            {
                parameters.Hierarchy = hierarchy;
                parameters.BoundParameters |= GetImcComputeMbPowerStatsArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                parameters.Filter = filter;
                parameters.BoundParameters |= GetImcComputeMbPowerStatsArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                parameters.XtraProperty = xtraProperty;
                parameters.BoundParameters |= GetImcComputeMbPowerStatsArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return parameters;
        }

        /// <summary>
        /// Returns the piped board's handle when the board and its handle are both non-null;
        /// otherwise it returns null.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            return computeBoard != null && computeBoard.GetHandle() != null ? new[] { computeBoard.GetHandle() } : (ImcHandle[]) null;
        }

        /// <summary>
        /// Forwards to the static task method with the inherited control block cb.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
