/*
 * Implements a PowerShell cmdlet that queries advancedPowerProfile objects through an ImcHandle,
 * narrowed by whichever property values the caller binds. GetCmdletArgs must run first: it copies
 * the bound parameters into a GetImcAdvancedPowerProfileArgs object and records which ones were
 * set in a bit mask. ProcessUcsRTask then takes an array of such objects and turns each one into
 * an AND of equality tests. It ORs those groups together and sends one ConfigResolveClass request.
 * A piped PowerBudget supplies the connection handle through DeductImcHandle and limits results to
 * objects whose dn lies below its own.
 */
using Calranex.Imc;
using System.Management.Automation;
using System.Collections;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// When PowerBudget is not bound, the default "All" set applies. Every other parameter declares
    /// no ParameterSetName, so it is accepted in both the "All" and "PowerBudget" sets.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcAdvancedPowerProfile", DefaultParameterSetName = "All")]
    [OutputType(typeof(AdvancedPowerProfile), typeof(ManagedObject))]
    public class GetImcAdvancedPowerProfile : UcsRConnCmdlet
    {
        /// <summary>
        /// These match the verb and noun given in the Cmdlet attribute above.
        /// </summary>
        private const string VERB = "Get";
        private const string NOUN = "ImcAdvancedPowerProfile";

        /// <summary>
        /// Holds one snapshot of the cmdlet's parameters. A field is meaningful only when its flag
        /// is set in BoundParameters, because unbound fields keep their type defaults, such as null
        /// or 0.
        /// </summary>
        protected class GetImcAdvancedPowerProfileArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_POWER_BUDGET = "PowerBudget";
            /// <summary>
            /// Each flag is a distinct power of two, from 1 (2^0) to 1048576 (2^20), so the flags
            /// OR together without overlap. For example, binding AllowThrottle and Dn gives 2 | 64
            /// = 66. A new parameter needs the next free power, 2097152.
            /// </summary>
            public const ulong ARGS_PARAM_POWER_BUDGET = 1UL;
            public const ulong ARGS_PARAM_ALLOW_THROTTLE = 2UL;
            public const ulong ARGS_PARAM_CORR_ACTION = 4UL;
            public const ulong ARGS_PARAM_CORR_TIME = 8UL;
            public const ulong ARGS_PARAM_CPU_POWER_LIMIT = 16UL;
            public const ulong ARGS_PARAM_CPU_SAFE_THROT_LVL = 32UL;
            public const ulong ARGS_PARAM_DN = 64UL;
            public const ulong ARGS_PARAM_HARD_CAP = 128UL;
            public const ulong ARGS_PARAM_MEM_SAFE_THROT_LVL = 256UL;
            public const ulong ARGS_PARAM_MEMORY_POWER_LIMIT = 512UL;
            public const ulong ARGS_PARAM_MISS_RDG_TIMEOUT = 1024UL;
            public const ulong ARGS_PARAM_PLAT_SAFE_THROT_LVL = 2048UL;
            public const ulong ARGS_PARAM_PLATFORM_THERMAL = 4096UL;
            public const ulong ARGS_PARAM_POWER_LIMIT = 8192UL;
            public const ulong ARGS_PARAM_PROFILE_ENABLED = 16384UL;
            public const ulong ARGS_PARAM_PROFILE_TYPE = 32768UL;
            public const ulong ARGS_PARAM_SUSPEND_PERIOD = 65536UL;
            public const ulong ARGS_PARAM_THERMAL_POW_LIMIT = 131072UL;
            /// <summary>
            /// Hierarchy, Filter and XtraProperty are not compared as advancedPowerProfile property
            /// values. Hierarchy chooses the query mode, Filter adds a converted expression, and
            /// XtraProperty adds one test per hashtable key.
            /// </summary>
            public const ulong ARGS_PARAM_HIERARCHY = 262144UL;
            public const ulong ARGS_PARAM_FILTER = 524288UL;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 1048576UL;

            /// <summary>
            /// Each property here mirrors a cmdlet parameter of the same name and type, so
            /// GetCmdletArgs can copy values across one to one.
            /// </summary>
            public PowerBudget PowerBudget { get; set; }
            public string AllowThrottle { get; set; }
            public string CorrAction { get; set; }
            public uint CorrTime { get; set; }
            public uint CpuPowerLimit { get; set; }
            public string CpuSafeThrotLvl { get; set; }
            public string Dn { get; set; }
            public string HardCap { get; set; }
            public string MemSafeThrotLvl { get; set; }
            public string MemoryPowerLimit { get; set; }
            public string MissRdgTimeout { get; set; }
            public string PlatSafeThrotLvl { get; set; }
            public string PlatformThermal { get; set; }
            public string PowerLimit { get; set; }
            public string ProfileEnabled { get; set; }
            public string ProfileType { get; set; }
            public string SuspendPeriod { get; set; }
            public string ThermalPowLimit { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }

        #region Cmdlet Parameters
    /// <summary>
    /// This parameter is mandatory only in the "PowerBudget" set and can be piped in. Its handle
    /// chooses the connection in DeductImcHandle, and its Dn scopes the search in ProcessUcsRTask.
    /// </summary>
    [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "PowerBudget")]
	[MoPattern("powerBudget", "([^/]+)", "sys/rack-unit-$1/budget")]
	 public PowerBudget PowerBudget 
        { 
            get;
            set;
        }

	/// <summary>
	/// IgnoreCase is false, so only the six listed spellings pass; "YES" is rejected before any
	/// query is built. The value is sent as typed, so "Yes" and "yes" reach the filter as different
	/// strings.
	/// </summary>
	[Parameter ()]
	[ValidateSet("No", "Yes", "false", "no", "true", "yes", IgnoreCase = false )]
	[BooleanAttribute(true, true, false, false)]
	 public string AllowThrottle 
        { 
            get;
            set;
        }

	[Parameter ()]
	[ValidateSet("alert", "alert,shutdown", "none", "shutdown", IgnoreCase = false )]
	 public string CorrAction 
        { 
            get;
            set;
        }

	/// <summary>
	/// The declared range 0-4294967295 spans the whole uint range. The value is sent in decimal
	/// through uint.ToString, for example 300 becomes "300". An unbound 0 is never sent because
	/// only the bound flag adds the test.
	/// </summary>
	[Parameter ()]
	[UcsValidate(new string[] {"0-4294967295" }, new string[] { }, new string[] { })]
	 public uint CorrTime 
        { 
            get;
            set;
        }

	[Parameter ()]
	[UcsValidate(new string[] {"0-4294967295" }, new string[] { }, new string[] { })]
	 public uint CpuPowerLimit 
        { 
            get;
            set;
        }

	/// <summary>
	/// This property is a string even though a numeric range is declared. Whatever text is given is
	/// compared as text in the equality test.
	/// </summary>
	[Parameter ()]
	[UcsValidate(new string[] {"0-100" }, new string[] { }, new string[] { })]
	 public string CpuSafeThrotLvl 
        { 
            get;
            set;
        }

	/// <summary>
	/// PowerShell rejects a value longer than 255 characters here. The value becomes an exact
	/// equality test on "dn", unlike the PowerBudget scope, which matches a dn prefix.
	/// </summary>
	[Parameter ()]
	[Dn()]
	[ValidateLength(0, 255)]
	 public string Dn 
        { 
            get;
            set;
        }

	[Parameter ()]
	[ValidateSet("No", "Yes", "false", "no", "true", "yes", IgnoreCase = false )]
	[BooleanAttribute(true, true, false, false)]
	 public string HardCap 
        { 
            get;
            set;
        }

	[Parameter ()]
	[UcsValidate(new string[] {"0-100" }, new string[] { }, new string[] { })]
	 public string MemSafeThrotLvl 
        { 
            get;
            set;
        }

	[Parameter ()]
	[UcsValidate(new string[] {"0-4294967295" }, new string[] { }, new string[] { })]
	 public string MemoryPowerLimit 
        { 
            get;
            set;
        }

	[Parameter ()]
	[UcsValidate(new string[] {"0-4294967295" }, new string[] { }, new string[] { })]
	 public string MissRdgTimeout 
        { 
            get;
            set;
        }

	[Parameter ()]
	[UcsValidate(new string[] {"0-100" }, new string[] { }, new string[] { })]
	 public string PlatSafeThrotLvl 
        { 
            get;
            set;
        }

	[Parameter ()]
	[UcsValidate(new string[] {"0-4294967295" }, new string[] { }, new string[] { })]
	 public string PlatformThermal 
        { 
            get;
            set;
        }

	[Parameter ()]
	[UcsValidate(new string[] {"0-4294967295" }, new string[] { }, new string[] { })]
	 public string PowerLimit 
        { 
            get;
            set;
        }

	[Parameter ()]
	[ValidateSet("No", "Yes", "false", "no", "true", "yes", IgnoreCase = false )]
	[BooleanAttribute(true, true, false, false)]
	 public string ProfileEnabled 
        { 
            get;
            set;
        }

	/// <summary>
	/// PowerShell rejects a value longer than 510 characters; there is no set of allowed values.
	/// </summary>
	[Parameter ()]
	[ValidateLength(0, 510)]
	 public string ProfileType 
        { 
            get;
            set;
        }

	[Parameter ()]
	[ValidateLength(0, 510)]
	 public string SuspendPeriod 
        { 
            get;
            set;
        }

	[Parameter ()]
	[UcsValidate(new string[] {"0-4294967295" }, new string[] { }, new string[] { })]
	 public string ThermalPowLimit 
        { 
            get;
            set;
        }

	/// <summary>
	/// This switch is not a match condition. It decides whether the request asks for hierarchy
	/// "true" or "false".
	/// </summary>
	[Parameter()]
	 public SwitchParameter Hierarchy 
        { 
            get;
            set;
        }

	/// <summary>
	/// The text is converted into a filter for class advancedPowerProfile and added as one more AND
	/// condition alongside the parameter tests.
	/// </summary>
	[Parameter()]
	 public string Filter 
        { 
            get;
            set;
        }

	/// <summary>
	/// Each non-empty key becomes an extra equality test. This lets a caller match properties that
	/// have no parameter of their own.
	/// </summary>
	[Parameter()]
	 public Hashtable XtraProperty 
        { 
            get;
            set;
        }
        #endregion


        /// <summary>
        /// Each call creates a new args object, so argument sets passed together to ProcessUcsRTask
        /// share no fields. Only parameters that report as bound are copied, and each copy ORs its
        /// flag into BoundParameters so later steps can tell an unset value from a default.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcAdvancedPowerProfileArgs cmdletArgs = new GetImcAdvancedPowerProfileArgs();
            cmdletArgs.ParameterSetName = this.ParameterSetName;

            // The same copy-then-flag step repeats for every parameter below. A new parameter
            // needs its own block here and its own flag constant, or ProcessUcsRTask will never
            // see it.
            if (this.IsBound("PowerBudget"))
            {
                cmdletArgs.PowerBudget = this.PowerBudget;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_POWER_BUDGET;
            }

            if (this.IsBound("AllowThrottle"))
            {
                cmdletArgs.AllowThrottle = this.AllowThrottle;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_ALLOW_THROTTLE;
            }

            if (this.IsBound("CorrAction"))
            {
                cmdletArgs.CorrAction = this.CorrAction;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_CORR_ACTION;
            }

            if (this.IsBound("CorrTime"))
            {
                cmdletArgs.CorrTime = this.CorrTime;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_CORR_TIME;
            }

            if (this.IsBound("CpuPowerLimit"))
            {
                cmdletArgs.CpuPowerLimit = this.CpuPowerLimit;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_CPU_POWER_LIMIT;
            }

            if (this.IsBound("CpuSafeThrotLvl"))
            {
                cmdletArgs.CpuSafeThrotLvl = this.CpuSafeThrotLvl;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_CPU_SAFE_THROT_LVL;
            }

            if (this.IsBound("Dn"))
            {
                cmdletArgs.Dn = this.Dn;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_DN;
            }

            if (this.IsBound("HardCap"))
            {
                cmdletArgs.HardCap = this.HardCap;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_HARD_CAP;
            }

            if (this.IsBound("MemSafeThrotLvl"))
            {
                cmdletArgs.MemSafeThrotLvl = this.MemSafeThrotLvl;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_MEM_SAFE_THROT_LVL;
            }

            if (this.IsBound("MemoryPowerLimit"))
            {
                cmdletArgs.MemoryPowerLimit = this.MemoryPowerLimit;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_MEMORY_POWER_LIMIT;
            }

            if (this.IsBound("MissRdgTimeout"))
            {
                cmdletArgs.MissRdgTimeout = this.MissRdgTimeout;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_MISS_RDG_TIMEOUT;
            }

            if (this.IsBound("PlatSafeThrotLvl"))
            {
                cmdletArgs.PlatSafeThrotLvl = this.PlatSafeThrotLvl;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_PLAT_SAFE_THROT_LVL;
            }

            if (this.IsBound("PlatformThermal"))
            {
                cmdletArgs.PlatformThermal = this.PlatformThermal;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_PLATFORM_THERMAL;
            }

            if (this.IsBound("PowerLimit"))
            {
                cmdletArgs.PowerLimit = this.PowerLimit;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_POWER_LIMIT;
            }

            if (this.IsBound("ProfileEnabled"))
            {
                cmdletArgs.ProfileEnabled = this.ProfileEnabled;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_PROFILE_ENABLED;
            }

            if (this.IsBound("ProfileType"))
            {
                cmdletArgs.ProfileType = this.ProfileType;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_PROFILE_TYPE;
            }

            if (this.IsBound("SuspendPeriod"))
            {
                cmdletArgs.SuspendPeriod = this.SuspendPeriod;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_SUSPEND_PERIOD;
            }

            if (this.IsBound("ThermalPowLimit"))
            {
                cmdletArgs.ThermalPowLimit = this.ThermalPowLimit;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_THERMAL_POW_LIMIT;
            }

            // When the query is built, only this flag is tested, not the switch's value. Any
            // binding of Hierarchy therefore counts as requesting hierarchy.
            if (this.IsBound("Hierarchy"))
            {
                cmdletArgs.Hierarchy = this.Hierarchy;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_HIERARCHY;
            }

            if (this.IsBound("Filter"))
            {
                cmdletArgs.Filter = this.Filter;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_FILTER;
            }

            if (this.IsBound("XtraProperty"))
            {
                cmdletArgs.XtraProperty = this.XtraProperty;
                cmdletArgs.BoundParameters |= GetImcAdvancedPowerProfileArgs.ARGS_PARAM_XTRA_PROPERTY;
            }

            return cmdletArgs;
        }

        /// <summary>
        /// A handle is returned only when a PowerBudget was supplied and carries a handle.
        /// Otherwise null is returned and no handle is chosen here.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if (this.PowerBudget != null && this.PowerBudget.GetHandle() != null)
            {
                return new ImcHandle[] { this.PowerBudget.GetHandle() };
            }

            return null;
        }

        /// <summary>
        /// The same task type is returned for every handle and argument set, without looking at the
        /// values.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// This passes the work to the static routine along with this cmdlet's control block, cb,
        /// which supplies the DumpXml setting and result handling.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, this.cb);

        }





        /// <summary>
        /// For each argument set, the tests are ANDed; the sets are then ORed together. The
        /// combined filter goes into a single ConfigResolveClass call for class
        /// advancedPowerProfile, and the results are handed to HandleConfigResolveClass.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // This collects one filter per argument set that produced at least one condition. A
            // set with no conditions adds nothing here.
            OrFilter orFilter = new OrFilter();

            foreach (UcsRCmdletArgs cmdletArg in cmdletArgs)
            {
                GetImcAdvancedPowerProfileArgs args = cmdletArg as GetImcAdvancedPowerProfileArgs;
                string parentDn = null;

                // The parent dn is taken only when PowerBudget was bound, and it is applied after
                // all the property tests as a dn prefix match.
                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_POWER_BUDGET))
                {
                    parentDn = args.PowerBudget.Dn;
                }

                // All conditions for this one argument set go into this AND filter, so an object
                // must satisfy every bound value.
                AndFilter buildFilter = new AndFilter();

                // Each test compares the property named in camelCase with the bound value as a
                // string, and every test targets class advancedPowerProfile.
                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_ALLOW_THROTTLE))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "allowThrottle",
                        Value = args.AllowThrottle.ToString()
                    });
                }

                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_CORR_ACTION))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "corrAction",
                        Value = args.CorrAction.ToString()
                    });
                }

                // CorrTime and CpuPowerLimit are uint values turned into decimal text; all the
                // other values are already strings.
                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_CORR_TIME))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "corrTime",
                        Value = args.CorrTime.ToString()
                    });
                }

                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_CPU_POWER_LIMIT))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "cpuPowerLimit",
                        Value = args.CpuPowerLimit.ToString()
                    });
                }

                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_CPU_SAFE_THROT_LVL))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "cpuSafeThrotLvl",
                        Value = args.CpuSafeThrotLvl.ToString()
                    });
                }

                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_DN))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "dn",
                        Value = args.Dn.ToString()
                    });
                }

                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_HARD_CAP))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "hardCap",
                        Value = args.HardCap.ToString()
                    });
                }

                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_MEM_SAFE_THROT_LVL))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "memSafeThrotLvl",
                        Value = args.MemSafeThrotLvl.ToString()
                    });
                }

                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_MEMORY_POWER_LIMIT))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "memoryPowerLimit",
                        Value = args.MemoryPowerLimit.ToString()
                    });
                }

                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_MISS_RDG_TIMEOUT))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "missRdgTimeout",
                        Value = args.MissRdgTimeout.ToString()
                    });
                }

                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_PLAT_SAFE_THROT_LVL))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "platSafeThrotLvl",
                        Value = args.PlatSafeThrotLvl.ToString()
                    });
                }

                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_PLATFORM_THERMAL))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "platformThermal",
                        Value = args.PlatformThermal.ToString()
                    });
                }

                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_POWER_LIMIT))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "powerLimit",
                        Value = args.PowerLimit.ToString()
                    });
                }

                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_PROFILE_ENABLED))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "profileEnabled",
                        Value = args.ProfileEnabled.ToString()
                    });
                }

                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_PROFILE_TYPE))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "profileType",
                        Value = args.ProfileType.ToString()
                    });
                }

                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_SUSPEND_PERIOD))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "suspendPeriod",
                        Value = args.SuspendPeriod.ToString()
                    });
                }

                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_THERMAL_POW_LIMIT))
                {
                    buildFilter.AddChild(new EqFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "thermalPowLimit",
                        Value = args.ThermalPowLimit.ToString()
                    });
                }

                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // Keys that are null or empty are skipped. Each remaining key passes through
                    // CmdletUtils.FirstCharLower to form the property name. A null value is sent
                    // as the empty string, so {Foo = $null} tests that property against "".
                    foreach (string key in args.XtraProperty.Keys)
                    {
                        if (! string.IsNullOrEmpty(key))
                        {
                            buildFilter.AddChild(new EqFilter()
                            {
                                Class = "advancedPowerProfile",
                                Property = CmdletUtils.FirstCharLower(key),
                                Value = (args.XtraProperty[key] == null) ? "" : args.XtraProperty[key].ToString()
                            });
                        }
                    }
                }

                // The regex is the escaped parent dn plus a trailing slash. For example,
                // "sys/rack-unit-1/budget" becomes "^sys/rack-unit-1/budget/". The slash means
                // only descendants match, not the budget object itself.
                if (!string.IsNullOrEmpty (parentDn))
                {
                    buildFilter.AddChild(new WcardFilter()
                    {
                        Class = "advancedPowerProfile",
                        Property = "dn",
                        Value = "^" + System.Text.RegularExpressions.Regex.Escape(parentDn) + "/",
                    });
                }

                // The user filter is converted and passed through FixFilter for
                // advancedPowerProfile before it joins the AND group. It is added after the other
                // conditions, so it sits as the last child.
                if (args.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter convertedFilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "advancedPowerProfile");
                    CmdletUtils.FixFilter(convertedFilter, "advancedPowerProfile");
                    buildFilter.AddChild(convertedFilter);
                }

                // With two or more conditions, the AND group goes through
                // HandleFilterMaxComponentLimit before joining the OR. With exactly one, that
                // single condition is added directly, with no one-child AND around it. With none,
                // this set adds nothing.
                if (buildFilter.GetChildCount() > 1)
                {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, buildFilter));
                }
                else if (buildFilter.GetChildCount() == 1)
                {
                    foreach (AbstractFilter filter in buildFilter.GetChild<AbstractFilter>())
                    {
                        orFilter.AddChild(filter);
                    }
                }
            }
            {
                // This stays null when no argument set produced a condition, and that null is what
                // reaches ConfigResolveClass.
                FilterFilter configResolveClassFilter = null;

                // The same collapse rule as for the AND group applies: two or more groups are
                // wrapped whole after the limit check, and a single group is moved in directly
                // under the FilterFilter.
                if (orFilter.GetChildCount() > 1)
                {
                    configResolveClassFilter = new FilterFilter();
                    configResolveClassFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
                }
                else if (orFilter.GetChildCount() == 1)
                {
                    configResolveClassFilter = new FilterFilter();

                    foreach (AbstractFilter filter in orFilter.GetChild<AbstractFilter>())
                    {
                        configResolveClassFilter.AddChild(filter);
                    }
                }

                {
                    // The hierarchy choice comes only from the first argument set. A Hierarchy
                    // switch bound in any later set does not change the request.
                    GetImcAdvancedPowerProfileArgs maxCheckArgs = cmdletArgs[0] as GetImcAdvancedPowerProfileArgs;

                    // The single request carries the class name, the combined filter or null,
                    // "true" or "false" for hierarchy taken from the first set's flag, and
                    // cb.DumpXml.
                    ConfigResolveClass configResolveClass = MethodFactory.ConfigResolveClass(hUcs, "advancedPowerProfile", configResolveClassFilter, maxCheckArgs.IsBound(GetImcAdvancedPowerProfileArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
                    // The response is handed on together with the task and control block, typed as
                    // AdvancedPowerProfile, which is one of the output types the class declares.
                    CmdletUtils.HandleConfigResolveClass<Calranex.Imc.AdvancedPowerProfile>(task, hUcs, configResolveClass, cb);
                }
            }
        }
    }
}
