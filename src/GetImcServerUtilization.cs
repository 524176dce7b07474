/*
 * Builds and sends one query for serverUtilization objects from the parameters given to the
 * Get-ImcServerUtilization cmdlet. GetCmdletArgs copies each bound parameter into a
 * GetImcServerUtilizationArgs object and records it in the BoundParameters bit mask.
 * ProcessUcsRTask then builds an AND of conditions per argument set, ORs the sets, and issues a
 * single ConfigResolveClass request whose results go to CmdletUtils.HandleConfigResolveClass. A
 * ComputeRackUnit piped in supplies both the connection, through DeductImcHandle, and a dn prefix
 * that limits results to objects below that rack unit.
 */
using System;
using System.Management.Automation;
using System.Text.RegularExpressions;
using System.Collections;

namespace Calranex.Imc.Cmdlets
{
    ///
    /// <summary>
    /// Gets the serverUtilization instances
    /// </summary>
    ///
    [Cmdlet(VerbsCommon.Get, "ImcServerUtilization",
            DefaultParameterSetName = GetImcServerUtilization.GetImcServerUtilizationArgs.ARGS_PARAM_SET_ALL)]
    [OutputType(typeof(ServerUtilization), typeof(ManagedObject))]
    public class GetImcServerUtilization : UcsRConnCmdlet
    {
        /// <summary>
        /// Snapshot of the parameters bound in one invocation, read by the static ProcessUcsRTask
        /// instead of the cmdlet instance.
        /// </summary>
        protected class GetImcServerUtilizationArgs : UcsRCmdletArgs
        {
            /// <summary>
            /// All is the default set; RackUnit is mandatory only in the RackUnit set, used when
            /// rack units are piped in.
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_RACK_UNIT = "RackUnit";

            /// <summary>
            /// One distinct bit per parameter, so binding Dn (0x4) and Filter (0x80) gives 0x84. A
            /// new parameter would take 0x200 and needs matching code in GetCmdletArgs and
            /// ProcessUcsRTask.
            /// </summary>
            public const ulong ARGS_PARAM_RACK_UNIT = 0x1;
            public const ulong ARGS_PARAM_CPU_UTILIZATION = 0x2;
            public const ulong ARGS_PARAM_DN = 0x4;
            public const ulong ARGS_PARAM_IO_UTILIZATION = 0x8;
            public const ulong ARGS_PARAM_MEMORY_UTILIZATION = 0x10;
            public const ulong ARGS_PARAM_OVERALL_UTILIZATION = 0x20;
            /// <summary>
            /// Hierarchy and Filter are not equality conditions: Hierarchy sets the request mode,
            /// and Filter adds parsed text as its own AND child.
            /// </summary>
            public const ulong ARGS_PARAM_HIERARCHY = 0x40;
            public const ulong ARGS_PARAM_FILTER = 0x80;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x100;

            public ComputeRackUnit RackUnit
            {
                get;
                set;
            }
            public string CpuUtilization
            {
                get;
                set;
            }
            public string Dn
            {
                get;
                set;
            }
            public string IoUtilization
            {
                get;
                set;
            }
            public string MemoryUtilization
            {
                get;
                set;
            }
            public string OverallUtilization
            {
                get;
                set;
            }
            public SwitchParameter Hierarchy
            {
                get;
                set;
            }
            public string Filter
            {
                get;
                set;
            }
            public Hashtable XtraProperty
            {
                get;
                set;
            }
        };

        private const String VERB = "Get";
        private const String NOUN = "ImcServerUtilization";

        ///
        /// <summary>
        /// Gets the serverUtilization instances below the given ComputeRackUnit
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = GetImcServerUtilizationArgs.ARGS_PARAM_SET_RACK_UNIT)]
        [MoPattern("computeRackUnit", "([^/]+)", "sys/rack-unit-$1")]
        public ComputeRackUnit RackUnit
        {
            // A piped ComputeRackUnit whose Dn bounds the results and whose handle DeductImcHandle
            // returns.
            get
            {
                return rackUnit;
            }
            set
            {
                rackUnit = value;
            }
        }

        ///
        /// <summary>
        /// Gets serverUtilization.cpuUtilization
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string CpuUtilization
        {
            // The utilization values are plain strings of up to 510 characters, sent as written as
            // equality conditions; no numeric range is checked here.
            get
            {
                return cpuUtilization;
            }
            set
            {
                cpuUtilization = value;
            }
        }

        ///
        /// <summary>
        /// Gets serverUtilization.dn
        /// </summary>
        [Dn]
        [ValidateLength(0, 255)]
        [Parameter]
        public string Dn
        {
            // Exact dn condition of up to 255 characters, separate from the prefix match built
            // from RackUnit.
            get
            {
                return dn;
            }
            set
            {
                dn = value;
            }
        }

        ///
        /// <summary>
        /// Gets serverUtilization.ioUtilization
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string IoUtilization
        {
            // Same length limit and equality handling as CpuUtilization.
            get
            {
                return ioUtilization;
            }
            set
            {
                ioUtilization = value;
            }
        }

        ///
        /// <summary>
        /// Gets serverUtilization.memoryUtilization
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string MemoryUtilization
        {
            get
            {
                return memoryUtilization;
            }
            set
            {
                memoryUtilization = value;
            }
        }

        ///
        /// <summary>
        /// Gets serverUtilization.overallUtilization
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string OverallUtilization
        {
            get
            {
                return overallUtilization;
            }
            set
            {
                overallUtilization = value;
            }
        }

        ///
        ///<summary>
        /// Specifies that the GET call should work in hierarchy mode.
        ///</summary>
        [Parameter]
        public SwitchParameter Hierarchy

        {
            // Read only from the first argument set and sent as the text true or false.
            set
            {
                hierarchy = value;
            }
            get
            {
                return hierarchy;
            }
        }
        ///
        ///<summary>
        /// Specifies which properties are returned by the GET operation.
        ///</summary>
        [Parameter]
        public string Filter

        {
            // Filter text converted for class serverUtilization and added as one more AND
            // condition.
            set
            {
                filter = value;
            }
            get
            {
                return filter;
            }
        }
        ///
        ///<summary>
        /// Specifies which Xtra properties are returned by the GET operation.
        ///</summary>
        [Parameter]
        public Hashtable XtraProperty

        {
            // Extra property names and values, each becoming an equality condition; empty keys are
            // skipped.
            set
            {
                xtraProperty = value;
            }
            get
            {
                return xtraProperty;
            }
        }
        /// <summary>
        /// Copies only bound parameters and flags each one, so default values never become
        /// conditions later; ParameterSetName is kept with them.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcServerUtilizationArgs args = new GetImcServerUtilizationArgs();
            args.ParameterSetName = ParameterSetName;

            if (this.IsBound("RackUnit"))
            {
                args.RackUnit = this.RackUnit;
                args.BoundParameters |= GetImcServerUtilizationArgs.ARGS_PARAM_RACK_UNIT;
            }
            if (this.IsBound("CpuUtilization"))
            {
                args.CpuUtilization = this.CpuUtilization;
                args.BoundParameters |= GetImcServerUtilizationArgs.ARGS_PARAM_CPU_UTILIZATION;
            }
            if (this.IsBound("Dn"))
            {
                args.Dn = this.Dn;
                args.BoundParameters |= GetImcServerUtilizationArgs.ARGS_PARAM_DN;
            }
            if (this.IsBound("IoUtilization"))
            {
                args.IoUtilization = this.IoUtilization;
                args.BoundParameters |= GetImcServerUtilizationArgs.ARGS_PARAM_IO_UTILIZATION;
            }
            if (this.IsBound("MemoryUtilization"))
            {
                args.MemoryUtilization = this.MemoryUtilization;
                args.BoundParameters |= GetImcServerUtilizationArgs.ARGS_PARAM_MEMORY_UTILIZATION;
            }
            if (this.IsBound("OverallUtilization"))
            {
                args.OverallUtilization = this.OverallUtilization;
                args.BoundParameters |= GetImcServerUtilizationArgs.ARGS_PARAM_OVERALL_UTILIZATION;
            }
            if (this.IsBound("Hierarchy"))
            {
                args.Hierarchy = this.Hierarchy;
                args.BoundParameters |= GetImcServerUtilizationArgs.ARGS_PARAM_HIERARCHY;
            }
            if (this.IsBound("Filter"))
            {
                args.Filter = this.Filter;
                args.BoundParameters |= GetImcServerUtilizationArgs.ARGS_PARAM_FILTER;
            }
            if (this.IsBound("XtraProperty"))
            {
                args.XtraProperty = this.XtraProperty;
                args.BoundParameters |= GetImcServerUtilizationArgs.ARGS_PARAM_XTRA_PROPERTY;
            }

            return args;
        }
        /// <summary>
        /// Routes the request to the piped rack unit's connection. Returns null when there is no
        /// rack unit or it has no handle.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if (rackUnit != null && rackUnit.GetHandle() != null)
            {
                return new ImcHandle[]{rackUnit.GetHandle()};
            }
            return null;
        }
        /// <summary>
        /// Returns CombineArgs for any handle and argument set, without inspecting either.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }
        /// <summary>
        /// Hands the control block cb to the static ProcessUcsRTask, which reads cb.DumpXml and
        /// passes cb on with the results.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
        /// <summary>
        /// Turns all argument sets into one filter tree and one request; two piped rack units give
        /// OR(AND(prefix A, ...), AND(prefix B, ...)). At least one argument set is required, since
        /// the first supplies the Hierarchy flag.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task,
                    ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            OrFilter orFilter = new OrFilter();

            foreach (UcsRCmdletArgs inArgs in cmdletArgs)
            {
                GetImcServerUtilizationArgs args = inArgs as GetImcServerUtilizationArgs;
                AbstractFilter inFilter = null;
                string target = null;
                if (args.IsBound(GetImcServerUtilizationArgs.ARGS_PARAM_RACK_UNIT))
                {
                    // Kept apart and added after the equality conditions as a dn prefix.
                    target = args.RackUnit.Dn;
                }
                AndFilter andFilter = new AndFilter();
                if (args.IsBound(GetImcServerUtilizationArgs.ARGS_PARAM_CPU_UTILIZATION))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "serverUtilization",
                        Property = "cpuUtilization",
                        Value = args.CpuUtilization.ToString()
                    });
                }
                if (args.IsBound(GetImcServerUtilizationArgs.ARGS_PARAM_DN))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "serverUtilization",
                        Property = "dn",
                        Value = args.Dn.ToString()
                    });
                }
                if (args.IsBound(GetImcServerUtilizationArgs.ARGS_PARAM_IO_UTILIZATION))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "serverUtilization",
                        Property = "ioUtilization",
                        Value = args.IoUtilization.ToString()
                    });
                }
                if (args.IsBound(GetImcServerUtilizationArgs.ARGS_PARAM_MEMORY_UTILIZATION))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "serverUtilization",
                        Property = "memoryUtilization",
                        Value = args.MemoryUtilization.ToString()
                    });
                }
                if (args.IsBound(GetImcServerUtilizationArgs.ARGS_PARAM_OVERALL_UTILIZATION))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "serverUtilization",
                        Property = "overallUtilization",
                        Value = args.OverallUtilization.ToString()
                    });
                }
                // The foreach casts every key to String. Each non-empty key goes through
                // CmdletUtils.FirstCharLower to name the property, and a null value is sent as an
                // empty string.
                if (args.IsBound(GetImcServerUtilizationArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    foreach (String key in args.XtraProperty.Keys)
                    {
                        if (!String.IsNullOrEmpty(key))
                        {
                            andFilter.AddChild(new EqFilter
                            {
                                Class = "serverUtilization",
                                Property = CmdletUtils.FirstCharLower(key),
                                Value = args.XtraProperty[key] == null ? "" : args.XtraProperty[key].ToString()
                            });
                        }
                    }
                }
                // Prefix match on dn below the rack unit. For example, sys/rack-unit-2 passes
                // through Regex.Escape unchanged and gives ^sys/rack-unit-2/; the trailing slash
                // keeps out sys/rack-unit-20/..., which shares the text prefix.
                if (!String.IsNullOrEmpty(target))
                {
                    andFilter.AddChild(new WcardFilter
                    {
                        Class = "serverUtilization",
                        Property = "dn",
                        Value = "^" + Regex.Escape(target) + "/"
                    });
                }
                // The user filter is converted, adjusted by CmdletUtils.FixFilter and ANDed in, so
                // it narrows the other conditions.
                if (args.IsBound(GetImcServerUtilizationArgs.ARGS_PARAM_FILTER))
                {
                    inFilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "serverUtilization");
                    CmdletUtils.FixFilter(inFilter, "serverUtilization");
                    andFilter.AddChild(inFilter);
                }
                // Two or more conditions keep the AND node, passed through
                // CmdletUtils.HandleFilterMaxComponentLimit. One condition is added unwrapped, and
                // none adds nothing for this set.
                if (andFilter.GetChildCount() > 1)
                {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
                }
                else if (andFilter.GetChildCount() == 1)
                {
                    foreach (AbstractFilter f in andFilter.GetChild<AbstractFilter>())
                    {
                        orFilter.AddChild(f);
                    }
                }
            }
            {
                FilterFilter filter = null;

                // Several branches keep the OR node inside a FilterFilter, and one branch goes in
                // directly. With no branch, filter stays null when the request is built.
                if (orFilter.GetChildCount() > 1)
                {
                    filter = new FilterFilter();
                    filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
                }
                else if (orFilter.GetChildCount() == 1)
                {
                    filter = new FilterFilter();
                    foreach (AbstractFilter f in orFilter.GetChild<AbstractFilter>())
                    {
                        filter.AddChild(f);
                    }
                }
                // Only the first argument set decides hierarchy mode; bound gives the text true,
                // otherwise false.
                GetImcServerUtilizationArgs cArgs = cmdletArgs[0] as GetImcServerUtilizationArgs;
                ConfigResolveClass configResolveClass = MethodFactory.ConfigResolveClass(hUcs,
                    "serverUtilization", filter, cArgs.IsBound(GetImcServerUtilizationArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
                // Results are handled as ServerUtilization, the first type in the cmdlet's
                // OutputType.
                CmdletUtils.HandleConfigResolveClass<ServerUtilization>(task, hUcs, configResolveClass, cb);
            }
        }
        /// <summary>
        /// Backing fields for the public parameters; rackUnit is also read directly by
        /// DeductImcHandle.
        /// </summary>
        private ComputeRackUnit rackUnit;
        private string cpuUtilization;
        private string dn;
        private string ioUtilization;
        private string memoryUtilization;
        private string overallUtilization;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;
    }
}
