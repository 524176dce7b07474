/*
 * Implements the Get-ImcMemoryUnit cmdlet, which looks up memoryUnit objects through a connection
 * handle. GetCmdletArgs copies each parameter the user bound into a nested GetImcMemoryUnitArgs
 * object and marks it with a bit in BoundParameters. ProcessUcsRTask turns one or more of those
 * argument sets into a single class query: each set becomes an AND of equality, parent-dn and user
 * filters, the sets are ORed, and the result goes to MethodFactory.ConfigResolveClass.
 * DeductImcHandle takes the handle from a piped-in parent MemoryArray, and ProcessUcsR forwards
 * its arguments to the static worker.
 */
namespace Calranex.Imc.Cmdlets
{
using System;
using System.Collections;
using System.Management.Automation;
    /// <summary>
    /// Gets a CIMC PowerShell MemoryUnit instance(s).
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcMemoryUnit", DefaultParameterSetName = GetImcMemoryUnitArgs.ARGS_PARAM_SET_ALL)]
    [OutputType(typeof(MemoryUnit), typeof(ManagedObject))]
    public class GetImcMemoryUnit : UcsRConnCmdlet
    {
        private const string VERB = "Get";
        private const string NOUN = "ImcMemoryUnit";
        //PRIVATE ARGUMENT FIELDS
        private MemoryArray memoryArray;
        /// <summary>
        /// These backing fields feed the query only through GetCmdletArgs, which copies a field
        /// only when its parameter is bound, so defaults such as 0 for id or array never become
        /// filters on their own.
        /// </summary>
        private uint id;
        private ushort array;
        private string bankLocator;
        private string capacity;
        private string clock;
        private string dn;
        private string formFactor;
        private string location;
        private string memoryTypeDetail;
        private string model;
        private string operState;
        private string operability;
        private string presence;
        private string serial;
        private string type;
        private string vendor;
        private string visibility;
        private string width;
        private SwitchParameter hierarchy;
        private string filter;
        /// <summary>
        /// Each key names an extra memoryUnit attribute to match, and each value is the text it
        /// must equal; ProcessUcsRTask shows how null keys and values are handled.
        /// </summary>
        private System.Collections.Hashtable xtraProperty;
        /// <summary>
        /// The parent CIMC PowerShell memoryArray.
        /// </summary>
        [Parameter(ParameterSetName = GetImcMemoryUnitArgs.ARGS_PARAM_SET_MEMORY_ARRAY, Mandatory = true, ValueFromPipeline = true)]
        [MoPattern("memoryArray", "([^/]+)/([^/]+)", "sys/rack-unit-$1/board/memarray-$2")]
        public MemoryArray MemoryArray
          { 
            // This is the only parameter of the MemoryArray set, mandatory there and accepted from
            // the pipeline. Its Dn restricts results to units below it, and its handle is what
            // DeductImcHandle returns. MoPattern pairs a two-segment pattern with a dn template;
            // with regex substitution, "1/2" would give "sys/rack-unit-1/board/memarray-2".
            get { return memoryArray; }
            set { memoryArray = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute id.
        /// </summary>
        [Parameter(Position = 1)]
        public uint Id
          { 
            // Position 1 lets the id be given without its name. Being uint, it ranges from 0 to
            // 4294967295, and a bound 0 still produces an id filter with the text "0".
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute array.
        /// </summary>
        [Parameter]
        public ushort Array
          { 
            // A ushort value from 0 to 65535, sent as its decimal text, so 2 becomes the filter
            // value "2".
            get { return array; }
            set { array = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute bankLocator.
        /// </summary>
        [ValidateLength(0, 510)]
        [Parameter]
        public string BankLocator
          { 
            // The length may run from 0 to 510, so an empty string is accepted and becomes an
            // equality test against the empty value.
            get { return bankLocator; }
            set { bankLocator = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute capacity.
        /// </summary>
        [UcsValidate(new string[]{"0-4294967295"}, new string[]{"unspecified"}, new string[]{})]
        [Parameter]
        public string Capacity
          { 
            // Kept as a string so that either a number or the word "unspecified" can be given;
            // 4294967295 is the uint maximum. Clock and Width use the same arrangement.
            get { return capacity; }
            set { capacity = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute clock.
        /// </summary>
        [UcsValidate(new string[]{"0-4294967295"}, new string[]{"unspecified"}, new string[]{})]
        [Parameter]
        public string Clock
          { 
            get { return clock; }
            set { clock = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute dn.
        /// </summary>
        [Dn]
        [Parameter]
        [ValidateLength(0, 255)]
        public string Dn
          { 
            // Adds an exact dn equality test. When MemoryArray is also bound, a unit must satisfy
            // both this test and the parent wildcard, because they share one AND.
            get { return dn; }
            set { dn = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute formFactor.
        /// </summary>
        [Parameter]
        [ValidateSet(new string[]{ "DIMM","FB-DIMM","Other","RIMM","SIMM","SODIMM","SRIMM","TSOP","Unknown","undiscovered"}, IgnoreCase=false)]
        public string FormFactor
          { 
            // IgnoreCase=false makes the check case-sensitive, so "DIMM" passes and "dimm" is
            // rejected before any query is built.
            get { return formFactor; }
            set { formFactor = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute location.
        /// </summary>
        [ValidateLength(0, 510)]
        [Parameter]
        public string Location
          { 
            get { return location; }
            set { location = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute memoryTypeDetail.
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string MemoryTypeDetail
          { 
            get { return memoryTypeDetail; }
            set { memoryTypeDetail = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute model.
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string Model
          { 
            get { return model; }
            set { model = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute operState.
        /// </summary>
        [Parameter]
        [ValidateSet(new string[]{ "accessibility-problem","auto-upgrade","bios-post-timeout","chassis-limit-exceeded","config","decomissioning","degraded","disabled","discovery","discovery-failed","equipment-problem","fabric-conn-problem","fabric-unsupported-conn","identify","identity-unestablishable","inoperable","malformed-fru","not-supported","operable","peer-comm-problem","performance-problem","post-failure","power-problem","powered-off","removed","thermal-problem","unknown","upgrade-problem","voltage-problem"}, IgnoreCase=false)]
        public string OperState
          { 
            // OperState and Operability accept the same value list, and each is matched exactly
            // against its own attribute.
            get { return operState; }
            set { operState = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute operability.
        /// </summary>
        [Parameter]
        [ValidateSet(new string[]{ "accessibility-problem","auto-upgrade","bios-post-timeout","chassis-limit-exceeded","config","decomissioning","degraded","disabled","discovery","discovery-failed","equipment-problem","fabric-conn-problem","fabric-unsupported-conn","identify","identity-unestablishable","inoperable","malformed-fru","not-supported","operable","peer-comm-problem","performance-problem","post-failure","power-problem","powered-off","removed","thermal-problem","unknown","upgrade-problem","voltage-problem"}, IgnoreCase=false)]
        public string Operability
          { 
            get { return operability; }
            set { operability = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute presence.
        /// </summary>
        [Parameter]
        [ValidateSet(new string[]{ "empty","equipped","equipped-identity-unestablishable","equipped-not-primary","equipped-with-malformed-fru","inaccessible","mismatch","mismatch-identity-unestablishable","missing","not-supported","unauthorized","unknown"}, IgnoreCase=false)]
        public string Presence
          { 
            // The value is compared exactly as given; hyphenated forms such as
            // "equipped-not-primary" must be spelled in full.
            get { return presence; }
            set { presence = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute serial.
        /// </summary>
        [ValidateLength(0, 510)]
        [Parameter]
        public string Serial
          { 
            get { return serial; }
            set { serial = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute type.
        /// </summary>
        [Parameter]
        [ValidateSet(new string[]{ "3DRAM","CDRAM","DDR","DDR2","DDR2 FB-DIMM","DDR3","DDR4","DRAM","EDRAM","EEPROM","EPROM","FBD2","FEPROM","FLASH","Other","RAM","RDRAM","ROM","SDRAM","SGRAM","SRAM","Unknown","VRAM","undiscovered"}, IgnoreCase=false)]
        public string Type
          { 
            // Some allowed values contain a space, such as "DDR2 FB-DIMM"; they go into the
            // equality filter unchanged.
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute vendor.
        /// </summary>
        [ValidateLength(0, 510)]
        [Parameter]
        public string Vendor
          { 
            get { return vendor; }
            set { vendor = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute visibility.
        /// </summary>
        [Boolean(false, true, false, false)]
        [Parameter]
        [ValidateSet(new string[]{ "no","unknown","yes"}, IgnoreCase=false)]
        public string Visibility
          { 
            // Only "no", "unknown" or "yes" pass validation, and case must match.
            get { return visibility; }
            set { visibility = value; }
        }
        /// <summary>
        /// CIMC PowerShell memoryUnit attribute width.
        /// </summary>
        [UcsValidate(new string[]{"0-4294967295"}, new string[]{"unspecified"}, new string[]{})]
        [Parameter]
        public string Width
          { 
            get { return width; }
            set { width = value; }
        }
        /// <summary>
        /// To recursively get managed object hierarchy
        /// </summary>
        [Parameter]
        public System.Management.Automation.SwitchParameter Hierarchy
          { 
            // Only the first argument set's bound state of this switch decides whether the request
            // asks for the hierarchy, even when several sets are combined.
            get { return hierarchy; }
            set { hierarchy = value; }
        }

        /// <summary>
        /// To specify the filter string
        /// </summary>
        [Parameter]
        public string Filter
          { 
            // The text is parsed for class memoryUnit in ProcessUcsRTask and added as one more AND
            // term, so it narrows the other criteria rather than replacing them.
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
        /// Takes a snapshot of the bound parameters in a fresh args object. Each IsBound branch
        /// copies the value and ORs in that parameter's flag, so the worker can tell a parameter
        /// that was left unset from one set to its default. For example, binding Id and Vendor
        /// gives 0x2 | 0x10000 = 0x10002.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
          GetImcMemoryUnitArgs args = new GetImcMemoryUnitArgs();
          // Records which parameter set was chosen, either "All" or "MemoryArray", alongside the
          // values.
          args.ParameterSetName = ParameterSetName;
          if (IsBound("MemoryArray")) 
          {
              args.MemoryArray = this.memoryArray;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_MEMORY_ARRAY;
          }
          if (IsBound("Id")) 
          {
              args.Id = this.id;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_ID;
          }
          if (IsBound("Array")) 
          {
              args.Array = this.array;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_ARRAY;
          }
          if (IsBound("BankLocator")) 
          {
              args.BankLocator = this.bankLocator;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_BANK_LOCATOR;
          }
          if (IsBound("Capacity")) 
          {
              args.Capacity = this.capacity;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_CAPACITY;
          }
          if (IsBound("Clock")) 
          {
              args.Clock = this.clock;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_CLOCK;
          }
          if (IsBound("Dn")) 
          {
              args.Dn = this.dn;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_DN;
          }
          if (IsBound("FormFactor")) 
          {
              args.FormFactor = this.formFactor;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_FORM_FACTOR;
          }
          if (IsBound("Location")) 
          {
              args.Location = this.location;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_LOCATION;
          }
          if (IsBound("MemoryTypeDetail")) 
          {
              args.MemoryTypeDetail = this.memoryTypeDetail;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_MEMORY_TYPE_DETAIL;
          }
          if (IsBound("Model")) 
          {
              args.Model = this.model;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_MODEL;
          }
          if (IsBound("OperState")) 
          {
              args.OperState = this.operState;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_OPER_STATE;
          }
          if (IsBound("Operability")) 
          {
              args.Operability = this.operability;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_OPERABILITY;
          }
          if (IsBound("Presence")) 
          {
              args.Presence = this.presence;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_PRESENCE;
          }
          if (IsBound("Serial")) 
          {
              args.Serial = this.serial;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_SERIAL;
          }
          if (IsBound("Type")) 
          {
              args.Type = this.type;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_TYPE;
          }
          if (IsBound("Vendor")) 
          {
              args.Vendor = this.vendor;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_VENDOR;
          }
          if (IsBound("Visibility")) 
          {
              args.Visibility = this.visibility;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_VISIBILITY;
          }
          if (IsBound("Width")) 
          {
              args.Width = this.width;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_WIDTH;
          }
          if (IsBound("Hierarchy")) 
          {
              args.Hierarchy = this.hierarchy;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_HIERARCHY;
          }
          if (IsBound("Filter")) 
          {
              args.Filter = this.filter;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_FILTER;
          }
          if (IsBound("XtraProperty")) 
          {
              args.XtraProperty = this.xtraProperty;
              args.BoundParameters |= GetImcMemoryUnitArgs.ARGS_PARAM_XTRA_PROPERTY;
          }
          return args;
        }
        /// <summary>
        /// Returns a one-element array holding the parent's handle only when a MemoryArray with a
        /// non-null handle was supplied; otherwise it returns null and leaves handle choice to the
        /// caller.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
          if (memoryArray != null && memoryArray.GetHandle() != null) 
          {
            return new ImcHandle[]{ memoryArray.GetHandle() };
          }
          return null;
        }

        /// <summary>
        /// Always returns CombineArgs, whatever the handle or arguments, and reads neither
        /// parameter. ProcessUcsRTask is built to accept several argument sets in one array and
        /// merge them into one query.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Every equality test built here targets class memoryUnit; callers pass values already
        /// turned into text.
        /// </summary>
        private static void AddEqFilter(AndFilter andFilter, string property, string value)
        {
            andFilter.AddChild(new EqFilter() { Class = "memoryUnit", Property = property, Value = value });
        }

        /// <summary>
        /// Builds one filter tree, Filter(Or(And(set 1), And(set 2), ...)), and sends a single
        /// ConfigResolveClass request. A level with exactly one child is collapsed to that child.
        /// For example, two sets holding Id 1 and Id 2 each give a lone Eq child, so the result is
        /// an Or of "id=1" and "id=2" under the FilterFilter.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
          OrFilter orFilter = new OrFilter();
          foreach (UcsRCmdletArgs cmdletArg in cmdletArgs)
          {
              // Each element is expected to be the GetImcMemoryUnitArgs produced by GetCmdletArgs.
              GetImcMemoryUnitArgs args = cmdletArg as GetImcMemoryUnitArgs;
              string parentDn = null;
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_MEMORY_ARRAY))
              {
                  // Saved here and used after the equality tests to add the dn-prefix wildcard for
                  // the parent.
                  parentDn = args.MemoryArray.Dn;
              }
              // A fresh AND for each set means criteria within one set must all hold, while
              // separate sets are alternatives.
              AndFilter andFilter = new AndFilter();
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_ARRAY))
                  AddEqFilter(andFilter, "array", args.Array.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_BANK_LOCATOR))
                  AddEqFilter(andFilter, "bankLocator", args.BankLocator.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_CAPACITY))
                  AddEqFilter(andFilter, "capacity", args.Capacity.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_CLOCK))
                  AddEqFilter(andFilter, "clock", args.Clock.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_DN))
                  AddEqFilter(andFilter, "dn", args.Dn.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_FORM_FACTOR))
                  AddEqFilter(andFilter, "formFactor", args.FormFactor.ToString());
              // The uint id is matched by its decimal text, so 7 becomes "7".
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_ID))
                  AddEqFilter(andFilter, "id", args.Id.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_LOCATION))
                  AddEqFilter(andFilter, "location", args.Location.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_MEMORY_TYPE_DETAIL))
                  AddEqFilter(andFilter, "memoryTypeDetail", args.MemoryTypeDetail.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_MODEL))
                  AddEqFilter(andFilter, "model", args.Model.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_OPER_STATE))
                  AddEqFilter(andFilter, "operState", args.OperState.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_OPERABILITY))
                  AddEqFilter(andFilter, "operability", args.Operability.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_PRESENCE))
                  AddEqFilter(andFilter, "presence", args.Presence.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_SERIAL))
                  AddEqFilter(andFilter, "serial", args.Serial.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_TYPE))
                  AddEqFilter(andFilter, "type", args.Type.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_VENDOR))
                  AddEqFilter(andFilter, "vendor", args.Vendor.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_VISIBILITY))
                  AddEqFilter(andFilter, "visibility", args.Visibility.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_WIDTH))
                  AddEqFilter(andFilter, "width", args.Width.ToString());
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_XTRA_PROPERTY))
              {
                  // Keys that are null or empty are skipped. Each remaining key is passed through
                  // CmdletUtils.FirstCharLower to form the property name, and a null value becomes
                  // an empty-string match rather than being dropped.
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
                  // The leading "^" anchors the match at the start of the dn, Regex.Escape
                  // neutralises metacharacters such as ".", and the trailing "/" requires a child
                  // path. For parent "sys/rack-unit-1/board/memarray-1", the pattern matches
                  // ".../memarray-1/mem-3" but not ".../memarray-10/mem-3" or the parent itself.
                  andFilter.AddChild(new WcardFilter() { Class = "memoryUnit", Property = "dn", Value = "^" + System.Text.RegularExpressions.Regex.Escape(parentDn) + "/" });
              }
              if (args.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_FILTER))
              {
                  // The user text is converted and then adjusted by FixFilter, both for class
                  // memoryUnit, before it joins the AND.
                  AbstractFilter userFilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "memoryUnit");
                  CmdletUtils.FixFilter(userFilter, "memoryUnit");
                  andFilter.AddChild(userFilter);
              }
              // Two or more terms go through HandleFilterMaxComponentLimit with the handle. A
              // single term is moved up without an AND wrapper, and a set with no terms adds
              // nothing to the OR.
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

          // Stays null when no set contributed any term, as in a call with no parameters;
          // ConfigResolveClass then receives a null filter.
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

          // Reads cmdletArgs[0], so at least one set is required. Hierarchy comes from that first
          // set alone and is sent as the text "true" or "false".
          GetImcMemoryUnitArgs firstArgs = cmdletArgs[0] as GetImcMemoryUnitArgs;
          ConfigResolveClass response = MethodFactory.ConfigResolveClass(hUcs, "memoryUnit", inFilter, firstArgs.IsBound(GetImcMemoryUnitArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
          // The response is handed on with the task and control block, and objects are typed as
          // MemoryUnit.
          CmdletUtils.HandleConfigResolveClass<MemoryUnit>(task, hUcs, response, cb);
        }

        protected override void ProcessUcsR (UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            // Passes the base class's control block cb through, and with it the DumpXml setting
            // used in the request.
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }

        /// <summary>
        /// Carries a copy of each parameter together with a flag constant for it. The 22 flags are
        /// distinct powers of two, from 0x1 for MemoryArray up to 0x200000 for XtraProperty, so
        /// OR-ing them never mixes two parameters.
        /// </summary>
        protected class GetImcMemoryUnitArgs : UcsRCmdletArgs
        {
            /// <summary>
            /// These names must match the ParameterSetName strings in the cmdlet attributes. "All"
            /// is the default set, and parameters with no set name belong to every set.
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_MEMORY_ARRAY = "MemoryArray";
            public MemoryArray MemoryArray
            { get; set; }
        public const ulong ARGS_PARAM_MEMORY_ARRAY = 0x0000000000000001;
            public uint Id
            { get; set; }
        public const ulong ARGS_PARAM_ID = 0x0000000000000002;
            public ushort Array
            { get; set; }
        public const ulong ARGS_PARAM_ARRAY = 0x0000000000000004;
            public string BankLocator
            { get; set; }
        public const ulong ARGS_PARAM_BANK_LOCATOR = 0x0000000000000008;
            public string Capacity
            { get; set; }
        public const ulong ARGS_PARAM_CAPACITY = 0x0000000000000010;
            public string Clock
            { get; set; }
        public const ulong ARGS_PARAM_CLOCK = 0x0000000000000020;
            public string Dn
            { get; set; }
        public const ulong ARGS_PARAM_DN = 0x0000000000000040;
            public string FormFactor
            { get; set; }
        public const ulong ARGS_PARAM_FORM_FACTOR = 0x0000000000000080;
            public string Location
            { get; set; }
        public const ulong ARGS_PARAM_LOCATION = 0x0000000000000100;
            public string MemoryTypeDetail
            { get; set; }
        public const ulong ARGS_PARAM_MEMORY_TYPE_DETAIL = 0x0000000000000200;
            public string Model
            { get; set; }
        public const ulong ARGS_PARAM_MODEL = 0x0000000000000400;
            public string OperState
            { get; set; }
        public const ulong ARGS_PARAM_OPER_STATE = 0x0000000000000800;
            public string Operability
            { get; set; }
        public const ulong ARGS_PARAM_OPERABILITY = 0x0000000000001000;
            public string Presence
            { get; set; }
        public const ulong ARGS_PARAM_PRESENCE = 0x0000000000002000;
            public string Serial
            { get; set; }
        public const ulong ARGS_PARAM_SERIAL = 0x0000000000004000;
            public string Type
            { get; set; }
        public const ulong ARGS_PARAM_TYPE = 0x0000000000008000;
            public string Vendor
            { get; set; }
        public const ulong ARGS_PARAM_VENDOR = 0x0000000000010000;
            public string Visibility
            { get; set; }
        public const ulong ARGS_PARAM_VISIBILITY = 0x0000000000020000;
            public string Width
            { get; set; }
        public const ulong ARGS_PARAM_WIDTH = 0x0000000000040000;
            public SwitchParameter Hierarchy
            { get; set; }
        public const ulong ARGS_PARAM_HIERARCHY = 0x0000000000080000;
            public string Filter
            { get; set; }
        public const ulong ARGS_PARAM_FILTER = 0x0000000000100000;
            public System.Collections.Hashtable XtraProperty
            { get; set; }
        /// <summary>
        /// This is the highest bit in use, bit 21; a further parameter would need 0x400000 to stay
        /// distinct.
        /// </summary>
        public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x0000000000200000;
        }
    }
}
