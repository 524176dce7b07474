/*
 * Two PowerShell cmdlets fetch objects of one class each, powerMonitor or processorEnvStats, from
 * an IMC connection and return them as typed PowerMonitor or ProcessorEnvStats objects.
 * GetCmdletArgs copies each bound parameter into an args object and records which ones were bound
 * in a bit mask. ProcessUcsR passes the collected args array to ProcessUcsRTask. That method turns
 * each args object into an AND of equality, dn-prefix and user filters, then ORs the per-input
 * results together. It sends one configResolveClass request and passes the response to
 * CmdletUtils.HandleConfigResolveClass.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

namespace Calranex.Imc.Cmdlets
{
    #region GetImcPowerMonitor
    /// <summary>
    /// With no piped rack unit the "All" set applies, and the query may return power monitors from
    /// anywhere in the object tree.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcPowerMonitor", DefaultParameterSetName = "All")]
    [OutputType(typeof(PowerMonitor), typeof(ManagedObject))]
    public class GetImcPowerMonitor : UcsRConnCmdlet
    {
        private const string VERB = VerbsCommon.Get;
        private const string NOUN = "ImcPowerMonitor";

        /// <summary>
        /// Holds one snapshot of bound parameters. BoundParameters has one bit per parameter, so
        /// IsBound answers "was this supplied" even when the value is null or the type's default.
        /// </summary>
        protected class GetImcPowerMonitorArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_RACK_UNIT = "RackUnit";
            /// <summary>
            /// Each flag is a distinct bit. For example, binding Average (1&lt;&lt;2 = 4) and Dn
            /// (1&lt;&lt;4 = 16) gives BoundParameters = 20.
            /// </summary>
            public const UInt64 ARGS_PARAM_RACK_UNIT = (1UL << 0);
            public const UInt64 ARGS_PARAM_DOMAIN = (1UL << 1);
            public const UInt64 ARGS_PARAM_AVERAGE = (1UL << 2);
            public const UInt64 ARGS_PARAM_CURRENT = (1UL << 3);
            public const UInt64 ARGS_PARAM_DN = (1UL << 4);
            public const UInt64 ARGS_PARAM_MAXIMUM = (1UL << 5);
            public const UInt64 ARGS_PARAM_MINIMUM = (1UL << 6);
            public const UInt64 ARGS_PARAM_HIERARCHY = (1UL << 7);
            public const UInt64 ARGS_PARAM_FILTER = (1UL << 8);
            public const UInt64 ARGS_PARAM_XTRA_PROPERTY = (1UL << 9);

            public ComputeRackUnit RackUnit { get; set; }
            public string Domain { get; set; }
            public string Average { get; set; }
            public string Current { get; set; }
            public string Dn { get; set; }
            public string Maximum { get; set; }
            public string Minimum { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }

        /// <summary>
        /// Returns CombineArgs for every input regardless of its contents, so inputs are merged
        /// rather than judged one at a time.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs,
            UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Builds a single query covering all inputs. Conditions within one input are ANDed and
        /// inputs are ORed, so two piped rack units give (dn under unit A) OR (dn under unit B).
        /// cmdletArgs must hold at least one element, because cmdletArgs[0] is read after the loop.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs,
            UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            OrFilter orFilter = new OrFilter();
            foreach (UcsRCmdletArgs e in cmdletArgs)
            {
                GetImcPowerMonitorArgs args = (GetImcPowerMonitorArgs)e;

                // parentDn stays null unless a rack unit was piped in, so the dn-prefix condition
                // is added only in the RackUnit parameter set.
                string parentDn = null;
                if (args.IsBound(GetImcPowerMonitorArgs.ARGS_PARAM_RACK_UNIT))
                {
                    parentDn = ((ManagedObject)args.RackUnit).Dn;
                }

                // A new AndFilter per input keeps one input's conditions from constraining
                // another's.
                AndFilter parentAndFilter = new AndFilter();

                if (args.IsBound(GetImcPowerMonitorArgs.ARGS_PARAM_AVERAGE))
                {
                    parentAndFilter.AddChild(new EqFilter { Class = "powerMonitor", Property = "average", Value = args.Average.ToString() });
                }

                if (args.IsBound(GetImcPowerMonitorArgs.ARGS_PARAM_CURRENT))
                {
                    parentAndFilter.AddChild(new EqFilter { Class = "powerMonitor", Property = "current", Value = args.Current.ToString() });
                }

                if (args.IsBound(GetImcPowerMonitorArgs.ARGS_PARAM_DN))
                {
                    parentAndFilter.AddChild(new EqFilter { Class = "powerMonitor", Property = "dn", Value = args.Dn.ToString() });
                }

                if (args.IsBound(GetImcPowerMonitorArgs.ARGS_PARAM_DOMAIN))
                {
                    parentAndFilter.AddChild(new EqFilter { Class = "powerMonitor", Property = "domain", Value = args.Domain.ToString() });
                }

                if (args.IsBound(GetImcPowerMonitorArgs.ARGS_PARAM_MAXIMUM))
                {
                    parentAndFilter.AddChild(new EqFilter { Class = "powerMonitor", Property = "maximum", Value = args.Maximum.ToString() });
                }

                if (args.IsBound(GetImcPowerMonitorArgs.ARGS_PARAM_MINIMUM))
                {
                    parentAndFilter.AddChild(new EqFilter { Class = "powerMonitor", Property = "minimum", Value = args.Minimum.ToString() });
                }

                // Empty or null keys are skipped, and a null value becomes an empty-string match.
                // Each key is passed through CmdletUtils.FirstCharLower before becoming the
                // property name.
                if (args.IsBound(GetImcPowerMonitorArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    foreach (string p in args.XtraProperty.Keys)
                    {
                        if (!string.IsNullOrEmpty(p))
                        {
                            parentAndFilter.AddChild(new EqFilter { Class = "powerMonitor", Property = CmdletUtils.FirstCharLower(p), Value = args.XtraProperty[p] == null ? "" : args.XtraProperty[p].ToString() });
                        }
                    }
                }

                // The trailing slash limits matches to objects below the rack unit, never the unit
                // itself. A dn of sys/rack-unit-1 yields the pattern ^sys/rack-unit-1/, and
                // Regex.Escape keeps regex metacharacters in the dn literal.
                if (!string.IsNullOrEmpty(parentDn))
                {
                    parentAndFilter.AddChild(new WcardFilter { Class = "powerMonitor", Property = "dn", Value = "^" + Regex.Escape(parentDn) + "/" });
                }

                // The -Filter text is converted for class powerMonitor, adjusted by FixFilter, and
                // then ANDed with the other conditions of this input.
                if (args.IsBound(GetImcPowerMonitorArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter filter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "powerMonitor");
                    CmdletUtils.FixFilter(filter, "powerMonitor");
                    parentAndFilter.AddChild(filter);
                }

                // Two or more conditions are wrapped in the AND via HandleFilterMaxComponentLimit.
                // A single condition is added to the OR on its own. An input with no conditions
                // adds nothing to the OR.
                if (parentAndFilter.GetChildCount() > 1)
                {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, parentAndFilter));
                }
                else if (parentAndFilter.GetChildCount() == 1)
                {
                    foreach (AbstractFilter filter in parentAndFilter.GetChild<AbstractFilter>())
                    {
                        orFilter.AddChild(filter);
                    }
                }
            }
            
            // The same pattern applies at the OR level. If no input produced any condition,
            // uberFilter stays null and the request is built without a filter.
            FilterFilter uberFilter = null;        
            if (orFilter.GetChildCount() > 1)
            {
                uberFilter = new FilterFilter();
                uberFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
            }
            else if (orFilter.GetChildCount() == 1)
            {
                uberFilter = new FilterFilter();
                foreach (AbstractFilter filter in orFilter.GetChild<AbstractFilter>())
                {
                    uberFilter.AddChild(filter);
                }
            }

            // Hierarchy is read only from the first args object, so a value bound on later piped
            // inputs has no effect on the single request.
            GetImcPowerMonitorArgs firstArgs = (GetImcPowerMonitorArgs)cmdletArgs[0];
            // Hierarchy becomes the string "true" or "false" for the request. cb.DumpXml is passed
            // along with it.
            ConfigResolveClass configResolveClass = MethodFactory.ConfigResolveClass(hUcs, "powerMonitor", uberFilter, firstArgs.IsBound(GetImcPowerMonitorArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
            // The response is handed to HandleConfigResolveClass with PowerMonitor as the result
            // type.
            CmdletUtils.HandleConfigResolveClass<PowerMonitor>(task, hUcs, configResolveClass, cb);
        }

        #region My Properties
        /// <summary>
        /// Mandatory only in the RackUnit set and accepted from the pipeline, so piping rack units
        /// selects that set.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = GetImcPowerMonitorArgs.ARGS_PARAM_SET_RACK_UNIT)]
        [MoPattern("computeRackUnit", "([^/]+)", "sys/rack-unit-$1")]
        public ComputeRackUnit RackUnit { get; set; }
        #endregion

        #region Meta Properties
        /// <summary>
        /// Position 1 lets Domain be given without its name. IgnoreCase = false makes validation
        /// case-sensitive, so "cpu" is rejected and "CPU" is accepted.
        /// </summary>
        [Parameter(Position = 1)]
        [ValidateSet("CPU", "Memory", "Platform", IgnoreCase = false)]
        public string Domain { get; set; }
        [Parameter]
        public string Average { get; set; }
        [Parameter]
        public string Current { get; set; }
        /// <summary>
        /// ValidateLength allows 0 to 255 characters, so an empty string passes validation.
        /// </summary>
        [Parameter]
        [ValidateLength(0, 255)]
        [Dn]
        public string Dn { get; set; }
        [Parameter]
        public string Maximum { get; set; }
        [Parameter]
        public string Minimum { get; set; }
        [Parameter]
        public SwitchParameter Hierarchy { get; set; }
        [Parameter]
        public string Filter { get; set; }
        [Parameter]
        public Hashtable XtraProperty { get; set; }
        #endregion

        /// <summary>
        /// Called with a handle and run once per invocation of the base processing. It snapshots
        /// the current property values, which may change with the next pipeline object.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcPowerMonitorArgs args =
                new GetImcPowerMonitorArgs();
            // ParameterSetName is copied so that later code sees which set was chosen for this
            // input.
            args.ParameterSetName = ParameterSetName;

            #region Binding UcsR Parameters
            // IsBound takes the parameter name as a string, so each string must match its property
            // name exactly or the parameter is silently dropped.
            if (IsBound("RackUnit"))
            {
                args.RackUnit = RackUnit;
                args.BoundParameters |= GetImcPowerMonitorArgs.ARGS_PARAM_RACK_UNIT;
            }
            if (IsBound("Domain"))
            {
                args.Domain = Domain;
                args.BoundParameters |= GetImcPowerMonitorArgs.ARGS_PARAM_DOMAIN;
            }
            if (IsBound("Average"))
            {
                args.Average = Average;
                args.BoundParameters |= GetImcPowerMonitorArgs.ARGS_PARAM_AVERAGE;
            }
            if (IsBound("Current"))
            {
                args.Current = Current;
                args.BoundParameters |= GetImcPowerMonitorArgs.ARGS_PARAM_CURRENT;
            }
            if (IsBound("Dn"))
            {
                args.Dn = Dn;
                args.BoundParameters |= GetImcPowerMonitorArgs.ARGS_PARAM_DN;
            }
            if (IsBound("Maximum"))
            {
                args.Maximum = Maximum;
                args.BoundParameters |= GetImcPowerMonitorArgs.ARGS_PARAM_MAXIMUM;
            }
            if (IsBound("Minimum"))
            {
                args.Minimum = Minimum;
                args.BoundParameters |= GetImcPowerMonitorArgs.ARGS_PARAM_MINIMUM;
            }
            if (IsBound("Hierarchy"))
            {
                args.Hierarchy = Hierarchy;
                args.BoundParameters |= GetImcPowerMonitorArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                args.Filter = Filter;
                args.BoundParameters |= GetImcPowerMonitorArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                args.XtraProperty = XtraProperty;
                args.BoundParameters |= GetImcPowerMonitorArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            #endregion

            return args;
        }
        /// <summary>
        /// Uses the handle carried by a piped rack unit when it has one. It returns null when no
        /// rack unit is bound or the unit carries no handle.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if (this.RackUnit != null && RackUnit.GetHandle() != null)
            {
                ImcHandle[] handle = { RackUnit.GetHandle() };
                return handle;
            }
            return null;
        }

        /// <summary>
        /// Forwards to the static worker together with the base class's cb control block.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs,
            params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
    #endregion

    #region GetImcProcessorEnvStats
    /// <summary>
    /// Same flow as GetImcPowerMonitor, applied to class processorEnvStats and scoped by an
    /// optional piped ProcessorUnit.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcProcessorEnvStats", DefaultParameterSetName = "All")]
    [OutputType(typeof(ProcessorEnvStats), typeof(ManagedObject))]
    public class GetImcProcessorEnvStats : UcsRConnCmdlet
    {
        private const string VERB = VerbsCommon.Get;
        private const string NOUN = "ImcProcessorEnvStats";

        /// <summary>
        /// Works like the power-monitor args. Id and Temperature are value types, so the bit mask,
        /// not the value, shows whether they were supplied, and an Id of 0 can be a real filter.
        /// </summary>
        protected class GetImcProcessorEnvStatsArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_PROCESSOR_UNIT = "ProcessorUnit";
            /// <summary>
            /// The flags run from 1&lt;&lt;0 to 1&lt;&lt;8, nine bits. Binding Id (8) and
            /// Temperature (16) gives BoundParameters = 24.
            /// </summary>
            public const UInt64 ARGS_PARAM_PROCESSOR_UNIT = (1UL << 0);
            public const UInt64 ARGS_PARAM_DESCRIPTION = (1UL << 1);
            public const UInt64 ARGS_PARAM_DN = (1UL << 2);
            public const UInt64 ARGS_PARAM_ID = (1UL << 3);
            public const UInt64 ARGS_PARAM_TEMPERATURE = (1UL << 4);
            public const UInt64 ARGS_PARAM_TIME_COLLECTED = (1UL << 5);
            public const UInt64 ARGS_PARAM_HIERARCHY = (1UL << 6);
            public const UInt64 ARGS_PARAM_FILTER = (1UL << 7);
            public const UInt64 ARGS_PARAM_XTRA_PROPERTY = (1UL << 8);

            public ProcessorUnit ProcessorUnit { get; set; }
            public string Description { get; set; }
            public string Dn { get; set; }
            public uint Id { get; set; }
            public float Temperature { get; set; }
            public string TimeCollected { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }

        /// <summary>
        /// Returns CombineArgs unconditionally, as in the power-monitor cmdlet.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs,
            UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Same AND-per-input, OR-across-inputs construction as the power-monitor version. It
        /// matches on class processorEnvStats and its properties, and also needs a non-empty
        /// cmdletArgs.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs,
            UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            OrFilter orFilter = new OrFilter();
            foreach (UcsRCmdletArgs e in cmdletArgs)
            {
                GetImcProcessorEnvStatsArgs args = (GetImcProcessorEnvStatsArgs)e;

                string parentDn = null;
                if (args.IsBound(GetImcProcessorEnvStatsArgs.ARGS_PARAM_PROCESSOR_UNIT))
                {
                    // The processor unit's dn scopes results to stats objects below that CPU.
                    parentDn = ((ManagedObject)args.ProcessorUnit).Dn;
                }

                AndFilter parentAndFilter = new AndFilter();

                if (args.IsBound(GetImcProcessorEnvStatsArgs.ARGS_PARAM_DESCRIPTION))
                {
                    parentAndFilter.AddChild(new EqFilter { Class = "processorEnvStats", Property = "description", Value = args.Description.ToString() });
                }

                if (args.IsBound(GetImcProcessorEnvStatsArgs.ARGS_PARAM_DN))
                {
                    parentAndFilter.AddChild(new EqFilter { Class = "processorEnvStats", Property = "dn", Value = args.Dn.ToString() });
                }

                if (args.IsBound(GetImcProcessorEnvStatsArgs.ARGS_PARAM_ID))
                {
                    // A uint converts without a culture issue, so an Id of 3 becomes "3".
                    parentAndFilter.AddChild(new EqFilter { Class = "processorEnvStats", Property = "id", Value = args.Id.ToString() });
                }

                if (args.IsBound(GetImcProcessorEnvStatsArgs.ARGS_PARAM_TEMPERATURE))
                {
                    // float.ToString() follows the current culture, so 45.5 may be sent as "45.5"
                    // or "45,5" depending on the session's culture.
                    parentAndFilter.AddChild(new EqFilter { Class = "processorEnvStats", Property = "temperature", Value = args.Temperature.ToString() });
                }

                if (args.IsBound(GetImcProcessorEnvStatsArgs.ARGS_PARAM_TIME_COLLECTED))
                {
                    parentAndFilter.AddChild(new EqFilter { Class = "processorEnvStats", Property = "timeCollected", Value = args.TimeCollected.ToString() });
                }

                if (args.IsBound(GetImcProcessorEnvStatsArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    foreach (string p in args.XtraProperty.Keys)
                    {
                        if (!string.IsNullOrEmpty(p))
                        {
                            // Extra properties follow the same rules as in the power-monitor
                            // cmdlet: empty keys are skipped and null values match "".
                            parentAndFilter.AddChild(new EqFilter { Class = "processorEnvStats", Property = CmdletUtils.FirstCharLower(p), Value = args.XtraProperty[p] == null ? "" : args.XtraProperty[p].ToString() });
                        }
                    }
                }

                if (!string.IsNullOrEmpty(parentDn))
                {
                    // With a processor dn such as sys/rack-unit-1/board/cpu-2, only dns beginning
                    // with sys/rack-unit-1/board/cpu-2/ match.
                    parentAndFilter.AddChild(new WcardFilter { Class = "processorEnvStats", Property = "dn", Value = "^" + Regex.Escape(parentDn) + "/" });
                }

                // The user filter text is converted against class processorEnvStats, so property
                // names in it refer to that class.
                if (args.IsBound(GetImcProcessorEnvStatsArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter filter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "processorEnvStats");
                    CmdletUtils.FixFilter(filter, "processorEnvStats");
                    parentAndFilter.AddChild(filter);
                }

                // Avoids a one-child AND. Multi-condition inputs pass through
                // HandleFilterMaxComponentLimit before joining the OR.
                if (parentAndFilter.GetChildCount() > 1)
                {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, parentAndFilter));
                }
                else if (parentAndFilter.GetChildCount() == 1)
                {
                    foreach (AbstractFilter filter in parentAndFilter.GetChild<AbstractFilter>())
                    {
                        orFilter.AddChild(filter);
                    }
                }
            }
            
            // uberFilter is left null when no input contributed a condition.
            FilterFilter uberFilter = null;        
            if (orFilter.GetChildCount() > 1)
            {
                uberFilter = new FilterFilter();
                uberFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
            }
            else if (orFilter.GetChildCount() == 1)
            {
                uberFilter = new FilterFilter();
                foreach (AbstractFilter filter in orFilter.GetChild<AbstractFilter>())
                {
                    uberFilter.AddChild(filter);
                }
            }

            // As above, only the first input's Hierarchy switch decides the request flag.
            GetImcProcessorEnvStatsArgs firstArgs = (GetImcProcessorEnvStatsArgs)cmdletArgs[0];
            ConfigResolveClass configResolveClass = MethodFactory.ConfigResolveClass(hUcs, "processorEnvStats", uberFilter, firstArgs.IsBound(GetImcProcessorEnvStatsArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
            CmdletUtils.HandleConfigResolveClass<ProcessorEnvStats>(task, hUcs, configResolveClass, cb);
        }

        #region My Properties
        /// <summary>
        /// The MoPattern takes two captures, as shown by the template
        /// sys/rack-unit-$1/board/cpu-$2. Captures 1 and 2 would give sys/rack-unit-1/board/cpu-2.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = GetImcProcessorEnvStatsArgs.ARGS_PARAM_SET_PROCESSOR_UNIT)]
        [MoPattern("processorUnit", "([^/]+)/([^/]+)", "sys/rack-unit-$1/board/cpu-$2")]
        public ProcessorUnit ProcessorUnit { get; set; }
        #endregion

        #region Meta Properties
        [Parameter]
        public string Description { get; set; }
        [Parameter]
        [ValidateLength(0, 255)]
        [Dn]
        public string Dn { get; set; }
        /// <summary>
        /// The value is a uint, so negative ids are rejected at binding.
        /// </summary>
        [Parameter]
        public uint Id { get; set; }
        [Parameter]
        public float Temperature { get; set; }
        /// <summary>
        /// Accepts four digits, a dash, two digits, a dash, two digits, "T", then hh:mm:ss, with an
        /// optional dot and exactly three fraction digits. Timezone suffixes are rejected.
        /// </summary>
        [Parameter]
        [ValidatePattern(@"^([0-9]){4}-([0-9]){2}-([0-9]){2}T([0-9]){2}:([0-9]){2}:([0-9]){2}((\.([0-9]){3}))?$")]
        [DateTime]
        public string TimeCollected { get; set; }
        [Parameter]
        public SwitchParameter Hierarchy { get; set; }
        [Parameter]
        public string Filter { get; set; }
        [Parameter]
        public Hashtable XtraProperty { get; set; }
        #endregion

        /// <summary>
        /// Mirrors the power-monitor version. Each bound property is copied and its bit set, and
        /// the property names in the IsBound strings must match exactly.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcProcessorEnvStatsArgs args =
                new GetImcProcessorEnvStatsArgs();
            args.ParameterSetName = ParameterSetName;

            #region Binding UcsR Parameters
            // The piped ProcessorUnit is recorded only when bound, which makes ProcessUcsRTask add
            // the dn-prefix condition.
            if (IsBound("ProcessorUnit"))
            {
                args.ProcessorUnit = ProcessorUnit;
                args.BoundParameters |= GetImcProcessorEnvStatsArgs.ARGS_PARAM_PROCESSOR_UNIT;
            }
            if (IsBound("Description"))
            {
                args.Description = Description;
                args.BoundParameters |= GetImcProcessorEnvStatsArgs.ARGS_PARAM_DESCRIPTION;
            }
            if (IsBound("Dn"))
            {
                args.Dn = Dn;
                args.BoundParameters |= GetImcProcessorEnvStatsArgs.ARGS_PARAM_DN;
            }
            if (IsBound("Id"))
            {
                args.Id = Id;
                args.BoundParameters |= GetImcProcessorEnvStatsArgs.ARGS_PARAM_ID;
            }
            if (IsBound("Temperature"))
            {
                args.Temperature = Temperature;
                args.BoundParameters |= GetImcProcessorEnvStatsArgs.ARGS_PARAM_TEMPERATURE;
            }
            if (IsBound("TimeCollected"))
            {
                args.TimeCollected = TimeCollected;
                args.BoundParameters |= GetImcProcessorEnvStatsArgs.ARGS_PARAM_TIME_COLLECTED;
            }
            if (IsBound("Hierarchy"))
            {
                args.Hierarchy = Hierarchy;
                args.BoundParameters |= GetImcProcessorEnvStatsArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                args.Filter = Filter;
                args.BoundParameters |= GetImcProcessorEnvStatsArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                args.XtraProperty = XtraProperty;
                args.BoundParameters |= GetImcProcessorEnvStatsArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            #endregion

            return args;
        }
        /// <summary>
        /// Prefers the handle carried by the piped ProcessorUnit and returns null when there is
        /// none.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if (this.ProcessorUnit != null && ProcessorUnit.GetHandle() != null)
            {
                ImcHandle[] handle = { ProcessorUnit.GetHandle() };
                return handle;
            }
            return null;
        }

        /// <summary>
        /// Hands the combined args and cb to the static worker, which issues a single request for
        /// all of them.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs,
            params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
    #endregion
    
}
