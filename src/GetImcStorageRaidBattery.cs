/*
 * Defines a PowerShell Get cmdlet that queries storageRaidBattery managed objects over a
 * connection handle. GetCmdletArgs copies the parameters PowerShell bound into an argument object,
 * and its BoundParameters bit mask records which ones were supplied. ProcessUcsRTask reads that
 * mask to build one AND per argument set. Each AND holds equality conditions, a dn-prefix match
 * under a piped StorageController and any user Filter. The per-set ANDs are joined by an OR,
 * wrapped in a FilterFilter and sent in a single ConfigResolveClass request, whose response goes
 * to CmdletUtils.HandleConfigResolveClass as StorageRaidBattery. DeductImcHandle takes the handle
 * from a piped controller when that controller carries one.
 */
using System;
using System.Management.Automation;
using Calranex.Imc;
using Calranex.Imc.Cmdlets;
namespace Calranex.Imc.Cmdlets {
/// <summary>
/// Declares the types the cmdlet may emit, for PowerShell's type inference. The default parameter
/// set is All, so without a piped StorageController the query is not scoped to a controller.
/// </summary>
[OutputType(new Type[] { typeof(StorageRaidBattery), typeof(ManagedObject) })]
[Cmdlet(VERB, NOUN, DefaultParameterSetName = GetImcStorageRaidBatteryArgs.ARGS_PARAM_SET_ALL)]
public class GetImcStorageRaidBattery : UcsRConnCmdlet {
  // Holds one invocation's parameters apart from the cmdlet instance, so several of these objects
  // can be handed to ProcessUcsRTask together. A property's value only counts when its bit is set
  // in BoundParameters.
  protected class GetImcStorageRaidBatteryArgs : UcsRConnCmdlet.UcsRCmdletArgs {
    /// <summary>
    /// Parameter set names: All is the default, and StorageController is the set selected by
    /// binding a controller.
    /// </summary>
    public const string ARGS_PARAM_SET_ALL = "All";
    public const string ARGS_PARAM_SET_STORAGE_CONTROLLER = "StorageController";
    /// <summary>
    /// Each constant is a distinct single bit, so GetCmdletArgs combines them with | and
    /// ProcessUcsRTask tests them with IsBound. The 32 flags fill bits 0 through 31 of the ulong.
    /// Example: binding Health and Dn yields 0x10000 | 0x1000 = 0x11000.
    /// </summary>
    public const ulong ARGS_PARAM_STORAGE_CONTROLLER = 0x0000000000000001;
    public const ulong ARGS_PARAM_ABSOLUTE_STATE_OF_CHARGE = 0x0000000000000002;
    public const ulong ARGS_PARAM_ADMIN_ACTION = 0x0000000000000004;
    public const ulong ARGS_PARAM_BATTERY_PRESENT = 0x0000000000000008;
    public const ulong ARGS_PARAM_BATTERY_STATUS = 0x0000000000000010;
    public const ulong ARGS_PARAM_BATTERY_TYPE = 0x0000000000000020;
    public const ulong ARGS_PARAM_CHARGING_STATE = 0x0000000000000040;
    public const ulong ARGS_PARAM_COMPLETED_CHARGE_CYCLES = 0x0000000000000080;
    public const ulong ARGS_PARAM_CURRENT = 0x0000000000000100;
    public const ulong ARGS_PARAM_DATE_OF_MANUFACTURE = 0x0000000000000200;
    public const ulong ARGS_PARAM_DESIGN_CAPACITY = 0x0000000000000400;
    public const ulong ARGS_PARAM_DESIGN_VOLTAGE = 0x0000000000000800;
    public const ulong ARGS_PARAM_DN = 0x0000000000001000;
    public const ulong ARGS_PARAM_EXPECTED_MARGIN_OF_ERROR = 0x0000000000002000;
    public const ulong ARGS_PARAM_FIRMWARE_VERSION = 0x0000000000004000;
    public const ulong ARGS_PARAM_FULL_CAPACITY = 0x0000000000008000;
    public const ulong ARGS_PARAM_HEALTH = 0x0000000000010000;
    public const ulong ARGS_PARAM_LEARN_CYCLE_REQUESTED = 0x0000000000020000;
    public const ulong ARGS_PARAM_LEARN_CYCLE_STATUS = 0x0000000000040000;
    public const ulong ARGS_PARAM_LEARN_MODE = 0x0000000000080000;
    public const ulong ARGS_PARAM_MANUFACTURER = 0x0000000000100000;
    public const ulong ARGS_PARAM_NEXT_LEARN_CYCLE = 0x0000000000200000;
    public const ulong ARGS_PARAM_RELATIVE_STATE_OF_CHARGE = 0x0000000000400000;
    public const ulong ARGS_PARAM_REMAINING_CAPACITY = 0x0000000000800000;
    public const ulong ARGS_PARAM_RETENTION_TIME = 0x0000000001000000;
    public const ulong ARGS_PARAM_SERIAL_NUMBER = 0x0000000002000000;
    public const ulong ARGS_PARAM_TEMPERATURE = 0x0000000004000000;
    public const ulong ARGS_PARAM_TEMPERATURE_HIGH = 0x0000000008000000;
    public const ulong ARGS_PARAM_VOLTAGE = 0x0000000010000000;
    /// <summary>
    /// Hierarchy, Filter and XtraProperty are flagged like the property values but do not become
    /// plain equality conditions; each has its own handling in ProcessUcsRTask.
    /// </summary>
    public const ulong ARGS_PARAM_HIERARCHY = 0x0000000020000000;
    public const ulong ARGS_PARAM_FILTER = 0x0000000040000000;
    public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x0000000080000000;

    /// <summary>
    /// The controller is used only for its Dn, which becomes a prefix match rather than an equality
    /// condition.
    /// </summary>
    public StorageController StorageController {get;set;}
    public string AbsoluteStateOfCharge {get;set;}
    public string AdminAction {get;set;}
    public string BatteryPresent {get;set;}
    public string BatteryStatus {get;set;}
    public string BatteryType {get;set;}
    public string ChargingState {get;set;}
    public string CompletedChargeCycles {get;set;}
    public string Current {get;set;}
    public string DateOfManufacture {get;set;}
    public string DesignCapacity {get;set;}
    public string DesignVoltage {get;set;}
    public string Dn {get;set;}
    public string ExpectedMarginOfError {get;set;}
    public string FirmwareVersion {get;set;}
    public string FullCapacity {get;set;}
    public string Health {get;set;}
    public string LearnCycleRequested {get;set;}
    public string LearnCycleStatus {get;set;}
    public string LearnMode {get;set;}
    public string Manufacturer {get;set;}
    public string NextLearnCycle {get;set;}
    public string RelativeStateOfCharge {get;set;}
    public string RemainingCapacity {get;set;}
    public string RetentionTime {get;set;}
    public string SerialNumber {get;set;}
    public string Temperature {get;set;}
    public string TemperatureHigh {get;set;}
    public string Voltage {get;set;}
    public SwitchParameter Hierarchy {get;set;}
    
      
    /// <summary>
    /// Raw filter text, parsed later by CmdletUtils.ConvertToAbstractFilter against the
    /// storageRaidBattery class.
    /// </summary>
    public string Filter {get;set;}
    
      
    /// <summary>
    /// Extra attribute/value pairs for attributes that have no dedicated parameter; the keys are
    /// read as strings in ProcessUcsRTask.
    /// </summary>
    public System.Collections.Hashtable XtraProperty {get;set;}
  }
  // VERB and NOUN feed the Cmdlet attribute, which gives the command name
  // Get-ImcStorageRaidBattery.
  private const string VERB = "Get";
  private const string NOUN = "ImcStorageRaidBattery";
  // Backing fields for the public parameters. PowerShell's binder writes them through the setters,
  // and GetCmdletArgs copies the bound ones into the argument object.
  private StorageController storageController;
  private string absoluteStateOfCharge;
  private string adminAction;
  private string batteryPresent;
  private string batteryStatus;
  private string batteryType;
  private string chargingState;
  private string completedChargeCycles;
  private string current;
  private string dateOfManufacture;
  private string designCapacity;
  private string designVoltage;
  private string dn;
  private string expectedMarginOfError;
  private string firmwareVersion;
  private string fullCapacity;
  private string health;
  private string learnCycleRequested;
  private string learnCycleStatus;
  private string learnMode;
  private string manufacturer;
  private string nextLearnCycle;
  private string relativeStateOfCharge;
  private string remainingCapacity;
  private string retentionTime;
  private string serialNumber;
  private string temperature;
  private string temperatureHigh;
  private string voltage;
  private SwitchParameter hierarchy;
  private string filter;
  private System.Collections.Hashtable xtraProperty;
  // Returns CombineArgs for every handle and argument set without inspecting either.
  // ProcessUcsRTask accepts an array of argument sets and merges them into one request.
  protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs,
                                                   UcsRConnCmdlet.UcsRCmdletArgs cmdletArgs) {
    return UcsRTaskType.CombineArgs;
  }

  // Builds one query from all argument sets, with each set contributing at most one OR branch,
  // then issues a single ConfigResolveClass call for the class. Example: set A binds Health and
  // set B binds SerialNumber and Voltage. A adds its lone EqFilter directly, B adds an AND of two
  // EqFilters passed through HandleFilterMaxComponentLimit, and the OR of both goes into the
  // FilterFilter.
  protected static void ProcessUcsRTask(UcsRTask task,
                                        ImcHandle hUcs,
                                        UcsRConnCmdlet.UcsRCmdletArgs[] cmdletArgs,
                                        UcsRControlBlock cb) {
    // Collects one branch per argument set; a set that yields no condition adds nothing here.
    OrFilter orFilter = new OrFilter(); 
    foreach (UcsRCmdletArgs arg in cmdletArgs) {
      // The cast relies on each element being a GetImcStorageRaidBatteryArgs, as built by
      // GetCmdletArgs, because args is used below without a null check.
      GetImcStorageRaidBatteryArgs args = arg as GetImcStorageRaidBatteryArgs;
      string filterDn = null;
      // The controller's Dn is captured here but is only added after all equality conditions, as a
      // wildcard prefix test.
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_STORAGE_CONTROLLER)) {
        filterDn = ((ManagedObject)(args.StorageController)).Dn;
      }                                                                                                                                      
      // Holds every condition for this one set, so an object must match all of them to fall in
      // this set's branch.
      AndFilter andFilter = new AndFilter();
      // Each bound property becomes an exact EqFilter on the same-named camel-case attribute of
      // storageRaidBattery. ToString on a string returns the same string, so the value is sent as
      // given. An unbound property adds nothing.
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_ABSOLUTE_STATE_OF_CHARGE)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "absoluteStateOfCharge", Value = args.AbsoluteStateOfCharge.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_ADMIN_ACTION)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "adminAction", Value = args.AdminAction.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_BATTERY_PRESENT)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "batteryPresent", Value = args.BatteryPresent.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_BATTERY_STATUS)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "batteryStatus", Value = args.BatteryStatus.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_BATTERY_TYPE)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "batteryType", Value = args.BatteryType.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_CHARGING_STATE)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "chargingState", Value = args.ChargingState.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_COMPLETED_CHARGE_CYCLES)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "completedChargeCycles", Value = args.CompletedChargeCycles.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_CURRENT)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "current", Value = args.Current.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_DATE_OF_MANUFACTURE)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "dateOfManufacture", Value = args.DateOfManufacture.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_DESIGN_CAPACITY)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "designCapacity", Value = args.DesignCapacity.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_DESIGN_VOLTAGE)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "designVoltage", Value = args.DesignVoltage.ToString()});
      }
      // Dn is an exact match, unlike the StorageController prefix match below; when both are bound
      // they sit in the same AND, so an object must satisfy both.
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_DN)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "dn", Value = args.Dn.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_EXPECTED_MARGIN_OF_ERROR)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "expectedMarginOfError", Value = args.ExpectedMarginOfError.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_FIRMWARE_VERSION)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "firmwareVersion", Value = args.FirmwareVersion.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_FULL_CAPACITY)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "fullCapacity", Value = args.FullCapacity.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_HEALTH)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "health", Value = args.Health.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_LEARN_CYCLE_REQUESTED)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "learnCycleRequested", Value = args.LearnCycleRequested.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_LEARN_CYCLE_STATUS)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "learnCycleStatus", Value = args.LearnCycleStatus.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_LEARN_MODE)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "learnMode", Value = args.LearnMode.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_MANUFACTURER)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "manufacturer", Value = args.Manufacturer.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_NEXT_LEARN_CYCLE)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "nextLearnCycle", Value = args.NextLearnCycle.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_RELATIVE_STATE_OF_CHARGE)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "relativeStateOfCharge", Value = args.RelativeStateOfCharge.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_REMAINING_CAPACITY)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "remainingCapacity", Value = args.RemainingCapacity.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_RETENTION_TIME)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "retentionTime", Value = args.RetentionTime.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_SERIAL_NUMBER)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "serialNumber", Value = args.SerialNumber.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_TEMPERATURE)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "temperature", Value = args.Temperature.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_TEMPERATURE_HIGH)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "temperatureHigh", Value = args.TemperatureHigh.ToString()});
      }
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_VOLTAGE)) {
        andFilter.AddChild(new EqFilter() {
             Class = "storageRaidBattery", Property = "voltage", Value = args.Voltage.ToString()});
      }
      // Adds one EqFilter per usable XtraProperty entry, in the Hashtable's enumeration order.
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_XTRA_PROPERTY)) {
        // Keys are enumerated as string, so a non-string key throws InvalidCastException at this
        // loop.
        foreach (string prop in args.XtraProperty.Keys) {
          // Null or empty keys are skipped rather than producing a condition on an empty attribute
          // name.
          if (!String.IsNullOrEmpty(prop)) {
            // The attribute name is FirstCharLower applied to the key, and a null value is
            // compared as the empty string. Example: @{ Foo = $null } adds an EqFilter with
            // Property FirstCharLower("Foo") and Value "".
            andFilter.AddChild(new EqFilter() {
               Class = "storageRaidBattery", Property = CmdletUtils.FirstCharLower(prop), Value = args.XtraProperty[prop] == null ? "" : args.XtraProperty[prop].ToString()});
          }
        }
      }
      // Anchors the escaped controller Dn at the start and requires a trailing slash. Only objects
      // strictly below that controller then match: not the controller itself, and not a sibling
      // whose Dn merely begins with the same text. Example: a controller Dn of a/b gives ^a/b/,
      // which matches a/b/c but not a/bc.
      if (!String.IsNullOrEmpty(filterDn)) {
        andFilter.AddChild(new WcardFilter() {
          Class = "storageRaidBattery",
          Property = "dn",
          Value = "^" + System.Text.RegularExpressions.Regex.Escape(filterDn) + "/"
        });
      }
      // A user Filter string is converted into a filter tree for storageRaidBattery, adjusted by
      // FixFilter, and then ANDed with this set's other conditions.
      if (args.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_FILTER)) {
        // The class name passed here ties the parsed property names to storageRaidBattery, the
        // same class used by every EqFilter above.
        AbstractFilter abstractFilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "storageRaidBattery");
        CmdletUtils.FixFilter(abstractFilter, "storageRaidBattery");
        andFilter.AddChild(abstractFilter);
      }
      // With more than one condition, the AND is passed through HandleFilterMaxComponentLimit
      // together with the handle before it joins the OR. With exactly one, the lone child is moved
      // up so no single-child AND is sent. With none, this set contributes nothing.
      if (andFilter.GetChildCount() > 1) {
                 orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
      } else if (andFilter.GetChildCount() == 1) {
        // GetChild yields the single child in this branch, so the loop body runs once.
        foreach (AbstractFilter abstractFilter in andFilter.GetChild<AbstractFilter>()) {
          orFilter.AddChild(abstractFilter);
        }
      }
    }

    
    // Stays null when no argument set produced any condition, and that null is what
    // ConfigResolveClass then receives.
    FilterFilter filterFilter = null;

    // Collapses the OR the same way each set's AND was collapsed: several branches go through
    // HandleFilterMaxComponentLimit, while a single branch is placed in the FilterFilter directly.
    if (orFilter.GetChildCount() > 1) {
      filterFilter = new FilterFilter();
      filterFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
    } else if (orFilter.GetChildCount() == 1) {
      filterFilter = new FilterFilter();
      foreach (AbstractFilter filter in orFilter.GetChild<AbstractFilter>()) {
        filterFilter.AddChild(filter);
      } 
    }

    // Only the first argument set decides Hierarchy, and Hierarchy bound on later sets is ignored.
    // cmdletArgs must hold at least one element, or this index throws IndexOutOfRangeException.
    GetImcStorageRaidBatteryArgs cmdletArgs1 = cmdletArgs[0] as GetImcStorageRaidBatteryArgs;

    
    // Hierarchy is tested by its bound bit, not its value, and is passed as the string "true" or
    // "false". So -Hierarchy:$false, being bound, also sends "true". cb.DumpXml is forwarded from
    // the control block.
    ConfigResolveClass crc = MethodFactory.ConfigResolveClass(hUcs,
                          "storageRaidBattery", filterFilter, cmdletArgs1.IsBound(GetImcStorageRaidBatteryArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false",
                          cb.DumpXml);

    // Hands the request to CmdletUtils.HandleConfigResolveClass typed as StorageRaidBattery,
    // together with the task, handle and control block.
    CmdletUtils.HandleConfigResolveClass<StorageRaidBattery >(task, hUcs, crc, cb);
  }                

  // Mandatory only in the StorageController set and taken from the pipeline, so piping a
  // controller selects that set and binds each piped object in turn.
  [Parameter(ParameterSetName = GetImcStorageRaidBatteryArgs.ARGS_PARAM_SET_STORAGE_CONTROLLER, Mandatory = true, ValueFromPipeline = true)]
  public StorageController StorageController {
    get { return storageController; }
    set { storageController = value; }
  }


  // Equality-filter parameter: ValidateLength accepts 0 to 510 characters, and a bound value is
  // sent as text in an EqFilter with no type conversion.
  [Parameter()]
  [ValidateLength(0, 510)]
  public string AbsoluteStateOfCharge {
    get { return absoluteStateOfCharge; }
    set { absoluteStateOfCharge = value; }
  }

  // ValidateSet with IgnoreCase = false accepts only these three values, in exactly this case;
  // PowerShell rejects any other value before the setter runs.
  [Parameter()]
  [ValidateSet("disable-auto-learn", "enable-auto-learn", "start-learn-cycle", IgnoreCase= false)]
  public string AdminAction {
    get { return adminAction; }
    set { adminAction = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string BatteryPresent {
    get { return batteryPresent; }
    set { batteryPresent = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string BatteryStatus {
    get { return batteryStatus; }
    set { batteryStatus = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string BatteryType {
    get { return batteryType; }
    set { batteryType = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string ChargingState {
    get { return chargingState; }
    set { chargingState = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string CompletedChargeCycles {
    get { return completedChargeCycles; }
    set { completedChargeCycles = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string Current {
    get { return current; }
    set { current = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string DateOfManufacture {
    get { return dateOfManufacture; }
    set { dateOfManufacture = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string DesignCapacity {
    get { return designCapacity; }
    set { designCapacity = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string DesignVoltage {
    get { return designVoltage; }
    set { designVoltage = value; }
  }

  // Dn is limited to 255 characters, half the 510 allowed for the other text parameters.
  [Dn]
  [Parameter()]
  [ValidateLength(0, 255)]
  public string Dn {
    get { return dn; }
    set { dn = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string ExpectedMarginOfError {
    get { return expectedMarginOfError; }
    set { expectedMarginOfError = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string FirmwareVersion {
    get { return firmwareVersion; }
    set { firmwareVersion = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string FullCapacity {
    get { return fullCapacity; }
    set { fullCapacity = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string Health {
    get { return health; }
    set { health = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string LearnCycleRequested {
    get { return learnCycleRequested; }
    set { learnCycleRequested = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string LearnCycleStatus {
    get { return learnCycleStatus; }
    set { learnCycleStatus = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string LearnMode {
    get { return learnMode; }
    set { learnMode = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string Manufacturer {
    get { return manufacturer; }
    set { manufacturer = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string NextLearnCycle {
    get { return nextLearnCycle; }
    set { nextLearnCycle = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string RelativeStateOfCharge {
    get { return relativeStateOfCharge; }
    set { relativeStateOfCharge = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string RemainingCapacity {
    get { return remainingCapacity; }
    set { remainingCapacity = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string RetentionTime {
    get { return retentionTime; }
    set { retentionTime = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string SerialNumber {
    get { return serialNumber; }
    set { serialNumber = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string Temperature {
    get { return temperature; }
    set { temperature = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string TemperatureHigh {
    get { return temperatureHigh; }
    set { temperatureHigh = value; }
  }

  [Parameter()]
  [ValidateLength(0, 510)]
  public string Voltage {
    get { return voltage; }
    set { voltage = value; }
  }

  // Downstream, only whether this switch is bound matters, and only on the first argument set.
  [Parameter()]
  public SwitchParameter Hierarchy {
    get { return hierarchy; }
    set { hierarchy = value; }
  }


  // Free-form filter text with no length validation, converted in ProcessUcsRTask.
  [Parameter()]
  public string Filter {
    get { return filter; }
    set { filter = value; }
  }

  // Extra attribute/value pairs that become EqFilters; values may be null, but keys must be
  // non-empty strings to take effect.
  [Parameter()]
  public System.Collections.Hashtable XtraProperty {
    get { return xtraProperty; }
    set { xtraProperty = value; }
  }
  // Copies only the parameters PowerShell actually bound into a new argument object and sets each
  // one's bit. ProcessUcsRTask can therefore tell an unbound parameter from one bound to an empty
  // string. Unbound properties keep their defaults, with their bits clear.
  protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs) {
    GetImcStorageRaidBatteryArgs args = new GetImcStorageRaidBatteryArgs();
    // ParameterSetName records whether the call came through All or StorageController.
    args.ParameterSetName = ParameterSetName;
    // Each check passes the property name as a string and pairs it with its bit constant. Renaming
    // a parameter means updating the name here, the constant here, and the matching IsBound test
    // in ProcessUcsRTask.
    if (IsBound("StorageController")) {
      args.StorageController = this.storageController;
      // The |= adds this bit without clearing bits set by earlier checks.
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_STORAGE_CONTROLLER;
    }

    if (IsBound("AbsoluteStateOfCharge")) {
      args.AbsoluteStateOfCharge = this.absoluteStateOfCharge;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_ABSOLUTE_STATE_OF_CHARGE;
    }

    if (IsBound("AdminAction")) {
      args.AdminAction = this.adminAction;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_ADMIN_ACTION;
    }

    if (IsBound("BatteryPresent")) {
      args.BatteryPresent = this.batteryPresent;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_BATTERY_PRESENT;
    }

    if (IsBound("BatteryStatus")) {
      args.BatteryStatus = this.batteryStatus;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_BATTERY_STATUS;
    }

    if (IsBound("BatteryType")) {
      args.BatteryType = this.batteryType;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_BATTERY_TYPE;
    }

    if (IsBound("ChargingState")) {
      args.ChargingState = this.chargingState;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_CHARGING_STATE;
    }

    if (IsBound("CompletedChargeCycles")) {
      args.CompletedChargeCycles = this.completedChargeCycles;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_COMPLETED_CHARGE_CYCLES;
    }

    if (IsBound("Current")) {
      args.Current = this.current;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_CURRENT;
    }

    if (IsBound("DateOfManufacture")) {
      args.DateOfManufacture = this.dateOfManufacture;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_DATE_OF_MANUFACTURE;
    }

    if (IsBound("DesignCapacity")) {
      args.DesignCapacity = this.designCapacity;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_DESIGN_CAPACITY;
    }

    if (IsBound("DesignVoltage")) {
      args.DesignVoltage = this.designVoltage;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_DESIGN_VOLTAGE;
    }

    if (IsBound("Dn")) {
      args.Dn = this.dn;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_DN;
    }

    if (IsBound("ExpectedMarginOfError")) {
      args.ExpectedMarginOfError = this.expectedMarginOfError;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_EXPECTED_MARGIN_OF_ERROR;
    }

    if (IsBound("FirmwareVersion")) {
      args.FirmwareVersion = this.firmwareVersion;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_FIRMWARE_VERSION;
    }

    if (IsBound("FullCapacity")) {
      args.FullCapacity = this.fullCapacity;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_FULL_CAPACITY;
    }

    if (IsBound("Health")) {
      args.Health = this.health;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_HEALTH;
    }

    if (IsBound("LearnCycleRequested")) {
      args.LearnCycleRequested = this.learnCycleRequested;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_LEARN_CYCLE_REQUESTED;
    }

    if (IsBound("LearnCycleStatus")) {
      args.LearnCycleStatus = this.learnCycleStatus;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_LEARN_CYCLE_STATUS;
    }

    if (IsBound("LearnMode")) {
      args.LearnMode = this.learnMode;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_LEARN_MODE;
    }

    if (IsBound("Manufacturer")) {
      args.Manufacturer = this.manufacturer;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_MANUFACTURER;
    }

    if (IsBound("NextLearnCycle")) {
      args.NextLearnCycle = this.nextLearnCycle;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_NEXT_LEARN_CYCLE;
    }

    if (IsBound("RelativeStateOfCharge")) {
      args.RelativeStateOfCharge = this.relativeStateOfCharge;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_RELATIVE_STATE_OF_CHARGE;
    }

    if (IsBound("RemainingCapacity")) {
      args.RemainingCapacity = this.remainingCapacity;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_REMAINING_CAPACITY;
    }

    if (IsBound("RetentionTime")) {
      args.RetentionTime = this.retentionTime;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_RETENTION_TIME;
    }

    if (IsBound("SerialNumber")) {
      args.SerialNumber = this.serialNumber;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_SERIAL_NUMBER;
    }

    if (IsBound("Temperature")) {
      args.Temperature = this.temperature;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_TEMPERATURE;
    }

    if (IsBound("TemperatureHigh")) {
      args.TemperatureHigh = this.temperatureHigh;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_TEMPERATURE_HIGH;
    }

    if (IsBound("Voltage")) {
      args.Voltage = this.voltage;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_VOLTAGE;
    }

    // The switch value is copied, but ProcessUcsRTask reads only this bit.
    if (IsBound("Hierarchy")) {
      args.Hierarchy = this.hierarchy;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_HIERARCHY;
    }

    if (IsBound("Filter")) {
      args.Filter = this.filter;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_FILTER;
    }

    if (IsBound("XtraProperty")) {
      args.XtraProperty = this.xtraProperty;
      args.BoundParameters |= GetImcStorageRaidBatteryArgs.ARGS_PARAM_XTRA_PROPERTY;
    } 

    return args;
  }

  // Returns a one-element array holding the piped StorageController's handle when the controller
  // and its handle are both non-null, and null otherwise.
  protected override ImcHandle[] DeductImcHandle() {
    // GetHandle is called twice, once for the null test and once for the returned array.
    if (storageController != null && storageController.GetHandle() != null) {
          return new ImcHandle[] {storageController.GetHandle()};
    }
    return null;
  }

  // Forwards to the static ProcessUcsRTask with the base class's cb control block. Because that
  // method is static, it depends only on the handle and argument sets passed in, not on this
  // instance's fields.
  protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs) {
    ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
  }
}
}
