/*
 * Builds and sends one query for processorUnit objects from the parameters given to the
 * Get-ImcProcessorUnit cmdlet. The property setters only store values. GetCmdletArgs then copies
 * each parameter the user actually bound into a GetImcProcessorUnitArgs object and marks it in
 * that object's BoundParameters bit mask. ProcessUcsR hands the collected argument sets to the
 * static ProcessUcsRTask, which turns each set into an AND of property conditions, ORs the sets
 * together, and issues a single ConfigResolveClass request for class processorUnit. A ComputeBoard
 * piped in supplies the connection through DeductImcHandle and limits results to objects under
 * that board's dn.
 */
using System;
using System.Management.Automation;
using System.Text.RegularExpressions;
using System.Collections;

namespace Calranex.Imc.Cmdlets
{
    ///
    /// <summary>
    /// Gets the processorUnit instances
    /// </summary>
    ///
    [Cmdlet(VerbsCommon.Get, "ImcProcessorUnit",
            DefaultParameterSetName = GetImcProcessorUnit.GetImcProcessorUnitArgs.ARGS_PARAM_SET_ALL)]
    [OutputType(typeof(ProcessorUnit), typeof(ManagedObject))]
    public class GetImcProcessorUnit : UcsRConnCmdlet
    {
        /// <summary>
        /// Snapshot of the parameters bound in one invocation. ProcessUcsRTask is static and sees
        /// only these objects, never the cmdlet instance, so every value it needs must be copied
        /// here by GetCmdletArgs.
        /// </summary>
        protected class GetImcProcessorUnitArgs : UcsRCmdletArgs
        {
            /// <summary>
            /// All is the default set, so without a piped board the query can cover every
            /// processorUnit. ComputeBoard is mandatory only in the ComputeBoard set.
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_COMPUTE_BOARD = "ComputeBoard";

            /// <summary>
            /// Each flag is a distinct power of two, so flags combine with | without overlap;
            /// binding Arch (0x4) and Cores (0x8) gives 0xC. A new parameter needs the next free
            /// bit, 0x20000, plus matching code in GetCmdletArgs and ProcessUcsRTask.
            /// </summary>
            public const ulong ARGS_PARAM_COMPUTE_BOARD = 0x1;
            public const ulong ARGS_PARAM_ID = 0x2;
            public const ulong ARGS_PARAM_ARCH = 0x4;
            public const ulong ARGS_PARAM_CORES = 0x8;
            public const ulong ARGS_PARAM_CORES_ENABLED = 0x10;
            public const ulong ARGS_PARAM_DN = 0x20;
            public const ulong ARGS_PARAM_MODEL = 0x40;
            public const ulong ARGS_PARAM_OPER_STATE = 0x80;
            public const ulong ARGS_PARAM_PRESENCE = 0x100;
            public const ulong ARGS_PARAM_SOCKET_DESIGNATION = 0x200;
            public const ulong ARGS_PARAM_SPEED = 0x400;
            public const ulong ARGS_PARAM_STEPPING = 0x800;
            public const ulong ARGS_PARAM_THREADS = 0x1000;
            public const ulong ARGS_PARAM_VENDOR = 0x2000;
            /// <summary>
            /// Hierarchy is never turned into a filter condition; only the first argument set's
            /// flag is read, when the request is built.
            /// </summary>
            public const ulong ARGS_PARAM_HIERARCHY = 0x4000;
            /// <summary>
            /// Filter holds raw filter text that becomes one more AND condition.
            /// </summary>
            public const ulong ARGS_PARAM_FILTER = 0x8000;
            /// <summary>
            /// XtraProperty maps extra property names to values, each turned into its own equality
            /// condition.
            /// </summary>
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x10000;

            public ComputeBoard ComputeBoard
            {
                get;
                set;
            }
            /// <summary>
            /// Id is a value type, so an unbound Id reads as 0; the ARGS_PARAM_ID bit, not this
            /// value, decides whether an id condition is added.
            /// </summary>
            public UInt32 Id
            {
                get;
                set;
            }
            public string Arch
            {
                get;
                set;
            }
            public string Cores
            {
                get;
                set;
            }
            public string CoresEnabled
            {
                get;
                set;
            }
            public string Dn
            {
                get;
                set;
            }
            public string Model
            {
                get;
                set;
            }
            public string OperState
            {
                get;
                set;
            }
            public string Presence
            {
                get;
                set;
            }
            public string SocketDesignation
            {
                get;
                set;
            }
            public string Speed
            {
                get;
                set;
            }
            public string Stepping
            {
                get;
                set;
            }
            public string Threads
            {
                get;
                set;
            }
            public string Vendor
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
        private const String NOUN = "ImcProcessorUnit";

        ///
        /// <summary>
        /// Gets the processorUnit instances below the given ComputeBoard
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = GetImcProcessorUnitArgs.ARGS_PARAM_SET_COMPUTE_BOARD)]
        [MoPattern("computeBoard", "([^/]+)", "sys/rack-unit-$1/board")]
        public ComputeBoard ComputeBoard
        {
            // ValueFromPipeline lets ComputeBoard objects be piped in; the board's Dn later
            // becomes the dn prefix that limits results, and its handle picks the connection in
            // DeductImcHandle.
            get
            {
                return computeBoard;
            }
            set
            {
                computeBoard = value;
            }
        }

        ///
        /// <summary>
        /// Gets processorUnit.id
        /// </summary>
        [Parameter(Position = 1)]
        public UInt32 Id
        {
            // Position = 1 lets Id be given positionally, without writing -Id.
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        ///
        /// <summary>
        /// Gets processorUnit.arch
        /// </summary>
        [Parameter]
        [ValidateSet("Dual-Core_Opteron", "Intel_P4_C", "Opteron", "Pentium_4", "Turion_64", "Xeon", "Xeon_MP", "any", IgnoreCase = false)]
        public string Arch
        {
            // With IgnoreCase = false, PowerShell rejects any value that does not exactly match a
            // listed string, so 'xeon' fails where 'Xeon' passes. The accepted text is sent
            // unchanged as the arch condition.
            get
            {
                return arch;
            }
            set
            {
                arch = value;
            }
        }

        ///
        /// <summary>
        /// Gets processorUnit.cores
        /// </summary>
        [Parameter]
        [UcsValidate(new string[]{"0-65535"}, new string[]{"unspecified"}, new string[]{})]
        public string Cores
        {
            // Kept as a string because the validation attribute accepts both a number in 0-65535
            // and the word unspecified. The text is sent as written, so '4' and '04' make
            // different conditions.
            get
            {
                return cores;
            }
            set
            {
                cores = value;
            }
        }

        ///
        /// <summary>
        /// Gets processorUnit.coresEnabled
        /// </summary>
        [Parameter]
        [UcsValidate(new string[]{"0-65535"}, new string[]{"unspecified"}, new string[]{})]
        public string CoresEnabled
        {
            // Same range and string handling as Cores; a value of 8 is sent as the text '8'.
            get
            {
                return coresEnabled;
            }
            set
            {
                coresEnabled = value;
            }
        }

        ///
        /// <summary>
        /// Gets processorUnit.dn
        /// </summary>
        [Dn]
        [ValidateLength(0, 255)]
        [Parameter]
        public string Dn
        {
            // ValidateLength caps the text at 255 characters. This value becomes an exact dn
            // equality condition, unlike the prefix match built from a piped ComputeBoard.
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
        /// Gets processorUnit.model
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string Model
        {
            // Free text up to 510 characters, added as an EqFilter rather than a WcardFilter
            // condition.
            get
            {
                return model;
            }
            set
            {
                model = value;
            }
        }

        ///
        /// <summary>
        /// Gets processorUnit.operState
        /// </summary>
        [Parameter]
        [ValidateSet("accessibility-problem", "auto-upgrade", "bios-post-timeout", "chassis-limit-exceeded", "config", "decomissioning", "degraded", "disabled", "discovery", "discovery-failed", "equipment-problem", "fabric-conn-problem", "fabric-unsupported-conn", "identify", "identity-unestablishable", "inoperable", "malformed-fru", "not-supported", "operable", "peer-comm-problem", "performance-problem", "post-failure", "power-problem", "powered-off", "removed", "thermal-problem", "unknown", "upgrade-problem", "voltage-problem", IgnoreCase = false)]
        public string OperState
        {
            // Case-sensitive set like Arch. Only one state can be given per invocation, so
            // matching several states takes several argument sets, which ProcessUcsRTask ORs
            // together.
            get
            {
                return operState;
            }
            set
            {
                operState = value;
            }
        }

        ///
        /// <summary>
        /// Gets processorUnit.presence
        /// </summary>
        [Parameter]
        [ValidateSet("empty", "equipped", "equipped-identity-unestablishable", "equipped-not-primary", "equipped-with-malformed-fru", "inaccessible", "mismatch", "mismatch-identity-unestablishable", "missing", "not-supported", "unauthorized", "unknown", IgnoreCase = false)]
        public string Presence
        {
            // Same exact-match validation as OperState, using the presence values listed in the
            // attribute.
            get
            {
                return presence;
            }
            set
            {
                presence = value;
            }
        }

        ///
        /// <summary>
        /// Gets processorUnit.socketDesignation
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string SocketDesignation
        {
            // Up to 510 characters, sent as an equality condition on socketDesignation.
            get
            {
                return socketDesignation;
            }
            set
            {
                socketDesignation = value;
            }
        }

        ///
        /// <summary>
        /// Gets processorUnit.speed
        /// </summary>
        [Parameter]
        [UcsValidate(new string[]{"0-4294967295"}, new string[]{"unspecified"}, new string[]{})]
        public string Speed
        {
            // The range 0-4294967295 spans the full UInt32 range, but the value stays a string so
            // unspecified is also accepted.
            get
            {
                return speed;
            }
            set
            {
                speed = value;
            }
        }

        ///
        /// <summary>
        /// Gets processorUnit.stepping
        /// </summary>
        [Parameter]
        [UcsValidate(new string[]{"0-4294967295"}, new string[]{"unspecified"}, new string[]{})]
        public string Stepping
        {
            // Same 0-4294967295 range and string form as Speed.
            get
            {
                return stepping;
            }
            set
            {
                stepping = value;
            }
        }

        ///
        /// <summary>
        /// Gets processorUnit.threads
        /// </summary>
        [Parameter]
        [UcsValidate(new string[]{"0-65535"}, new string[]{"unspecified"}, new string[]{})]
        public string Threads
        {
            // Same 0-65535 range and string form as Cores.
            get
            {
                return threads;
            }
            set
            {
                threads = value;
            }
        }

        ///
        /// <summary>
        /// Gets processorUnit.vendor
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string Vendor
        {
            // Up to 510 characters, sent as an equality condition on vendor.
            get
            {
                return vendor;
            }
            set
            {
                vendor = value;
            }
        }

        ///
        ///<summary>
        /// Specifies that the GET call should work in hierarchy mode.
        ///</summary>
        [Parameter]
        public SwitchParameter Hierarchy

        {
            // ProcessUcsRTask reads this switch only through the bound flag of the first argument
            // set and sends it as the text true or false.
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
            // Parsed by CmdletUtils.ConvertToAbstractFilter for class processorUnit and added
            // alongside the other conditions, so it narrows them rather than replacing them.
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
            // Keys name further processorUnit properties and must be strings. Empty keys are
            // skipped, and a null value becomes an empty-string condition.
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
        /// Copies only the parameters the user bound into a fresh args object and sets each one's
        /// flag. Unbound parameters stay at their defaults and unflagged, so a default such as Id 0
        /// never turns into a condition. ParameterSetName is copied with them.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcProcessorUnitArgs args = new GetImcProcessorUnitArgs();
            args.ParameterSetName = ParameterSetName;

            // IsBound is given the parameter name as text, so it must match the property name
            // exactly or the value is never copied.
            if (this.IsBound("ComputeBoard"))
            {
                args.ComputeBoard = this.ComputeBoard;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_COMPUTE_BOARD;
            }
            if (this.IsBound("Id"))
            {
                args.Id = this.Id;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_ID;
            }
            if (this.IsBound("Arch"))
            {
                args.Arch = this.Arch;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_ARCH;
            }
            if (this.IsBound("Cores"))
            {
                args.Cores = this.Cores;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_CORES;
            }
            if (this.IsBound("CoresEnabled"))
            {
                args.CoresEnabled = this.CoresEnabled;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_CORES_ENABLED;
            }
            if (this.IsBound("Dn"))
            {
                args.Dn = this.Dn;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_DN;
            }
            if (this.IsBound("Model"))
            {
                args.Model = this.Model;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_MODEL;
            }
            if (this.IsBound("OperState"))
            {
                args.OperState = this.OperState;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_OPER_STATE;
            }
            if (this.IsBound("Presence"))
            {
                args.Presence = this.Presence;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_PRESENCE;
            }
            if (this.IsBound("SocketDesignation"))
            {
                args.SocketDesignation = this.SocketDesignation;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_SOCKET_DESIGNATION;
            }
            if (this.IsBound("Speed"))
            {
                args.Speed = this.Speed;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_SPEED;
            }
            if (this.IsBound("Stepping"))
            {
                args.Stepping = this.Stepping;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_STEPPING;
            }
            if (this.IsBound("Threads"))
            {
                args.Threads = this.Threads;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_THREADS;
            }
            if (this.IsBound("Vendor"))
            {
                args.Vendor = this.Vendor;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_VENDOR;
            }
            if (this.IsBound("Hierarchy"))
            {
                args.Hierarchy = this.Hierarchy;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_HIERARCHY;
            }
            if (this.IsBound("Filter"))
            {
                args.Filter = this.Filter;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_FILTER;
            }
            if (this.IsBound("XtraProperty"))
            {
                args.XtraProperty = this.XtraProperty;
                args.BoundParameters |= GetImcProcessorUnitArgs.ARGS_PARAM_XTRA_PROPERTY;
            }

            return args;
        }
        /// <summary>
        /// Returns the handle of the piped ComputeBoard so the query goes to the connection the
        /// board came from. Returns null when there is no board or the board has no handle.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if (computeBoard != null && computeBoard.GetHandle() != null)
            {
                return new ImcHandle[]{computeBoard.GetHandle()};
            }
            return null;
        }
        /// <summary>
        /// Returns CombineArgs for every handle and argument set, without inspecting either.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }
        /// <summary>
        /// Hands the instance's cb control block to the static ProcessUcsRTask, which uses it for
        /// cb.DumpXml and for result handling.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
        /// <summary>
        /// Builds one filter tree for all argument sets and sends a single request. Each set yields
        /// an AND of its conditions and the sets are ORed; two piped boards give OR(AND(prefix of
        /// board A, ...), AND(prefix of board B, ...)). cmdletArgs must hold at least one element,
        /// because the first one supplies the Hierarchy flag.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task,
                    ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            OrFilter orFilter = new OrFilter();

            foreach (UcsRCmdletArgs inArgs in cmdletArgs)
            {
                // Each element is expected to be this cmdlet's args type, as built by
                // GetCmdletArgs.
                GetImcProcessorUnitArgs args = inArgs as GetImcProcessorUnitArgs;
                AbstractFilter inFilter = null;
                string target = null;
                // The board's Dn is kept aside and added after the equality conditions as a prefix
                // match.
                if (args.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_COMPUTE_BOARD))
                {
                    target = args.ComputeBoard.Dn;
                }
                // All conditions from this one argument set collect in this AND node.
                AndFilter andFilter = new AndFilter();
                if (args.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_ARCH))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "processorUnit",
                        Property = "arch",
                        Value = args.Arch.ToString()
                    });
                }
                if (args.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_CORES))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "processorUnit",
                        Property = "cores",
                        Value = args.Cores.ToString()
                    });
                }
                if (args.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_CORES_ENABLED))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "processorUnit",
                        Property = "coresEnabled",
                        Value = args.CoresEnabled.ToString()
                    });
                }
                if (args.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_DN))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "processorUnit",
                        Property = "dn",
                        Value = args.Dn.ToString()
                    });
                }
                // Id is converted from UInt32 with ToString, so 2 becomes '2'.
                if (args.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_ID))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "processorUnit",
                        Property = "id",
                        Value = args.Id.ToString()
                    });
                }
                if (args.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_MODEL))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "processorUnit",
                        Property = "model",
                        Value = args.Model.ToString()
                    });
                }
                if (args.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_OPER_STATE))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "processorUnit",
                        Property = "operState",
                        Value = args.OperState.ToString()
                    });
                }
                if (args.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_PRESENCE))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "processorUnit",
                        Property = "presence",
                        Value = args.Presence.ToString()
                    });
                }
                if (args.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_SOCKET_DESIGNATION))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "processorUnit",
                        Property = "socketDesignation",
                        Value = args.SocketDesignation.ToString()
                    });
                }
                if (args.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_SPEED))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "processorUnit",
                        Property = "speed",
                        Value = args.Speed.ToString()
                    });
                }
                if (args.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_STEPPING))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "processorUnit",
                        Property = "stepping",
                        Value = args.Stepping.ToString()
                    });
                }
                if (args.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_THREADS))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "processorUnit",
                        Property = "threads",
                        Value = args.Threads.ToString()
                    });
                }
                if (args.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_VENDOR))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "processorUnit",
                        Property = "vendor",
                        Value = args.Vendor.ToString()
                    });
                }
                // Each non-empty key becomes its own equality condition, with the property name
                // passed through CmdletUtils.FirstCharLower. The foreach casts every key to
                // String, and a null value is sent as an empty string.
                if (args.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    foreach (String key in args.XtraProperty.Keys)
                    {
                        if (!String.IsNullOrEmpty(key))
                        {
                            andFilter.AddChild(new EqFilter
                            {
                                Class = "processorUnit",
                                Property = CmdletUtils.FirstCharLower(key),
                                Value = args.XtraProperty[key] == null ? "" : args.XtraProperty[key].ToString()
                            });
                        }
                    }
                }
                // Keeps only children of the board. Regex.Escape protects regex characters in the
                // dn, and the trailing slash stops a match on a sibling that only shares the text.
                // For example, sys/rack-unit-1/board gives ^sys/rack-unit-1/board/, which does not
                // match sys/rack-unit-1/board2/....
                if (!String.IsNullOrEmpty(target))
                {
                    andFilter.AddChild(new WcardFilter
                    {
                        Class = "processorUnit",
                        Property = "dn",
                        Value = "^" + Regex.Escape(target) + "/"
                    });
                }
                // The user's text is converted for class processorUnit, adjusted by
                // CmdletUtils.FixFilter, and added as one more AND child, so it can only narrow
                // the result.
                if (args.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_FILTER))
                {
                    inFilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "processorUnit");
                    CmdletUtils.FixFilter(inFilter, "processorUnit");
                    andFilter.AddChild(inFilter);
                }
                // Two or more conditions keep the AND node, passed through
                // CmdletUtils.HandleFilterMaxComponentLimit with the handle. A single condition
                // moves to the OR node unwrapped, and a set with no conditions adds nothing.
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

                // The same collapse one level up: several branches keep the OR node under a
                // FilterFilter, and one branch goes under the FilterFilter directly. With no
                // branch, filter stays null and is passed on as is to ConfigResolveClass.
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
                // Hierarchy comes from the first argument set only; the request gets the text true
                // when that set had it bound, else false.
                GetImcProcessorUnitArgs cArgs = cmdletArgs[0] as GetImcProcessorUnitArgs;
                ConfigResolveClass configResolveClass = MethodFactory.ConfigResolveClass(hUcs,
                    "processorUnit", filter, cArgs.IsBound(GetImcProcessorUnitArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
                // Results are handled as ProcessorUnit, the first type in the cmdlet's OutputType.
                CmdletUtils.HandleConfigResolveClass<ProcessorUnit>(task, hUcs, configResolveClass, cb);
            }
        }
        /// <summary>
        /// Backing fields for the public parameters; computeBoard is also read directly by
        /// DeductImcHandle.
        /// </summary>
        private ComputeBoard computeBoard;
        private UInt32 id;
        private string arch;
        private string cores;
        private string coresEnabled;
        private string dn;
        private string model;
        private string operState;
        private string presence;
        private string socketDesignation;
        private string speed;
        private string stepping;
        private string threads;
        private string vendor;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;
    }
}
