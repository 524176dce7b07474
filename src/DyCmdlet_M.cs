/*
 * Provides three pieces of cmdlet plumbing: a class of string constants whose values spell out
 * their own identifiers, a bit-flag enumeration of verbs, and a control block that holds one
 * cmdlet reference and forwards output, error, progress and stop-callback calls to it. The control
 * block adds no logic of its own, because each write method passes its arguments through
 * unchanged, so results and threading behavior come from the wrapped cmdlet. The only state is
 * that reference, which is assigned only in the constructor, and the same cmdlet object also
 * serves as the lock for callback registration.
 */
#region "Header"
using System;
using System.Xml.Serialization;
using System.Management.Automation;
using GoldParser;
using Calranex.Imc;
using System.Management.Automation.Runspaces;

namespace Calranex.Imc.Cmdlets
{
/// <summary>
/// Each constant's value is character for character identical to its own field name, so renaming a
/// field without changing its literal, or the reverse, breaks that match. Because these are const,
/// the compiler copies each literal into every referencing assembly, and a changed value reaches
/// already compiled callers only after they are rebuilt.
/// </summary>
public class NounsUcsm
{
/// <summary>
/// This is the bare prefix, and every other constant in the class begins with these same three
/// letters.
/// </summary>
public const string Imc = "Imc";
/// <summary>
/// The names are kept in ordinal, case-sensitive order, where uppercase sorts before lowercase, so
/// a new constant belongs at the position that rule gives it.
/// </summary>
public const string ImcAaaLdap = "ImcAaaLdap";
public const string ImcAdaptorCfgBackup = "ImcAdaptorCfgBackup";
public const string ImcAdaptorCfgImporter = "ImcAdaptorCfgImporter";
public const string ImcAdaptorConnectorInfo = "ImcAdaptorConnectorInfo";
public const string ImcAdaptorEthCompQueueProfile = "ImcAdaptorEthCompQueueProfile";
public const string ImcAdaptorEthGenProfile = "ImcAdaptorEthGenProfile";
public const string ImcAdaptorEthISCSIProfile = "ImcAdaptorEthISCSIProfile";
public const string ImcAdaptorEthUSNICProfile = "ImcAdaptorEthUSNICProfile";
public const string ImcAdaptorExtEthIf = "ImcAdaptorExtEthIf";
public const string ImcAdaptorExtIpV6RssHashProfile = "ImcAdaptorExtIpV6RssHashProfile";
public const string ImcAdaptorFcBootTable = "ImcAdaptorFcBootTable";
public const string ImcAdaptorFcCdbWorkQueueProfile = "ImcAdaptorFcCdbWorkQueueProfile";
public const string ImcAdaptorFcErrorRecoveryProfile = "ImcAdaptorFcErrorRecoveryProfile";
public const string ImcAdaptorFcGenProfile = "ImcAdaptorFcGenProfile";
public const string ImcAdaptorFcInterruptProfile = "ImcAdaptorFcInterruptProfile";
public const string ImcAdaptorFcPersistentBindings = "ImcAdaptorFcPersistentBindings";
public const string ImcAdaptorFcPortFLogiProfile = "ImcAdaptorFcPortFLogiProfile";
public const string ImcAdaptorFcPortPLogiProfile = "ImcAdaptorFcPortPLogiProfile";
public const string ImcAdaptorFcPortProfile = "ImcAdaptorFcPortProfile";
public const string ImcAdaptorFcRecvQueueProfile = "ImcAdaptorFcRecvQueueProfile";
public const string ImcAdaptorFcWorkQueueProfile = "ImcAdaptorFcWorkQueueProfile";
public const string ImcAdaptorGenProfile = "ImcAdaptorGenProfile";
public const string ImcAdaptorHostEthIf = "ImcAdaptorHostEthIf";
public const string ImcAdaptorHostFcIf = "ImcAdaptorHostFcIf";
public const string ImcAdaptorIpV4RssHashProfile = "ImcAdaptorIpV4RssHashProfile";
public const string ImcAdaptorIpV6RssHashProfile = "ImcAdaptorIpV6RssHashProfile";
public const string ImcAdaptorLinkTraining = "ImcAdaptorLinkTraining";
public const string ImcAdaptorPortProfiles = "ImcAdaptorPortProfiles";
public const string ImcAdaptorUnit = "ImcAdaptorUnit";
public const string ImcAdaptorVMFexEthIf = "ImcAdaptorVMFexEthIf";
public const string ImcAdaptorVMFexEthProfile = "ImcAdaptorVMFexEthProfile";
public const string ImcAdvancedPowerProfile = "ImcAdvancedPowerProfile";
public const string ImcBiosBOT = "ImcBiosBOT";
public const string ImcBiosBootDev = "ImcBiosBootDev";
public const string ImcBiosBootDevGrp = "ImcBiosBootDevGrp";
public const string ImcBiosBootDevPrecision = "ImcBiosBootDevPrecision";
public const string ImcBiosBootMode = "ImcBiosBootMode";
public const string ImcBiosEnhancedIntelSpeedStep = "ImcBiosEnhancedIntelSpeedStep";
public const string ImcBiosExecuteDisabledBit = "ImcBiosExecuteDisabledBit";
public const string ImcBiosHyperThreading = "ImcBiosHyperThreading";
public const string ImcBiosIntelDirectedIO = "ImcBiosIntelDirectedIO";
public const string ImcBiosLvDdrMode = "ImcBiosLvDdrMode";
public const string ImcBiosNUMA = "ImcBiosNUMA";
public const string ImcBiosOSBootWatchdogTimerTimeoutPolicy = "ImcBiosOSBootWatchdogTimerTimeoutPolicy";
public const string ImcBiosPassword = "ImcBiosPassword";
public const string ImcBiosPlatformDefaults = "ImcBiosPlatformDefaults";
public const string ImcBiosSettings = "ImcBiosSettings";
public const string ImcBiosTurboBoost = "ImcBiosTurboBoost";
public const string ImcBiosUnit = "ImcBiosUnit";
public const string ImcBiosVfASPMSupport = "ImcBiosVfASPMSupport";
public const string ImcBiosVfAdjacentCacheLinePrefetch = "ImcBiosVfAdjacentCacheLinePrefetch";
public const string ImcBiosVfAltitude = "ImcBiosVfAltitude";
public const string ImcBiosVfAssertNMIOnPERR = "ImcBiosVfAssertNMIOnPERR";
public const string ImcBiosVfAssertNMIOnSERR = "ImcBiosVfAssertNMIOnSERR";
public const string ImcBiosVfBootOptionRetry = "ImcBiosVfBootOptionRetry";
public const string ImcBiosVfCDNEnable = "ImcBiosVfCDNEnable";
public const string ImcBiosVfCDNSupport = "ImcBiosVfCDNSupport";
public const string ImcBiosVfCPUEnergyPerformance = "ImcBiosVfCPUEnergyPerformance";
public const string ImcBiosVfCPUFrequencyFloor = "ImcBiosVfCPUFrequencyFloor";
public const string ImcBiosVfCPUPerformance = "ImcBiosVfCPUPerformance";
public const string ImcBiosVfCPUPowerManagement = "ImcBiosVfCPUPowerManagement";
public const string ImcBiosVfCkeLowPolicy = "ImcBiosVfCkeLowPolicy";
public const string ImcBiosVfConsoleRedirection = "ImcBiosVfConsoleRedirection";
public const string ImcBiosVfCoreMultiProcessing = "ImcBiosVfCoreMultiProcessing";
public const string ImcBiosVfDCUPrefetch = "ImcBiosVfDCUPrefetch";
public const string ImcBiosVfDRAMClockThrottling = "ImcBiosVfDRAMClockThrottling";
public const string ImcBiosVfDemandScrub = "ImcBiosVfDemandScrub";
public const string ImcBiosVfDirectCacheAccess = "ImcBiosVfDirectCacheAccess";
public const string ImcBiosVfDramRefreshRate = "ImcBiosVfDramRefreshRate";
public const string ImcBiosVfExtendedAPIC = "ImcBiosVfExtendedAPIC";
public const string ImcBiosVfFRB2Enable = "ImcBiosVfFRB2Enable";
public const string ImcBiosVfHardwarePrefetch = "ImcBiosVfHardwarePrefetch";
public const string ImcBiosVfIOHResource = "ImcBiosVfIOHResource";
public const string ImcBiosVfIntelVirtualizationTechnology = "ImcBiosVfIntelVirtualizationTechnology";
public const string ImcBiosVfLOMPortOptionROM = "ImcBiosVfLOMPortOptionROM";
public const string ImcBiosVfLegacyUSBSupport = "ImcBiosVfLegacyUSBSupport";
public const string ImcBiosVfMMCFGBase = "ImcBiosVfMMCFGBase";
public const string ImcBiosVfMemoryInterleave = "ImcBiosVfMemoryInterleave";
public const string ImcBiosVfMemoryMappedIOAbove4GB = "ImcBiosVfMemoryMappedIOAbove4GB";
public const string ImcBiosVfMirroringMode = "ImcBiosVfMirroringMode";
public const string ImcBiosVfOSBootWatchdogTimer = "ImcBiosVfOSBootWatchdogTimer";
public const string ImcBiosVfOSBootWatchdogTimerTimeout = "ImcBiosVfOSBootWatchdogTimerTimeout";
public const string ImcBiosVfOnboardNIC = "ImcBiosVfOnboardNIC";
public const string ImcBiosVfOnboardStorage = "ImcBiosVfOnboardStorage";
public const string ImcBiosVfOnboardStorageSWStack = "ImcBiosVfOnboardStorageSWStack";
public const string ImcBiosVfOutOfBandMgmtPort = "ImcBiosVfOutOfBandMgmtPort";
public const string ImcBiosVfPCIOptionROMs = "ImcBiosVfPCIOptionROMs";
public const string ImcBiosVfPCISlotOptionROMEnable = "ImcBiosVfPCISlotOptionROMEnable";
public const string ImcBiosVfPOSTErrorPause = "ImcBiosVfPOSTErrorPause";
public const string ImcBiosVfPStateCoordType = "ImcBiosVfPStateCoordType";
public const string ImcBiosVfPackageCStateLimit = "ImcBiosVfPackageCStateLimit";
public const string ImcBiosVfPatrolScrub = "ImcBiosVfPatrolScrub";
public const string ImcBiosVfPatrolScrubDuration = "ImcBiosVfPatrolScrubDuration";
public const string ImcBiosVfPchUsb30Mode = "ImcBiosVfPchUsb30Mode";
public const string ImcBiosVfPciRomClp = "ImcBiosVfPciRomClp";
public const string ImcBiosVfProcessorC1E = "ImcBiosVfProcessorC1E";
public const string ImcBiosVfProcessorC3Report = "ImcBiosVfProcessorC3Report";
public const string ImcBiosVfProcessorC6Report = "ImcBiosVfProcessorC6Report";
public const string ImcBiosVfProcessorCState = "ImcBiosVfProcessorCState";
public const string ImcBiosVfPwrPerfTuning = "ImcBiosVfPwrPerfTuning";
public const string ImcBiosVfQPIConfig = "ImcBiosVfQPIConfig";
public const string ImcBiosVfQpiSnoopMode = "ImcBiosVfQpiSnoopMode";
public const string ImcBiosVfResumeOnACPowerLoss = "ImcBiosVfResumeOnACPowerLoss";
public const string ImcBiosVfSataModeSelect = "ImcBiosVfSataModeSelect";
public const string ImcBiosVfSelectMemoryRASConfiguration = "ImcBiosVfSelectMemoryRASConfiguration";
public const string ImcBiosVfSerialPortAEnable = "ImcBiosVfSerialPortAEnable";
public const string ImcBiosVfSparingMode = "ImcBiosVfSparingMode";
public const string ImcBiosVfSrIov = "ImcBiosVfSrIov";
public const string ImcBiosVfTPMSupport = "ImcBiosVfTPMSupport";
public const string ImcBiosVfUCSMBootOrderRuleControl = "ImcBiosVfUCSMBootOrderRuleControl";
public const string ImcBiosVfUSBBootConfig = "ImcBiosVfUSBBootConfig";
public const string ImcBiosVfUSBEmulation = "ImcBiosVfUSBEmulation";
public const string ImcBiosVfUSBPortsConfig = "ImcBiosVfUSBPortsConfig";
public const string ImcBiosVfVgaPriority = "ImcBiosVfVgaPriority";
public const string ImcBiosVfWorkLoadConfig = "ImcBiosVfWorkLoadConfig";
public const string ImcBootDefinition = "ImcBootDefinition";
public const string ImcCcoImage = "ImcCcoImage";
public const string ImcCcoImageList = "ImcCcoImageList";
public const string ImcChild = "ImcChild";
public const string ImcCmdlet = "ImcCmdlet";
public const string ImcCmdletMeta = "ImcCmdletMeta";
public const string ImcCommIpmiLan = "ImcCommIpmiLan";
public const string ImcCommKvm = "ImcCommKvm";
public const string ImcCommVMedia = "ImcCommVMedia";
public const string ImcCommVMediaMap = "ImcCommVMediaMap";
public const string ImcComputeBoard = "ImcComputeBoard";
public const string ImcComputeMbPowerStats = "ImcComputeMbPowerStats";
public const string ImcConfiguration = "ImcConfiguration";
public const string ImcEquipmentIndicatorLed = "ImcEquipmentIndicatorLed";
public const string ImcEquipmentPsuColdRedundancy = "ImcEquipmentPsuColdRedundancy";
public const string ImcEquipmentPsuFan = "ImcEquipmentPsuFan";
public const string ImcEquipmentTpm = "ImcEquipmentTpm";
public const string ImcEthAdapterInterruptProfile = "ImcEthAdapterInterruptProfile";
public const string ImcEthAdapterOffloadProfile = "ImcEthAdapterOffloadProfile";
public const string ImcEthAdapterReceiveQueueProfile = "ImcEthAdapterReceiveQueueProfile";
public const string ImcEthAdapterRssProfile = "ImcEthAdapterRssProfile";
public const string ImcEthAdapterTransmitQueueProfile = "ImcEthAdapterTransmitQueueProfile";
public const string ImcFan = "ImcFan";
public const string ImcFanModule = "ImcFanModule";
public const string ImcFault = "ImcFault";
public const string ImcFirmwareBootDefinition = "ImcFirmwareBootDefinition";
public const string ImcFirmwareBootUnit = "ImcFirmwareBootUnit";
public const string ImcFirmwareRunning = "ImcFirmwareRunning";
public const string ImcFirmwareUpdatable = "ImcFirmwareUpdatable";
public const string ImcGuiSession = "ImcGuiSession";
public const string ImcHttp = "ImcHttp";
public const string ImcHttps = "ImcHttps";
public const string ImcHuuController = "ImcHuuController";
public const string ImcHuuFirmwareCatalog = "ImcHuuFirmwareCatalog";
public const string ImcHuuFirmwareCatalogComponent = "ImcHuuFirmwareCatalogComponent";
public const string ImcHuuFirmwareComponent = "ImcHuuFirmwareComponent";
public const string ImcHuuFirmwareRunning = "ImcHuuFirmwareRunning";
public const string ImcHuuFirmwareUpdateCancel = "ImcHuuFirmwareUpdateCancel";
public const string ImcHuuFirmwareUpdateStatus = "ImcHuuFirmwareUpdateStatus";
public const string ImcHuuFirmwareUpdater = "ImcHuuFirmwareUpdater";
public const string ImcHuuUpdateComponentStatus = "ImcHuuUpdateComponentStatus";
public const string ImcIodController = "ImcIodController";
public const string ImcIodSnapshot = "ImcIodSnapshot";
public const string ImcIodSnapshotStatus = "ImcIodSnapshotStatus";
public const string ImcIpBlocking = "ImcIpBlocking";
public const string ImcKvmSession = "ImcKvmSession";
public const string ImcLdapGroupMap = "ImcLdapGroupMap";
public const string ImcLocalUser = "ImcLocalUser";
public const string ImcLocatorLed = "ImcLocatorLed";
public const string ImcLsbootBootSecurity = "ImcLsbootBootSecurity";
public const string ImcLsbootDevPrecision = "ImcLsbootDevPrecision";
public const string ImcLsbootEfi = "ImcLsbootEfi";
public const string ImcLsbootHdd = "ImcLsbootHdd";
public const string ImcLsbootIscsi = "ImcLsbootIscsi";
public const string ImcLsbootLan = "ImcLsbootLan";
public const string ImcLsbootLocalStorage = "ImcLsbootLocalStorage";
public const string ImcLsbootPchStorage = "ImcLsbootPchStorage";
public const string ImcLsbootPxe = "ImcLsbootPxe";
public const string ImcLsbootSan = "ImcLsbootSan";
public const string ImcLsbootSd = "ImcLsbootSd";
public const string ImcLsbootStorage = "ImcLsbootStorage";
public const string ImcLsbootUefiShell = "ImcLsbootUefiShell";
public const string ImcLsbootUsb = "ImcLsbootUsb";
public const string ImcLsbootVMedia = "ImcLsbootVMedia";
public const string ImcLsbootVirtualMedia = "ImcLsbootVirtualMedia";
public const string ImcManagedObject = "ImcManagedObject";
public const string ImcMemoryArray = "ImcMemoryArray";
public const string ImcMemoryUnit = "ImcMemoryUnit";
public const string ImcMemoryUnitEnvStats = "ImcMemoryUnitEnvStats";
public const string ImcMgmtController = "ImcMgmtController";
public const string ImcMgmtIf = "ImcMgmtIf";
public const string ImcMoXml = "ImcMoXml";
public const string ImcNetworkAdapterEthIf = "ImcNetworkAdapterEthIf";
public const string ImcNetworkAdapterUnit = "ImcNetworkAdapterUnit";
public const string ImcNtpServer = "ImcNtpServer";
public const string ImcOneTimeBootDevice = "ImcOneTimeBootDevice";
/// <summary>
/// Here the ordinal order shows: ImcPSSession precedes ImcPciEquipSlot because the character 'S'
/// has a lower code than 'c'.
/// </summary>
public const string ImcPSSession = "ImcPSSession";
public const string ImcPciEquipSlot = "ImcPciEquipSlot";
public const string ImcPidCatalog = "ImcPidCatalog";
public const string ImcPidCatalogCpu = "ImcPidCatalogCpu";
public const string ImcPidCatalogDimm = "ImcPidCatalogDimm";
public const string ImcPidCatalogHdd = "ImcPidCatalogHdd";
public const string ImcPidCatalogPCIAdapter = "ImcPidCatalogPCIAdapter";
public const string ImcPowerBudget = "ImcPowerBudget";
public const string ImcPowerMonitor = "ImcPowerMonitor";
public const string ImcPowerToolCommunity = "ImcPowerToolCommunity";
public const string ImcPowerToolConfiguration = "ImcPowerToolConfiguration";
public const string ImcProcessorEnvStats = "ImcProcessorEnvStats";
public const string ImcProcessorUnit = "ImcProcessorUnit";
public const string ImcPsu = "ImcPsu";
public const string ImcRackUnit = "ImcRackUnit";
public const string ImcRackUnitMbTempStats = "ImcRackUnitMbTempStats";
public const string ImcSecurityGlobalConfig = "ImcSecurityGlobalConfig";
public const string ImcServerUtilization = "ImcServerUtilization";
public const string ImcSession = "ImcSession";
public const string ImcSnmp = "ImcSnmp";
public const string ImcSnmpTrap = "ImcSnmpTrap";
public const string ImcSnmpUser = "ImcSnmpUser";
public const string ImcSolIf = "ImcSolIf";
public const string ImcSsh = "ImcSsh";
public const string ImcStandardPowerProfile = "ImcStandardPowerProfile";
public const string ImcStatus = "ImcStatus";
public const string ImcStorageController = "ImcStorageController";
public const string ImcStorageControllerProps = "ImcStorageControllerProps";
public const string ImcStorageControllerSettings = "ImcStorageControllerSettings";
public const string ImcStorageFlexFlashController = "ImcStorageFlexFlashController";
public const string ImcStorageFlexFlashControllerProps = "ImcStorageFlexFlashControllerProps";
public const string ImcStorageFlexFlashOperationalProfile = "ImcStorageFlexFlashOperationalProfile";
public const string ImcStorageFlexFlashPhysicalDrive = "ImcStorageFlexFlashPhysicalDrive";
public const string ImcStorageFlexFlashVirtualDrive = "ImcStorageFlexFlashVirtualDrive";
public const string ImcStorageFlexFlashVirtualDriveImageMap = "ImcStorageFlexFlashVirtualDriveImageMap";
public const string ImcStorageLocalDisk = "ImcStorageLocalDisk";
public const string ImcStorageLocalDiskProps = "ImcStorageLocalDiskProps";
public const string ImcStorageLocalDiskSlotEp = "ImcStorageLocalDiskSlotEp";
public const string ImcStorageLocalDiskUsage = "ImcStorageLocalDiskUsage";
public const string ImcStorageOperation = "ImcStorageOperation";
public const string ImcStorageRaidBattery = "ImcStorageRaidBattery";
public const string ImcStorageUnusedLocalDisk = "ImcStorageUnusedLocalDisk";
public const string ImcStorageVirtualDrive = "ImcStorageVirtualDrive";
public const string ImcStorageVirtualDriveCreatorUsingUnusedPhysicalDrive = "ImcStorageVirtualDriveCreatorUsingUnusedPhysicalDrive";
public const string ImcStorageVirtualDriveCreatorUsingVirtualDriveGroup = "ImcStorageVirtualDriveCreatorUsingVirtualDriveGroup";
public const string ImcStorageVirtualDriveWithDriveGroupSpace = "ImcStorageVirtualDriveWithDriveGroupSpace";
public const string ImcSvcEp = "ImcSvcEp";
public const string ImcSysdebugMEpLog = "ImcSysdebugMEpLog";
public const string ImcSyslog = "ImcSyslog";
public const string ImcSyslogClient = "ImcSyslogClient";
public const string ImcSystemIOController = "ImcSystemIOController";
public const string ImcTechSupport = "ImcTechSupport";
public const string ImcTopRoot = "ImcTopRoot";
public const string ImcTopSystem = "ImcTopSystem";
public const string ImcTransaction = "ImcTransaction";
public const string ImcXml = "ImcXml";
}
}

namespace Calranex.Imc.Cmdlets
{
	using System;

/// <summary>
/// Each named member is a distinct power of two, so values combine with bitwise OR without
/// overlapping, and with the Flags attribute the value 5 formats as "Get, Set" instead of the
/// number 5.
/// </summary>
[Flags()]
	public enum Verb 
	{ 
		/// <summary>
		/// Because None is zero, HasFlag(Verb.None) returns true for every value and masking with
		/// None always yields zero, so "no verbs" has to be tested with equality against None.
		/// </summary>
		None = 0,
		Get = 1,
		Add = 2,
		Set = 4,
		/// <summary>
		/// For example, Get | Remove is 9; 9 &amp; Set is 0, so Set is absent, while 9 &amp; Remove
		/// is 8, so Remove is present.
		/// </summary>
		Remove = 8,
		Export = 16,
		Import = 32,
		Start = 64,
		Stop = 128,
		/// <summary>
		/// Clear is bit 8. All nine named bits together add up to 511, so any value above 511
		/// carries a bit that has no name here.
		/// </summary>
		Clear = 256}
}

namespace Calranex.Imc.Cmdlets
{
/// <summary>
/// Exposes the cmdlet's write and stop-callback operations while keeping the cmdlet reference
/// private. Several control blocks can wrap one cmdlet, and they then share its output methods, its
/// lock and its callback list.
/// </summary>
public class UcsRControlBlock
{
/// <summary>
/// Assigned only by the constructor, this field is both the target of every forwarded call and the
/// monitor that the two callback methods lock on.
/// </summary>
UcsRBaseCmdlet cmdlet;

/// <summary>
/// Reads the cmdlet's dumpXml on every access instead of caching it, so a later change to that
/// member is seen by the next read. If it holds null, invoking the returned value throws.
/// </summary>
public Action<string> DumpXml {
get { return cmdlet.dumpXml; }
}

/// <summary>
/// Forwards the task, handle and method to the cmdlet's member of the same name. It takes the same
/// parameter types as the ExternalMethod overload of WriteUcsError below but reaches a separate
/// cmdlet member.
/// </summary>
public void WriteUcsErrorMethod(UcsRTask task, ImcHandle hUcs, ExternalMethod method)
{
cmdlet.WriteUcsErrorMethod(task, hUcs, method);
}

/// <summary>
/// This overload is chosen when the third argument's static type is ExternalMethod. A string
/// argument binds to the string overload further down instead.
/// </summary>
public void WriteUcsError(UcsRTask task, ImcHandle hUcs, ExternalMethod method)
{
cmdlet.WriteUcsError(task, hUcs, method);
}

/// <summary>
/// Unlike WriteUcsError, the method name alone selects the cmdlet's string-taking member, so the
/// static type of the argument plays no part in which member is called.
/// </summary>
public void WriteUcsErrorString(UcsRTask task, ImcHandle hUcs, string error)
{
cmdlet.WriteUcsErrorString(task, hUcs, error);
}

/// <summary>
/// This string overload forwards to the cmdlet's WriteUcsError overload that takes a string.
/// </summary>
public void WriteUcsError(UcsRTask task, ImcHandle hUcs, string error)
{
cmdlet.WriteUcsError(task, hUcs, error);
}

/// <summary>
/// The default of true for enumerateCollection is compiled into each calling site, so changing it
/// here affects callers only after they are recompiled. The flag reaches the cmdlet unchanged.
/// </summary>
public void WriteUcsObject(UcsRTask task, Object sendToPipeline, bool enumerateCollection = true)
{
cmdlet.WriteUcsObject(task, sendToPipeline, enumerateCollection);
}

/// <summary>
/// Passes the progress record through together with the task it belongs to.
/// </summary>
public void WriteUcsProgress(UcsRTask task, ProgressRecord record)
{
cmdlet.WriteUcsProgress(task, record);
}

/// <summary>
/// Passes the message through as given, with no formatting or filtering.
/// </summary>
public void WriteUcsVerbose(UcsRTask task, string message)
{
cmdlet.WriteUcsVerbose(task, message);
}

/// <summary>
/// Passes the message through as given, with no formatting or filtering.
/// </summary>
public void WriteUcsWarning(UcsRTask task, string message)
{
cmdlet.WriteUcsWarning(task, message);
}

/// <summary>
/// Only the task is forwarded, and no other data travels with the completion call.
/// </summary>
public void WriteUcsComplete(UcsRTask task)
{
cmdlet.WriteUcsComplete(task);
}

/// <summary>
/// Combines stopCb into the cmdlet's StopProcessingCallbacks while holding a lock on the cmdlet, so
/// the read-combine-write of += cannot interleave with another add or remove made through any
/// control block that wraps the same cmdlet. Adding the same delegate twice puts it in the
/// invocation list twice.
/// </summary>
public void AddStopProcessingCallback(UcsRBaseCmdlet.InterruptCallbacks stopCb)
{
// Because the lock is taken on the cmdlet object itself, any other code that locks this instance
// also contends with this method.
lock(cmdlet) 
	{
		cmdlet.StopProcessingCallbacks += stopCb;
	}
}

/// <summary>
/// The -= operator removes the last matching occurrence from the invocation list. Removing a
/// callback that was never added leaves the list unchanged, and a callback added twice needs two
/// removals.
/// </summary>
public void RemoveStopProcessingCallback(UcsRBaseCmdlet.InterruptCallbacks stopCb)
{
// Takes the same monitor as AddStopProcessingCallback, so an add and a remove on one cmdlet never
// overlap.
lock(cmdlet) 
	{
		cmdlet.StopProcessingCallbacks -= stopCb;
	}
}

/// <summary>
/// The cmdlet must be non-null, since every member of this class dereferences it.
/// </summary>
public UcsRControlBlock(UcsRBaseCmdlet cmdlet) 
{
this.cmdlet = cmdlet; 
}
}
}
#endregion
