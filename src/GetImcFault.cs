namespace Calranex.Imc.Cmdlets {
using System;
using System.Management.Automation;
using System.Collections;
using Calranex.Imc;

///<summary>
///Gets MO faultInst
///</summary>

[Cmdlet(VerbsCommon.Get, "ImcFault", DefaultParameterSetName="All")]
[OutputType(typeof(FaultInst), typeof(ManagedObject))]
public class GetImcFault : UcsRConnCmdlet {
  private const string VERB = "Get";
  private const string NOUN = "ImcFault";

  // Parameter set names.

  protected class GetImcFaultArgs: UcsRCmdletArgs {
    /// <summary>
    /// The parent parameter sets share their names with the parameters themselves. GetCmdletArgs
    /// relies on this when it calls IsBound with a set name.
    /// </summary>
    public const string ARGS_PARAM_SET_ADAPTOR_UNIT = "AdaptorUnit";
    public const string ARGS_PARAM_SET_ALL = "All";
    public const string ARGS_PARAM_SET_COMPUTE_BOARD = "ComputeBoard";
    public const string ARGS_PARAM_SET_FAN = "Fan";
    public const string ARGS_PARAM_SET_MEMORY_ARRAY = "MemoryArray";
    public const string ARGS_PARAM_SET_MEMORY_UNIT = "MemoryUnit";
    public const string ARGS_PARAM_SET_PCI_EQUIP_SLOT = "PciEquipSlot";
    public const string ARGS_PARAM_SET_POWER_BUDGET = "PowerBudget";
    public const string ARGS_PARAM_SET_PROCESSOR_UNIT = "ProcessorUnit";
    public const string ARGS_PARAM_SET_PSU = "Psu";
    public const string ARGS_PARAM_SET_RACK_UNIT = "RackUnit";
    public const string ARGS_PARAM_SET_STORAGE_CONTROLLER = "StorageController";
    public const string ARGS_PARAM_SET_STORAGE_FLEX_FLASH_CONTROLLER = "StorageFlexFlashController";
    public const string ARGS_PARAM_SET_STORAGE_FLEX_FLASH_PHYSICAL_DRIVE = "StorageFlexFlashPhysicalDrive";
    public const string ARGS_PARAM_SET_STORAGE_FLEX_FLASH_VIRTUAL_DRIVE = "StorageFlexFlashVirtualDrive";
    public const string ARGS_PARAM_SET_STORAGE_LOCAL_DISK = "StorageLocalDisk";
    public const string ARGS_PARAM_SET_STORAGE_RAID_BATTERY = "StorageRaidBattery";
    public const string ARGS_PARAM_SET_STORAGE_VIRTUAL_DRIVE = "StorageVirtualDrive";
    public const string ARGS_PARAM_SET_SYSDEBUG_MEP_LOG = "SysdebugMEpLog";

    //Constants for bounding flags.
    public const ulong ARGS_PARAM_ADAPTOR_UNIT = 0x0000000000000001;
    public const ulong ARGS_PARAM_COMPUTE_BOARD = 0x0000000000000002;
    public const ulong ARGS_PARAM_RACK_UNIT = 0x0000000000000004;
    public const ulong ARGS_PARAM_FAN = 0x0000000000000008;
    public const ulong ARGS_PARAM_PSU = 0x0000000000000010;
    public const ulong ARGS_PARAM_MEMORY_ARRAY = 0x0000000000000020;
    public const ulong ARGS_PARAM_MEMORY_UNIT = 0x0000000000000040;
    public const ulong ARGS_PARAM_PCI_EQUIP_SLOT = 0x0000000000000080;
    public const ulong ARGS_PARAM_POWER_BUDGET = 0x0000000000000100;
    public const ulong ARGS_PARAM_PROCESSOR_UNIT = 0x0000000000000200;
    public const ulong ARGS_PARAM_STORAGE_CONTROLLER = 0x0000000000000400;
    public const ulong ARGS_PARAM_STORAGE_FLEX_FLASH_CONTROLLER = 0x0000000000000800;
    public const ulong ARGS_PARAM_STORAGE_FLEX_FLASH_PHYSICAL_DRIVE = 0x0000000000001000;
    public const ulong ARGS_PARAM_STORAGE_FLEX_FLASH_VIRTUAL_DRIVE = 0x0000000000002000;
    public const ulong ARGS_PARAM_STORAGE_LOCAL_DISK = 0x0000000000004000;
    public const ulong ARGS_PARAM_STORAGE_RAID_BATTERY = 0x0000000000008000;
    public const ulong ARGS_PARAM_STORAGE_VIRTUAL_DRIVE = 0x0000000000010000;
    public const ulong ARGS_PARAM_SYSDEBUG_MEP_LOG = 0x0000000000020000;
    public const ulong ARGS_PARAM_LIMIT_SCOPE = 0x0000000000040000;
    public const ulong ARGS_PARAM_CODE = 0x0000000000080000;
    public const ulong ARGS_PARAM_ACK = 0x0000000000100000;
    public const ulong ARGS_PARAM_AFFECTED_DN = 0x0000000000200000;
    public const ulong ARGS_PARAM_CAUSE = 0x0000000000400000;
    public const ulong ARGS_PARAM_CHANGE_SET = 0x0000000000800000;
    public const ulong ARGS_PARAM_CREATED = 0x0000000001000000;
    public const ulong ARGS_PARAM_DESCR = 0x0000000002000000;
    public const ulong ARGS_PARAM_DN = 0x0000000004000000;
    public const ulong ARGS_PARAM_HIGHEST_SEVERITY = 0x0000000008000000;
    public const ulong ARGS_PARAM_ID = 0x0000000010000000;
    public const ulong ARGS_PARAM_LAST_TRANSITION = 0x0000000020000000;
    public const ulong ARGS_PARAM_LC = 0x0000000040000000;
    public const ulong ARGS_PARAM_OCCUR = 0x0000000080000000;
    public const ulong ARGS_PARAM_ORIG_SEVERITY = 0x0000000100000000;
    public const ulong ARGS_PARAM_PREV_SEVERITY = 0x0000000200000000;
    public const ulong ARGS_PARAM_RULE = 0x0000000400000000;
    public const ulong ARGS_PARAM_SEVERITY = 0x0000000800000000;
    public const ulong ARGS_PARAM_TAGS = 0x0000001000000000;
    public const ulong ARGS_PARAM_TYPE = 0x0000002000000000;
    public const ulong ARGS_PARAM_HIERARCHY = 0x0000004000000000;
    public const ulong ARGS_PARAM_FILTER = 0x0000008000000000;
    public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x0000010000000000;

    public AdaptorUnit AdaptorUnit {
      get; set;
    }
    public ComputeBoard ComputeBoard {
      get; set;
    }
    public ComputeRackUnit RackUnit {
      get; set;
    }
    public EquipmentFan Fan {
      get; set;
    }
    public EquipmentPsu Psu {
      get; set;
    }
    public MemoryArray MemoryArray {
      get; set;
    }
    public MemoryUnit MemoryUnit {
      get; set;
    }
    public PciEquipSlot PciEquipSlot {
      get; set;
    }
    public PowerBudget PowerBudget {
      get; set;
    }
    public ProcessorUnit ProcessorUnit {
      get; set;
    }
    public StorageController StorageController {
      get; set;
    }
    public StorageFlexFlashController StorageFlexFlashController {
      get; set;
    }
    public StorageFlexFlashPhysicalDrive StorageFlexFlashPhysicalDrive {
      get; set;
    }
    public StorageFlexFlashVirtualDrive StorageFlexFlashVirtualDrive {
      get; set;
    }
    public StorageLocalDisk StorageLocalDisk {
      get; set;
    }
    public StorageRaidBattery StorageRaidBattery {
      get; set;
    }
    public StorageVirtualDrive StorageVirtualDrive {
      get; set;
    }
    public SysdebugMEpLog SysdebugMEpLog {
      get; set;
    }
    public SwitchParameter LimitScope {
      get; set;
    }
    public string Code {
      get; set;
    }
    public string Ack {
      get; set;
    }
    public string AffectedDN {
      get; set;
    }
    public string Cause {
      get; set;
    }
    public string ChangeSet {
      get; set;
    }
    public string Created {
      get; set;
    }
    public string Descr {
      get; set;
    }
    public string Dn {
      get; set;
    }
    public string HighestSeverity {
      get; set;
    }
    public ulong Id {
      get; set;
    }
    public string LastTransition {
      get; set;
    }
    public string Lc {
      get; set;
    }
    public ushort Occur {
      get; set;
    }
    public string OrigSeverity {
      get; set;
    }
    public string PrevSeverity {
      get; set;
    }
    public string Rule {
      get; set;
    }
    public string Severity {
      get; set;
    }
    public string Tags {
      get; set;
    }
    public string Type {
      get; set;
    }
    public SwitchParameter Hierarchy {
      get; set;
    }
    public string Filter {
      get; set;
    }
    public Hashtable XtraProperty {
      get; set;
    }
  };
  #region Cmdlet Parameters

  /// <summary>
  /// <para>
  /// Sets the Adaptor Unit object that is a manager on a specified endpoint.
  /// This Adaptor Unit object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_ADAPTOR_UNIT,
        Mandatory=true, ValueFromPipeline=true)]
  [MoPattern("adaptorUnit", @"([^/]+)/([^/]+)", @"sys/rack-unit-$1/adaptor-$2")]
  public AdaptorUnit AdaptorUnit {
    get {
      return adaptorUnit;
    }
    set {
      adaptorUnit = value;
    }
  }
  private AdaptorUnit adaptorUnit;

  /// <summary>
  /// <para>
  /// Sets the Compute Board object which defines the behavior for the C-series server board.
  /// This Compute Board object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_COMPUTE_BOARD,
        Mandatory=true, ValueFromPipeline=true)]
  [MoPattern("computeBoard", @"([^/]+)", @"sys/rack-unit-$1/board")]
  public ComputeBoard ComputeBoard {
    get {
      return computeBoard;
    }
    set {
      computeBoard = value;
    }
  }
  private ComputeBoard computeBoard;

  /// <summary>
  /// <para>
  /// Sets the Rack Unit object which identifies the inventory, status, and other details of a rack mount unit.
  /// This Rack Unit object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_RACK_UNIT,
        Mandatory=true, ValueFromPipeline=true)]
  [MoPattern("computeRackUnit",@"([^/]+)", @"sys/rack-unit-$1")]
  public ComputeRackUnit RackUnit {
    get {
      return rackUnit;
    }
    set {
      rackUnit = value;
    }
  }
  private ComputeRackUnit rackUnit;

  /// <summary>
  /// <para>
  /// Sets the Equipment Fan object.
  /// This Equipment Fan object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_FAN,
        Mandatory=true, ValueFromPipeline=true)]
  public EquipmentFan Fan {
    get {
      return fan;
    }
    set {
      fan = value;
    }
  }
  private EquipmentFan fan;

  /// <summary>
  /// <para>
  /// Sets the Equipment Psu object.
  /// This Equipment Psu object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_PSU,
        Mandatory=true, ValueFromPipeline=true)]
  [MoPattern("equipmentPsu", @"([^/]+)/([^/]+)", @"sys/rack-unit-$1/psu-$2")]
  public EquipmentPsu Psu {
    get {
      return psu;
    }
    set {
      psu = value;
    }
  }
  private EquipmentPsu psu;

  /// <summary>
  /// <para>
  /// Sets the Memory Array object that defines a grouping of memory units.
  /// This Memory Array object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_MEMORY_ARRAY,
        Mandatory=true, ValueFromPipeline=true)]
  [MoPattern("memoryArray", @"([^/]+)/([^/]+)", @"sys/rack-unit-$1/board/memarray-$2")]
  public MemoryArray MemoryArray {
    get {
      return memoryArray;
    }
    set {
      memoryArray = value;
    }
  }
  private MemoryArray memoryArray;

  /// <summary>
  /// <para>
  /// Sets the Memory Unit object that describes a memory DIMM that is currently
  /// installed on a device.
  /// This Memory Unit object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_MEMORY_UNIT,
        Mandatory=true, ValueFromPipeline=true)]
  [MoPattern("memoryUnit", @"([^/]+)/([^/]+)/([^/]+)", @"sys/rack-unit-$1/board/memarray-$2/mem-$3")]
  public MemoryUnit MemoryUnit {
    get {
      return memoryUnit;
    }
    set {
      memoryUnit = value;
    }
  }
  private MemoryUnit memoryUnit;

  /// <summary>
  /// <para>
  /// Sets the Pci Equip Slot object that represents a physical PCIe equipment slot.
  /// This Pci Equip Slot object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_PCI_EQUIP_SLOT,
        Mandatory=true, ValueFromPipeline=true)]
  [MoPattern("pciEquipSlot", @"([^/]+)/([^/]+)", @"sys/rack-unit-$1/equipped-slot-$2")]
  public PciEquipSlot PciEquipSlot {
    get {
      return pciEquipSlot;
    }
    set {
      pciEquipSlot = value;
    }
  }
  private PciEquipSlot pciEquipSlot;

  /// <summary>
  /// <para>
  /// Sets the Power Budget object.
  /// This Power Budget object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_POWER_BUDGET,
        Mandatory=true, ValueFromPipeline=true)]
  [MoPattern("powerBudget", @"([^/]+)", @"sys/rack-unit-$1/budget")]
  public PowerBudget PowerBudget {
    get {
      return powerBudget;
    }
    set {
      powerBudget = value;
    }
  }
  private PowerBudget powerBudget;

  /// <summary>
  /// <para>
  /// Sets the Processor Unit object that defines a silicon IC device installed on a device.
  /// This Processor Unit object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_PROCESSOR_UNIT,
        Mandatory=true, ValueFromPipeline=true)]
  [MoPattern("processorUnit", @"([^/]+)/([^/]+)", @"sys/rack-unit-$1/board/cpu-$2")]
  public ProcessorUnit ProcessorUnit {
    get {
      return processorUnit;
    }
    set {
      processorUnit = value;
    }
  }
  private ProcessorUnit processorUnit;

  /// <summary>
  /// <para>
  /// Sets the Storage Controller object that represents a storage controllor on a device.
  /// This Storage Controller object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_CONTROLLER,
        Mandatory=true, ValueFromPipeline=true)]
  public StorageController StorageController {
    get {
      return storageController;
    }
    set {
      storageController = value;
    }
  }
  private StorageController storageController;

  /// <summary>
  /// <para>
  /// Sets the Storage Flex Flash Controller object that represents a storage flex flash controller on a device.
  /// This Storage Flex Flash Controller object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_FLEX_FLASH_CONTROLLER,
        Mandatory=true, ValueFromPipeline=true)]
  [MoPattern("storageFlexFlashController", @"([^/]+)/([^/]+)", @"sys/rack-unit-$1/board/storage-flexflash-$2")]
  public StorageFlexFlashController StorageFlexFlashController {
    get {
      return storageFlexFlashController;
    }
    set {
      storageFlexFlashController = value;
    }
  }
  private StorageFlexFlashController storageFlexFlashController;

  /// <summary>
  /// <para>
  /// Sets the Storage Flex Flash Physical Drive object that represents a storage flex flash physical drive on
  /// a device.
  /// This Storage Flex Flash Physical Drive object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_FLEX_FLASH_PHYSICAL_DRIVE,
        Mandatory=true, ValueFromPipeline=true)]
  [MoPattern("storageFlexFlashPhysicalDrive", @"([^/]+)/([^/]+)/([^/]+)", @"sys/rack-unit-$1/board/storage-flexflash-$2/card-$3")]
  public StorageFlexFlashPhysicalDrive StorageFlexFlashPhysicalDrive {
    get {
      return storageFlexFlashPhysicalDrive;
    }
    set {
      storageFlexFlashPhysicalDrive = value;
    }
  }
  private StorageFlexFlashPhysicalDrive storageFlexFlashPhysicalDrive;

  /// <summary>
  /// <para>
  /// Sets the Storage Flex Flash Virtual Drive object that contains a reference to a storage virtual drive.
  /// This Storage Flex Flash Virtual Drive object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_FLEX_FLASH_VIRTUAL_DRIVE,
        Mandatory=true, ValueFromPipeline=true)]
  [MoPattern("storageFlexFlashVirtualDrive", @"([^/]+)/([^/]+)/([^/]+)", @"sys/rack-unit-$1/board/storage-flexflash-$2/vd-$3")]
  public StorageFlexFlashVirtualDrive StorageFlexFlashVirtualDrive {
    get {
      return storageFlexFlashVirtualDrive;
    }
    set {
      storageFlexFlashVirtualDrive = value;
    }
  }
  private StorageFlexFlashVirtualDrive storageFlexFlashVirtualDrive;

  /// <summary>
  /// <para>
  /// Sets the Storage Local Disk object that represents local disks connected
  /// to the device.
  /// This Storage Local Disk object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_LOCAL_DISK,
        Mandatory=true, ValueFromPipeline=true)]
  public StorageLocalDisk StorageLocalDisk {
    get {
      return storageLocalDisk;
    }
    set {
      storageLocalDisk = value;
    }
  }
  private StorageLocalDisk storageLocalDisk;

  /// <summary>
  /// <para>
  /// Sets the Storage Raid Battery object that contains details defining a raid battery module that can plug
  /// into a specific slot on a raid controller.
  /// This Storage Raid Battery object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_RAID_BATTERY,
        Mandatory=true, ValueFromPipeline=true)]
  public StorageRaidBattery StorageRaidBattery {
    get {
      return storageRaidBattery;
    }
    set {
      storageRaidBattery = value;
    }
  }
  private StorageRaidBattery storageRaidBattery;

  /// <summary>
  /// <para>
  /// Sets the Storage Virtual Drive object that creates a virtual drive with a RAID level. The virtual drive
  /// that results can either be all or part of an underlying physical drive.
  /// This Storage Virtual Drive object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_VIRTUAL_DRIVE,
        Mandatory=true, ValueFromPipeline=true)]
  public StorageVirtualDrive StorageVirtualDrive {
    get {
      return storageVirtualDrive;
    }
    set {
      storageVirtualDrive = value;
    }
  }
  private StorageVirtualDrive storageVirtualDrive;

  /// <summary>
  /// <para>
  /// Sets the Sysdebug M Ep Log object which represents a copy of the exception logs for the endpoint.
  /// This Sysdebug M Ep Log object serves as parent MO to the current object.
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_SYSDEBUG_MEP_LOG,
        Mandatory=true, ValueFromPipeline=true)]
  public SysdebugMEpLog SysdebugMEpLog {
    get {
      return sysdebugMEpLog;
    }
    set {
      sysdebugMEpLog = value;
    }
  }
  private SysdebugMEpLog sysdebugMEpLog;

  /// <summary>
  /// <para>
  /// If specified, determines the hierarchy based on if one MO is under the hierarchy of another MO instead
  /// of determining the hierarchy based on which component they are "contained in".
  /// </para>
  /// </summary>
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_ADAPTOR_UNIT)]
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_COMPUTE_BOARD)]
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_RACK_UNIT)]
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_CONTROLLER)]
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_MEMORY_ARRAY)]
  [Parameter(ParameterSetName=GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_FLEX_FLASH_CONTROLLER)]
  public SwitchParameter LimitScope {
    get {
      return limitScope;
    }
    set {
      limitScope = value;
    }
  }
  private SwitchParameter limitScope;

  /// <summary>
  /// <para>
  /// Version identifier
  /// </para>
  /// </summary>
  [Parameter(Position=1)]
  public string Code {
    get {
      return code;
    }
    set {
      code = value;
    }
  }
  private string code;

  /// <summary>
  /// <para>
  /// Acknowledged Status
  /// </para><para>
  /// Property Info
  ///       Range: {false, no, true, yes} .<br/>
  ///       Default value: false.
  /// </para>
  /// </summary>
  [Parameter]
  [ValidateSet("false", "no", "true", "yes", IgnoreCase=false)]
  [BooleanAttribute(true, true, false, false)]
  public string Ack {
    get {
      return ack;
    }
    set {
      ack = value;
    }
  }
  private string ack;

  /// <summary>
  /// <para>
  /// Affected Object
  /// </para><para>
  /// Property Info
  /// Range: 0-255 characters,
  ///  Character pattern: .*. <br/>
  /// Default value: .
  /// </para>
  /// </summary>
  [Parameter]
  [ValidateLength(0, 255)]
  [Dn]
  public string AffectedDN {
    get {
      return affectedDN;
    }
    set {
      affectedDN = value;
    }
  }
  private string affectedDN;

  /// <summary>
  /// <para>
  /// Cause
  /// </para>
  /// </summary>
  [Parameter]
  public string Cause {
    get {
      return cause;
    }
    set {
      cause = value;
    }
  }
  private string cause;

  /// <summary>
  /// <para>
  /// Changed attributes and new values
  /// </para><para>
  /// Property Info
  /// Range: 0-512 characters,
  ///  Character pattern: .*. <br/>
  /// Default value: .
  /// </para>
  /// </summary>
  [Parameter]
  [ValidateLength(0, 512)]
  public string ChangeSet {
    get {
      return changeSet;
    }
    set {
      changeSet = value;
    }
  }
  private string changeSet;

  /// <summary>
  /// <para>
  /// Create Timestamp
  /// </para>
  /// </summary>
  [Parameter]
  public string Created {
    get {
      return created;
    }
    set {
      created = value;
    }
  }
  private string created;

  /// <summary>
  /// <para>
  /// Fault Details
  /// </para><para>
  /// Property Info
  /// Range: 0-384 characters,
  ///  Character pattern: .*. <br/>
  /// Default value: .
  /// </para>
  /// </summary>
  [Parameter]
  [ValidateLength(0, 384)]
  public string Descr {
    get {
      return descr;
    }
    set {
      descr = value;
    }
  }
  private string descr;

  /// <summary>
  /// <para>
  /// Distinguished Name
  /// </para><para>
  /// Property Info
  /// Range: 0-255 characters,
  ///  Character pattern: .*. <br/>
  /// Default value: .
  /// </para>
  /// </summary>
  [Parameter]
  [ValidateLength(0, 255)]
  [Dn]
  public string Dn {
    get {
      return dn;
    }
    set {
      dn = value;
    }
  }
  private string dn;

  /// <summary>
  /// <para>
  /// Highest severity level
  /// </para><para>
  /// Property Info
  ///       Range: {cleared, condition, critical, info, major, minor, warning} .<br/>
  ///       Default value: cleared.
  /// </para>
  /// </summary>
  [Parameter]
  [ValidateSet("cleared", "condition", "critical", "info", "major", "minor", "warning", IgnoreCase=false)]
  public string HighestSeverity {
    get {
      return highestSeverity;
    }
    set {
      highestSeverity = value;
    }
  }
  private string highestSeverity;

  /// <summary>
  /// <para>
  /// fault id
  /// </para>
  /// </summary>
  [Parameter]
  public ulong Id {
    get {
      return id;
    }
    set {
      id = value;
    }
  }
  private ulong id;

  /// <summary>
  /// <para>
  /// Last Transition Timestamp
  /// </para>
  /// </summary>
  [Parameter]
  public string LastTransition {
    get {
      return lastTransition;
    }
    set {
      lastTransition = value;
    }
  }
  private string lastTransition;

  /// <summary>
  /// <para>
  /// Life Cycle type
  /// </para><para>
  /// Property Info
  ///       Range: {defaultValue, flapping, none, soaking-clear} .<br/>
  ///       Default value: defaultValue.
  /// </para>
  /// </summary>
  [Parameter]
  [ValidateSet("defaultValue", "flapping", "none", "soaking-clear", IgnoreCase=false)]
  public string Lc {
    get {
      return lc;
    }
    set {
      lc = value;
    }
  }
  private string lc;

  /// <summary>
  /// <para>
  /// number of times the issue occured
  /// </para>
  /// </summary>
  [Parameter]
  public ushort Occur {
    get {
      return occur;
    }
    set {
      occur = value;
    }
  }
  private ushort occur;

  /// <summary>
  /// <para>
  /// Set to original severity level if fault was masked
  /// </para><para>
  /// Property Info
  ///       Range: {cleared, condition, critical, info, major, minor, warning} .<br/>
  ///       Default value: cleared.
  /// </para>
  /// </summary>
  [Parameter]
  [ValidateSet("cleared", "condition", "critical", "info", "major", "minor", "warning", IgnoreCase=false)]
  public string OrigSeverity {
    get {
      return origSeverity;
    }
    set {
      origSeverity = value;
    }
  }
  private string origSeverity;

  /// <summary>
  /// <para>
  /// Previous Severity State
  /// </para><para>
  /// Property Info
  ///       Range: {cleared, condition, critical, info, major, minor, warning} .<br/>
  ///       Default value: cleared.
  /// </para>
  /// </summary>
  [Parameter]
  [ValidateSet("cleared", "condition", "critical", "info", "major", "minor", "warning", IgnoreCase=false)]
  public string PrevSeverity {
    get {
      return prevSeverity;
    }
    set {
      prevSeverity = value;
    }
  }
  private string prevSeverity;

  /// <summary>
  /// <para>
  /// Rule belongs to which fault is generated<br/>
  ///  Valid Values:  {exception | faultMo | faultMoGC | faultObjMoGC |
  ///  faultQuery}
  /// </para>
  /// </summary>
  [Parameter]
  public string Rule {
    get {
      return rule;
    }
    set {
      rule = value;
    }
  }
  private string rule;

  /// <summary>
  /// <para>
  /// Current Severity State
  /// </para><para>
  /// Property Info
  ///       Range: {cleared, condition, critical, info, major, minor, warning} .<br/>
  ///       Default value: cleared.
  /// </para>
  /// </summary>
  [Parameter]
  [ValidateSet("cleared", "condition", "critical", "info", "major", "minor", "warning", IgnoreCase=false)]
  public string Severity {
    get {
      return severity;
    }
    set {
      severity = value;
    }
  }
  private string severity;

  /// <summary>
  /// <para>
  /// Tag identifiers
  /// </para><para>
  /// Property Info
  ///       Range: {defaultValue, fsmstagefail, fsmstageremoteinv, fsmstageretry, generic, network, operations, pod, security, server, storage} .<br/>
  ///       Default value: defaultValue. <br/>
  ///       Bitmask:
  ///       none(0),fsmstagefail(0x1),fsmstageremoteinv(0x2),fsmstageretry(0x4),network(0x8),operations(0x10),security(0x20),server(0x40),storage(0x80),pod(0x100),generic(0x200),defaultValue(0)
  /// </para>
  /// </summary>
  [Parameter]
  [ValidateSet("defaultValue", "fsmstagefail", "fsmstageremoteinv", "fsmstageretry",
"generic", "network", "operations", "pod", "security", "server", "storage", IgnoreCase=false)]
  public string Tags {
    get {
      return tags;
    }
    set {
      tags = value;
    }
  }
  private string tags;

  /// <summary>
  /// <para>
  /// Fault Type
  /// </para><para>
  /// Property Info
  ///       Range: {configuration, connectivity, environmental, equipment, fsm, generic, management, network, operational, server, sysdebug} .<br/>
  ///       Default value: operational.
  /// </para>
  /// </summary>
  [Parameter]
  [ValidateSet("configuration", "connectivity", "environmental", "equipment", "fsm",
"generic", "management", "network", "operational", "server", "sysdebug", IgnoreCase=false)]
  public string Type {
    get {
      return type;
    }
    set {
      type = value;
    }
  }
  private string type;

  /// <summary>
  /// <para>
  /// If specified gets all hierarchical managed objects under the cimc
  /// </para>
  /// </summary>
  [Parameter]
  public SwitchParameter Hierarchy {
    get {
      return hierarchy;
    }
    set {
      hierarchy = value;
    }
  }
  private SwitchParameter hierarchy;

  /// <summary>
  /// <para>
  /// filter
  /// </para>
  /// </summary>
  [Parameter]
  public string Filter {
    get {
      return filter;
    }
    set {
      filter = value;
    }
  }
  private string filter;

  /// <summary>
  /// <para>
  /// xtra properties
  /// </para>
  /// </summary>
  [Parameter]
  public Hashtable XtraProperty {
    get {
      return xtraProperty;
    }
    set {
      xtraProperty = value;
    }
  }
  private Hashtable xtraProperty;

  #endregion

  #region Cmdlet Overrides

  /// <summary>
  /// Copies only the parameters the user bound and sets the matching flag bit. Those bits, not null
  /// checks, decide later which filters are built, so an unbound parameter never produces a
  /// condition.
  /// </summary>
  protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
  {
    GetImcFaultArgs args = new GetImcFaultArgs();
    args.ParameterSetName = ParameterSetName;



    // IsBound is called with the parameter set name. This works because every parent parameter has
    // the same name as its set.
    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_ADAPTOR_UNIT)) {
      args.AdaptorUnit = adaptorUnit;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_ADAPTOR_UNIT;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_COMPUTE_BOARD)) {
      args.ComputeBoard = computeBoard;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_COMPUTE_BOARD;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_RACK_UNIT)) {
      args.RackUnit = rackUnit;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_RACK_UNIT;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_FAN)) {
      args.Fan = fan;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_FAN;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_PSU)) {
      args.Psu = psu;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_PSU;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_MEMORY_ARRAY)) {
      args.MemoryArray = memoryArray;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_MEMORY_ARRAY;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_MEMORY_UNIT)) {
      args.MemoryUnit = memoryUnit;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_MEMORY_UNIT;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_PCI_EQUIP_SLOT)) {
      args.PciEquipSlot = pciEquipSlot;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_PCI_EQUIP_SLOT;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_POWER_BUDGET)) {
      args.PowerBudget = powerBudget;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_POWER_BUDGET;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_PROCESSOR_UNIT)) {
      args.ProcessorUnit = processorUnit;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_PROCESSOR_UNIT;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_CONTROLLER)) {
      args.StorageController = storageController;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_STORAGE_CONTROLLER;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_FLEX_FLASH_CONTROLLER)) {
      args.StorageFlexFlashController = storageFlexFlashController;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_STORAGE_FLEX_FLASH_CONTROLLER;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_FLEX_FLASH_PHYSICAL_DRIVE)) {
      args.StorageFlexFlashPhysicalDrive = storageFlexFlashPhysicalDrive;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_STORAGE_FLEX_FLASH_PHYSICAL_DRIVE;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_FLEX_FLASH_VIRTUAL_DRIVE)) {
      args.StorageFlexFlashVirtualDrive = storageFlexFlashVirtualDrive;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_STORAGE_FLEX_FLASH_VIRTUAL_DRIVE;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_LOCAL_DISK)) {
      args.StorageLocalDisk = storageLocalDisk;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_STORAGE_LOCAL_DISK;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_RAID_BATTERY)) {
      args.StorageRaidBattery = storageRaidBattery;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_STORAGE_RAID_BATTERY;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_VIRTUAL_DRIVE)) {
      args.StorageVirtualDrive = storageVirtualDrive;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_STORAGE_VIRTUAL_DRIVE;
    }

    if (IsBound(GetImcFaultArgs.ARGS_PARAM_SET_SYSDEBUG_MEP_LOG)) {
      args.SysdebugMEpLog = sysdebugMEpLog;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_SYSDEBUG_MEP_LOG;
    }

    // LimitScope is declared only in the adaptor, board, rack, storage controller, memory array
    // and flex flash controller sets. It acts only when a parent dn exists.
    if (IsBound("LimitScope")) {
      args.LimitScope = limitScope;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_LIMIT_SCOPE;
    }

    if (IsBound("Code")) {
      args.Code = code;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_CODE;
    }

    if (IsBound("Ack")) {
      args.Ack = ack;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_ACK;
    }

    if (IsBound("AffectedDN")) {
      args.AffectedDN = affectedDN;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_AFFECTED_DN;
    }

    if (IsBound("Cause")) {
      args.Cause = cause;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_CAUSE;
    }

    if (IsBound("ChangeSet")) {
      args.ChangeSet = changeSet;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_CHANGE_SET;
    }

    if (IsBound("Created")) {
      args.Created = created;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_CREATED;
    }

    if (IsBound("Descr")) {
      args.Descr = descr;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_DESCR;
    }

    if (IsBound("Dn")) {
      args.Dn = dn;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_DN;
    }

    if (IsBound("HighestSeverity")) {
      args.HighestSeverity = highestSeverity;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_HIGHEST_SEVERITY;
    }

    if (IsBound("Id")) {
      args.Id = id;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_ID;
    }

    if (IsBound("LastTransition")) {
      args.LastTransition = lastTransition;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_LAST_TRANSITION;
    }

    if (IsBound("Lc")) {
      args.Lc = lc;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_LC;
    }

    if (IsBound("Occur")) {
      args.Occur = occur;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_OCCUR;
    }

    if (IsBound("OrigSeverity")) {
      args.OrigSeverity = origSeverity;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_ORIG_SEVERITY;
    }

    if (IsBound("PrevSeverity")) {
      args.PrevSeverity = prevSeverity;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_PREV_SEVERITY;
    }

    if (IsBound("Rule")) {
      args.Rule = rule;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_RULE;
    }

    if (IsBound("Severity")) {
      args.Severity = severity;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_SEVERITY;
    }

    if (IsBound("Tags")) {
      args.Tags = tags;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_TAGS;
    }

    if (IsBound("Type")) {
      args.Type = type;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_TYPE;
    }

    if (IsBound("Hierarchy")) {
      args.Hierarchy = hierarchy;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_HIERARCHY;
    }

    if (IsBound("Filter")) {
      args.Filter = filter;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_FILTER;
    }

    if (IsBound("XtraProperty")) {
      args.XtraProperty = xtraProperty;
      args.BoundParameters |= GetImcFaultArgs.ARGS_PARAM_XTRA_PROPERTY;
    }

    return args;
  }

  /// <summary>
  /// Takes the connection from the first piped parent object that carries a handle, checked in the
  /// order listed here. With no such object it returns null, and the caller picks the handles
  /// itself.
  /// </summary>
  protected override ImcHandle[] DeductImcHandle()
  {
    if (adaptorUnit != null && adaptorUnit.GetHandle() != null) {
      return new ImcHandle[] { adaptorUnit.GetHandle() };
    }
    if (computeBoard != null && computeBoard.GetHandle() != null) {
      return new ImcHandle[] { computeBoard.GetHandle() };
    }
    if (rackUnit != null && rackUnit.GetHandle() != null) {
      return new ImcHandle[] { rackUnit.GetHandle() };
    }
    if (fan != null && fan.GetHandle() != null) {
      return new ImcHandle[] { fan.GetHandle() };
    }
    if (psu != null && psu.GetHandle() != null) {
      return new ImcHandle[] { psu.GetHandle() };
    }
    if (memoryArray != null && memoryArray.GetHandle() != null) {
      return new ImcHandle[] { memoryArray.GetHandle() };
    }
    if (memoryUnit != null && memoryUnit.GetHandle() != null) {
      return new ImcHandle[] { memoryUnit.GetHandle() };
    }
    if (pciEquipSlot != null && pciEquipSlot.GetHandle() != null) {
      return new ImcHandle[] { pciEquipSlot.GetHandle() };
    }
    if (powerBudget != null && powerBudget.GetHandle() != null) {
      return new ImcHandle[] { powerBudget.GetHandle() };
    }
    if (processorUnit != null && processorUnit.GetHandle() != null) {
      return new ImcHandle[] { processorUnit.GetHandle() };
    }
    if (storageController != null && storageController.GetHandle() != null) {
      return new ImcHandle[] { storageController.GetHandle() };
    }
    if (storageFlexFlashController != null && storageFlexFlashController.GetHandle() != null) {
      return new ImcHandle[] { storageFlexFlashController.GetHandle() };
    }
    if (storageFlexFlashPhysicalDrive != null && storageFlexFlashPhysicalDrive.GetHandle() != null) {
      return new ImcHandle[] { storageFlexFlashPhysicalDrive.GetHandle() };
    }
    if (storageFlexFlashVirtualDrive != null && storageFlexFlashVirtualDrive.GetHandle() != null) {
      return new ImcHandle[] { storageFlexFlashVirtualDrive.GetHandle() };
    }
    if (storageLocalDisk != null && storageLocalDisk.GetHandle() != null) {
      return new ImcHandle[] { storageLocalDisk.GetHandle() };
    }
    if (storageRaidBattery != null && storageRaidBattery.GetHandle() != null) {
      return new ImcHandle[] { storageRaidBattery.GetHandle() };
    }
    if (storageVirtualDrive != null && storageVirtualDrive.GetHandle() != null) {
      return new ImcHandle[] { storageVirtualDrive.GetHandle() };
    }
    if (sysdebugMEpLog != null && sysdebugMEpLog.GetHandle() != null) {
      return new ImcHandle[] { sysdebugMEpLog.GetHandle() };
    }
    return null;
  }

  protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs,
                                UcsRCmdletArgs cmdletArgs) 
  {
    // CombineArgs causes all argument sets for one handle to reach ProcessUcsR together, so a
    // single class query with an OR filter covers the whole pipeline batch rather than one query
    // per item.
    return UcsRTaskType.CombineArgs;
  }

  protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs,
            params UcsRCmdletArgs[] cmdletArgs) {
     // cb is the control block of this cmdlet instance and is passed to the static worker, which
     // needs it for the XML dump flag and result handling.
     ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
  }

  /// <summary>
  /// Builds one faultInst query for every argument set in cmdletArgs. Each set becomes an AND of
  /// its conditions, and those AND nodes are joined by an OR. The method assumes cmdletArgs has at
  /// least one element and that every element is a GetImcFaultArgs; the foreach cast throws
  /// otherwise.
  /// </summary>
  protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs,
       UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
  {
    OrFilter orFilter = new OrFilter();

    foreach (GetImcFaultArgs moArgs in cmdletArgs)
    {
      // dN is reset for each argument set so that a scope from one piped object never leaks into
      // the next.
      String dN = null;

      // Only the parent object that belongs to the active parameter set supplies the scope dn. In
      // the "All" set no case matches, dN stays null, and no scope filter is added.
      switch (moArgs.ParameterSetName) {
      case GetImcFaultArgs.ARGS_PARAM_SET_ADAPTOR_UNIT:
        dN = moArgs.AdaptorUnit.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_COMPUTE_BOARD:
        dN = moArgs.ComputeBoard.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_RACK_UNIT:
        dN = moArgs.RackUnit.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_FAN:
        dN = moArgs.Fan.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_PSU:
        dN = moArgs.Psu.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_MEMORY_ARRAY:
        dN = moArgs.MemoryArray.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_MEMORY_UNIT:
        dN = moArgs.MemoryUnit.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_PCI_EQUIP_SLOT:
        dN = moArgs.PciEquipSlot.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_POWER_BUDGET:
        dN = moArgs.PowerBudget.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_PROCESSOR_UNIT:
        dN = moArgs.ProcessorUnit.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_CONTROLLER:
        dN = moArgs.StorageController.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_FLEX_FLASH_CONTROLLER:
        dN = moArgs.StorageFlexFlashController.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_FLEX_FLASH_PHYSICAL_DRIVE:
        dN = moArgs.StorageFlexFlashPhysicalDrive.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_FLEX_FLASH_VIRTUAL_DRIVE:
        dN = moArgs.StorageFlexFlashVirtualDrive.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_LOCAL_DISK:
        dN = moArgs.StorageLocalDisk.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_RAID_BATTERY:
        dN = moArgs.StorageRaidBattery.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_STORAGE_VIRTUAL_DRIVE:
        dN = moArgs.StorageVirtualDrive.Dn;
        break;
      case GetImcFaultArgs.ARGS_PARAM_SET_SYSDEBUG_MEP_LOG:
        dN = moArgs.SysdebugMEpLog.Dn;
        break;
      }

      // Create empty AndFilter container; we'll fill this
      AndFilter andFilter = new AndFilter();


      
      // Ack is restricted by ValidateSet, case-sensitive, to false/no/true/yes. The raw text is
      // sent as typed, so "yes" is not turned into "true" here.
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_ACK)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "ack",
          Value     = moArgs.Ack.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_AFFECTED_DN)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "affectedDN",
          Value     = moArgs.AffectedDN.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_CAUSE)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "cause",
          Value     = moArgs.Cause.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_CHANGE_SET)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "changeSet",
          Value     = moArgs.ChangeSet.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_CODE)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "code",
          Value     = moArgs.Code.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_CREATED)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "created",
          Value     = moArgs.Created.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_DESCR)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "descr",
          Value     = moArgs.Descr.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_DN)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "dn",
          Value     = moArgs.Dn.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_HIGHEST_SEVERITY)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "highestSeverity",
          Value     = moArgs.HighestSeverity.ToString()
        }); 
      }
      
      // Id and Occur are value types, so a zero is sent as "0" when bound. Only the bound flag
      // decides whether they take part, never the value itself.
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_ID)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "id",
          Value     = moArgs.Id.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_LAST_TRANSITION)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "lastTransition",
          Value     = moArgs.LastTransition.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_LC)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "lc",
          Value     = moArgs.Lc.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_OCCUR)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "occur",
          Value     = moArgs.Occur.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_ORIG_SEVERITY)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "origSeverity",
          Value     = moArgs.OrigSeverity.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_PREV_SEVERITY)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "prevSeverity",
          Value     = moArgs.PrevSeverity.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_RULE)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "rule",
          Value     = moArgs.Rule.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_SEVERITY)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "severity",
          Value     = moArgs.Severity.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_TAGS)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "tags",
          Value     = moArgs.Tags.ToString()
        }); 
      }
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_TYPE)) {
        andFilter.AddChild(new EqFilter() {
          Class     = "faultInst",
          Property  = "type",
          Value     = moArgs.Type.ToString()
        }); 
      }

      
      
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_XTRA_PROPERTY)) {
        // Each key is matched by equality as an extra faultInst property. A null or empty key is
        // skipped. A null value compares against "", so it matches empty attributes rather than
        // being ignored.
        foreach (string key in moArgs.XtraProperty.Keys) {
          if (string.IsNullOrEmpty(key)) {
            continue;
          }
          andFilter.AddChild(new EqFilter() {
            Class = "faultInst",
            Property = CmdletUtils.FirstCharLower(key),
Value   = moArgs.XtraProperty[key] == null ? "" : moArgs.XtraProperty[key].ToString()
     });
    }
      }


      // Handle MoArgs as scope filter.
      if (!String.IsNullOrEmpty(dN)) {
        // Scopes results to faults below the piped object: the dn must start with the escaped
        // parent dn and a slash. Escaping keeps characters such as '.', '[' or '+' in a dn from
        // acting as regex syntax. For a dn "sys/rack-unit-1/board" the pattern is
        // "^sys/rack-unit-1/board/", which matches "sys/rack-unit-1/board/cpu-1/fault-F0174" but
        // not "sys/rack-unit-1/board2/...".
        andFilter.AddChild(new WcardFilter() {
          Class    = "faultInst",
          Property = "dn",
          Value    = "^" + System.Text.RegularExpressions.Regex.Escape(dN) + "/"
        });
        // If LimitScope is bound, do not return MOs that are further contained.
        if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_LIMIT_SCOPE)) {
          // This is added alongside the prefix filter, and both must hold, so only direct children
          // qualify. "[^/]+$" allows exactly one further path segment. For the parent
          // "sys/rack-unit-1" it matches "sys/rack-unit-1/fault-X" but not
          // "sys/rack-unit-1/board/fault-X".
          andFilter.AddChild(new WcardFilter() {
            Class    = "faultInst",
            Property = "dn",
            Value    = "^" + System.Text.RegularExpressions.Regex.Escape(dN) + "/[^/]+$"
          });
        }
      }

      // The free filter is converted and then fixed for faultInst, and it is added last. It
      // combines by AND with the attribute and scope conditions for the same argument set.
      if (moArgs.IsBound(GetImcFaultArgs.ARGS_PARAM_FILTER)) {
        AbstractFilter filter = CmdletUtils.ConvertToAbstractFilter(moArgs.Filter, "faultInst");
        CmdletUtils.FixFilter(filter, "faultInst");
        andFilter.AddChild(filter);
      }

      // With two or more conditions the AND node is kept and passed through the component-limit
      // handler. A single condition is moved up on its own so that no one-child AND node is
      // emitted. With no conditions nothing is added for this argument set, so it adds no
      // restriction to the OR.
      if (andFilter.GetChildCount() > 1) {
        orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
      } else if (andFilter.GetChildCount() == 1) {
        // Exactly one child exists here; the loop is just the way to pull it out of the container.
        foreach (AbstractFilter filter in andFilter.GetChild<AbstractFilter>()) {
          orFilter.AddChild(filter);
        }
      }
    }
    // FilterFilter is the outer node passed to the class query. It is created only when at least
    // one condition exists.
    FilterFilter filterWrap = null;
    // The OR combines the per-input conditions, so faults matching any piped object are returned.
    // When no input produced a condition, filterWrap stays null and the class query runs without a
    // filter, returning every faultInst.
    if (orFilter.GetChildCount() > 1) {
      filterWrap = new FilterFilter();
      // Two or more OR branches are passed through the component-limit handler as a unit. A single
      // branch is added directly without an OR node.
      filterWrap.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
    }
    else if (orFilter.GetChildCount() == 1) {
      filterWrap = new FilterFilter();
      foreach (AbstractFilter filter in orFilter.GetChild<AbstractFilter>()) {
        filterWrap.AddChild(filter);
      }
    }

    // Only the first argument set decides whether the hierarchy is included. The query covers the
    // whole combined batch, so Hierarchy on later piped items has no effect of its own.
    GetImcFaultArgs args = cmdletArgs[0] as GetImcFaultArgs;
    // Hierarchy is sent as the text "true" or "false" according to whether the switch was bound.
    // Because only the bound state is read, "-Hierarchy:$false" still requests the hierarchy.
    ConfigResolveClass wqr = MethodFactory.ConfigResolveClass(hUcs,
       "faultInst", filterWrap, args.IsBound(GetImcFaultArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);

    CmdletUtils.HandleConfigResolveClass<FaultInst>(task, hUcs, wqr, cb);
  }
  #endregion
}

}
