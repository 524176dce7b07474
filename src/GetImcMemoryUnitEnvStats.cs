/*
 * Implements the Get-ImcMemoryUnitEnvStats cmdlet, which looks up memoryUnitEnvStats objects in
 * the same way as the memory-unit getter. Bound parameters are copied into
 * GetImcMemoryUnitEnvStatsArgs with a flag bit for each. ProcessUcsRTask turns every argument set
 * into an AND of equality tests, an optional dn-prefix wildcard under a parent MemoryUnit and an
 * optional user filter, ORs the sets, and sends one ConfigResolveClass request. The handle is
 * taken from a piped-in MemoryUnit when one with a handle is supplied.
 */
namespace Calranex.Imc.Cmdlets
{
using System;
using System.Collections;
using System.Management.Automation;
    /// <summary>
    /// Gets a CIMC PowerShell MemoryUnitEnvStats instance(s).
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcMemoryUnitEnvStats", DefaultParameterSetName = GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_SET_ALL)]
    [OutputType(typeof(MemoryUnitEnvStats), typeof(ManagedObject))]
    public class GetImcMemoryUnitEnvStats : UcsRConnCmdlet
    {
        private const string VERB = "Get";
        private const string NOUN = "ImcMemoryUnitEnvStats";
        //PRIVATE ARGUMENT FIELDS
        private MemoryUnit memoryUnit;
        /// <summary>
        /// These fields are copied into the args object only when their parameter is bound, so
        /// default values such as 0 or 0.0 never turn into filters by themselves.
        /// </summary>
        private string description;
        private string dn;
        private uint id;
        private float temperature;
        private string timeCollected;
        private SwitchParameter hierarchy;
        private string filter;
        private System.Collections.Hashtable xtraProperty;
        /// <summary>
        /// The parent CIMC PowerShell memoryUnit.
        /// </summary>
        [Parameter(ParameterSetName = GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_SET_MEMORY_UNIT, Mandatory = true, ValueFromPipeline = true)]
        [MoPattern("memoryUnit", "([^/]+)/([^/]+)/([^/]+)", "sys/rack-unit-$1/board/memarray-$2/mem-$3")]
        public MemoryUnit MemoryUnit
          { 
            // This is the only parameter of the MemoryUnit set, mandatory there and accepted from
            // the pipeline. Its Dn becomes the prefix that results must sit under. The
            // three-segment pattern would turn "1/2/3" into
            // "sys/rack-unit-1/board/memarray-2/mem-3".
            get { return memoryUnit; }
            set { memoryUnit = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnitEnvStats attribute description.
        /// </summary>
        [Parameter]
        public string Description
          { 
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnitEnvStats attribute dn.
        /// </summary>
        [Parameter]
        [ValidateLength(0, 255)]
        [Dn]
        public string Dn
          { 
            get { return dn; }
            set { dn = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnitEnvStats attribute id.
        /// </summary>
        [Parameter]
        public uint Id
          { 
            // Unlike the memory-unit getter, this Id has no position, so it must be named.
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnitEnvStats attribute temperature.
        /// </summary>
        [Parameter]
        public float Temperature
          { 
            // When bound, the filter value is the float's ToString text, and a bound 0 still
            // filters on it.
            get { return temperature; }
            set { temperature = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnitEnvStats attribute timeCollected.
        /// </summary>
        [Parameter]
        [ValidatePattern("^([0-9]){4}-([0-9]){2}-([0-9]){2}T([0-9]){2}:([0-9]){2}:([0-9]){2}((\\.([0-9]){3})){0,1}$")]
        [DateTime]
        public string TimeCollected
          { 
            // The value must be four digits, two, two, "T", then hours:minutes:seconds in two
            // digits each, with an optional dot and three digits; anything else is rejected before
            // the cmdlet runs.
            get { return timeCollected; }
            set { timeCollected = value; }
        }
        /// <summary>
        /// To recursively get managed object hierarchy
        /// </summary>
        [Parameter]
        public System.Management.Automation.SwitchParameter Hierarchy
          { 
            get { return hierarchy; }
            set { hierarchy = value; }
        }

        /// <summary>
        /// To specify the filter string
        /// </summary>
        [Parameter]
        public string Filter
          { 
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// To specify the user defined property
        /// </summary>
        [Parameter]
        public System.Collections.Hashtable XtraProperty
          { 
            get { return xtraProperty; }
            set { xtraProperty = value; }
        }

        /// <summary>
        /// Copies each bound parameter and ORs its flag into BoundParameters; for example, binding
        /// Dn and Id gives 0x4 | 0x8 = 0xC.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
          GetImcMemoryUnitEnvStatsArgs args = new GetImcMemoryUnitEnvStatsArgs();
          args.ParameterSetName = ParameterSetName;
          if (IsBound("MemoryUnit")) 
          {
              args.MemoryUnit = this.memoryUnit;
              args.BoundParameters |= GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_MEMORY_UNIT;
          }
          if (IsBound("Description")) 
          {
              args.Description = this.description;
              args.BoundParameters |= GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_DESCRIPTION;
          }
          if (IsBound("Dn")) 
          {
              args.Dn = this.dn;
              args.BoundParameters |= GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_DN;
          }
          if (IsBound("Id")) 
          {
              args.Id = this.id;
              args.BoundParameters |= GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_ID;
          }
          if (IsBound("Temperature")) 
          {
              args.Temperature = this.temperature;
              args.BoundParameters |= GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_TEMPERATURE;
          }
          if (IsBound("TimeCollected")) 
          {
              args.TimeCollected = this.timeCollected;
              args.BoundParameters |= GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_TIME_COLLECTED;
          }
          if (IsBound("Hierarchy")) 
          {
              args.Hierarchy = this.hierarchy;
              args.BoundParameters |= GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_HIERARCHY;
          }
          if (IsBound("Filter")) 
          {
              args.Filter = this.filter;
              args.BoundParameters |= GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_FILTER;
          }
          if (IsBound("XtraProperty")) 
          {
              args.XtraProperty = this.xtraProperty;
              args.BoundParameters |= GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_XTRA_PROPERTY;
          }
          return args;
        }
        protected override ImcHandle[] DeductImcHandle()
        {
          // Returns the parent's handle only when a MemoryUnit with a handle was given; otherwise
          // it returns null.
          if (memoryUnit != null && memoryUnit.GetHandle() != null) 
          {
            return new ImcHandle[]{ memoryUnit.GetHandle() };
          }
          return null;
        }

        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            // Always returns CombineArgs, so ProcessUcsRTask may receive several argument sets in
            // one array.
            return UcsRTaskType.CombineArgs;
        }

        private static void AddEqFilter(AndFilter andFilter, string property, string value)
        {
            // Every equality test built here uses class memoryUnitEnvStats.
            andFilter.AddChild(new EqFilter() { Class = "memoryUnitEnvStats", Property = property, Value = value });
        }

        /// <summary>
        /// Builds Filter(Or(And(...) per set)) and makes one request. Levels with exactly one child
        /// are collapsed, and a set with no criteria contributes nothing to the OR.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
          OrFilter orFilter = new OrFilter();
          foreach (UcsRCmdletArgs cmdletArg in cmdletArgs)
          {
              GetImcMemoryUnitEnvStatsArgs args = cmdletArg as GetImcMemoryUnitEnvStatsArgs;
              string parentDn = null;
              if (args.IsBound(GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_MEMORY_UNIT))
              {
                  // The parent's Dn is kept so the wildcard below can limit results to objects
                  // beneath that unit.
                  parentDn = args.MemoryUnit.Dn;
              }
              AndFilter andFilter = new AndFilter();
              if (args.IsBound(GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_DESCRIPTION))
                  AddEqFilter(andFilter, "description", args.Description.ToString());
              if (args.IsBound(GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_DN))
                  AddEqFilter(andFilter, "dn", args.Dn.ToString());
              if (args.IsBound(GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_ID))
                  AddEqFilter(andFilter, "id", args.Id.ToString());
              if (args.IsBound(GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_TEMPERATURE))
                  AddEqFilter(andFilter, "temperature", args.Temperature.ToString());
              if (args.IsBound(GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_TIME_COLLECTED))
                  AddEqFilter(andFilter, "timeCollected", args.TimeCollected.ToString());
              if (args.IsBound(GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_XTRA_PROPERTY))
              {
                  // Null or empty keys are skipped, the property name comes from
                  // CmdletUtils.FirstCharLower(key), and a null value matches the empty string.
                  foreach (string key in args.XtraProperty.Keys)
                  {
                      if (!string.IsNullOrEmpty(key))
                      {
                          object extraValue = args.XtraProperty[key];
                          AddEqFilter(andFilter, CmdletUtils.FirstCharLower(key), extraValue == null ? "" : extraValue.ToString());
                      }
                  }
              }
              if (!string.IsNullOrEmpty(parentDn))
              {
                  // For parent "sys/rack-unit-1/board/memarray-1/mem-3", the pattern
                  // "^sys/rack-unit-1/board/memarray-1/mem-3/" matches that unit's children but
                  // not "mem-30", and not the unit itself.
                  andFilter.AddChild(new WcardFilter() { Class = "memoryUnitEnvStats", Property = "dn", Value = "^" + System.Text.RegularExpressions.Regex.Escape(parentDn) + "/" });
              }
              if (args.IsBound(GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_FILTER))
              {
                  AbstractFilter userFilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "memoryUnitEnvStats");
                  CmdletUtils.FixFilter(userFilter, "memoryUnitEnvStats");
                  andFilter.AddChild(userFilter);
              }
              // Two or more terms go through HandleFilterMaxComponentLimit with the handle; a
              // single term is moved up into the OR without an AND wrapper.
              if (andFilter.GetChildCount() > 1)
              {
                  orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
              }
              else if (andFilter.GetChildCount() == 1)
              {
                  foreach (AbstractFilter child in andFilter.GetChild<AbstractFilter>())
                  {
                      orFilter.AddChild(child);
                  }
              }
          }

          // Stays null when no set produced any term, and that null filter is passed to
          // ConfigResolveClass.
          FilterFilter inFilter = null;
          if (orFilter.GetChildCount() > 1)
          {
              inFilter = new FilterFilter();
              inFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
          }
          else if (orFilter.GetChildCount() == 1)
          {
              inFilter = new FilterFilter();
              foreach (AbstractFilter child in orFilter.GetChild<AbstractFilter>())
              {
                  inFilter.AddChild(child);
              }
          }

          // Hierarchy is read only from the first set, which must exist, and is sent as "true" or
          // "false".
          GetImcMemoryUnitEnvStatsArgs firstArgs = cmdletArgs[0] as GetImcMemoryUnitEnvStatsArgs;
          ConfigResolveClass response = MethodFactory.ConfigResolveClass(hUcs, "memoryUnitEnvStats", inFilter, firstArgs.IsBound(GetImcMemoryUnitEnvStatsArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
          CmdletUtils.HandleConfigResolveClass<MemoryUnitEnvStats>(task, hUcs, response, cb);
        }

        protected override void ProcessUcsR (UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }

        /// <summary>
        /// Holds the parameter copies and nine flag bits, from 0x1 for MemoryUnit to 0x100 for
        /// XtraProperty; "All" is the default set and "MemoryUnit" is the set of the parent
        /// parameter.
        /// </summary>
        protected class GetImcMemoryUnitEnvStatsArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_MEMORY_UNIT = "MemoryUnit";
            public MemoryUnit MemoryUnit
            { get; set; }
        public const ulong ARGS_PARAM_MEMORY_UNIT = 0x0000000000000001;
            public string Description
            { get; set; }
        public const ulong ARGS_PARAM_DESCRIPTION = 0x0000000000000002;
            public string Dn
            { get; set; }
        public const ulong ARGS_PARAM_DN = 0x0000000000000004;
            public uint Id
            { get; set; }
        public const ulong ARGS_PARAM_ID = 0x0000000000000008;
            public float Temperature
            { get; set; }
        public const ulong ARGS_PARAM_TEMPERATURE = 0x0000000000000010;
            public string TimeCollected
            { get; set; }
        public const ulong ARGS_PARAM_TIME_COLLECTED = 0x0000000000000020;
            public SwitchParameter Hierarchy
            { get; set; }
        public const ulong ARGS_PARAM_HIERARCHY = 0x0000000000000040;
            public string Filter
            { get; set; }
        public const ulong ARGS_PARAM_FILTER = 0x0000000000000080;
            public System.Collections.Hashtable XtraProperty
            { get; set; }
        public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x0000000000000100;
        }
    }
}
