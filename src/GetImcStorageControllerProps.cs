/*
 * Implements the Get-ImcStorageControllerProps cmdlet, which queries objects of class
 * storageControllerProps through an ImcHandle and returns them as StorageControllerProps. For each
 * set of bound parameters, GetCmdletArgs copies the values the user gave into a
 * GetImcStorageControllerPropsArgs object and marks each one with a bit in a 64-bit
 * BoundParameters mask. ProcessUcsRCheck returns CombineArgs, and ProcessUcsRTask then folds an
 * array of these argument objects into one filter tree. Within one args object the conditions are
 * ANDed, across args objects they are ORed, and the result goes out in a single ConfigResolveClass
 * request. When a StorageController is bound, DeductImcHandle takes the handle from it and its dn
 * limits results to objects beneath it.
 */
using System;
using System.Management.Automation;
using System.Collections;
using Calranex.Imc;

#pragma warning disable 1591

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// There are two parameter sets. "All" is the default and names no controller;
    /// "StorageController" is selected when a controller is bound or piped in. OutputType lists the
    /// typed StorageControllerProps as well as the general ManagedObject.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcStorageControllerProps", DefaultParameterSetName = "All")]
    [OutputType (typeof(StorageControllerProps), typeof(ManagedObject))]
    public class GetImcStorageControllerProps : UcsRConnCmdlet
    {
        /// <summary>
        /// Verb and noun hold the same strings as the Cmdlet attribute above, so a rename must
        /// change both places together.
        /// </summary>
        private const string VERB = "Get";
        private const string NOUN = "ImcStorageControllerProps";

        /// <summary>
        /// Backing field for the StorageController parameter. DeductImcHandle reads it directly to
        /// pick the handle, while the query code reads the copy placed in the args object.
        /// </summary>
        private StorageController storageController;
        /// <summary>
        /// This field and the others through webBiosVersion are all strings, including counts,
        /// flags and temperatures. Each value is passed to an EqFilter as the same text the user
        /// typed, with no parsing or conversion.
        /// </summary>
        private string backendPortCount;
        private string batteryStatus;
        private string bbuPresent;
        private string bootBlockVersion;
        private string bootDrive;
        private string bootDriveIsPhysicalDrive;
        private string bootVersion;
        private string cacheMemorySize;
        private string controllerStatus;
        private string criticalPhysicalDriveCount;
        private string dateOfManufacture;
        private string degradedVirtualDriveCount;
        private string dn;
        private string failedPhysicalDriveCount;
        private string firmwarePackageBuild;
        private string flashPresent;
        private string health;
        private string memoryCorrectableErrors;
        private string memoryPresent;
        private string memorySize;
        private string memoryUncorrectableErrors;
        private string nvdataVersion;
        private string nvramPresent;
        private string offlineVirtualDriveCount;
        private string pciSlot;
        private string physicalDriveCount;
        private string prebootCliVersion;
        private string raidChipTempCentigrade;
        private string revision;
        private string sasAddress0;
        private string sasAddress1;
        private string sasAddress2;
        private string sasAddress3;
        private string sasAddress4;
        private string sasAddress5;
        private string sasAddress6;
        private string sasAddress7;
        private string serial;
        private string serialDebuggerPresent;
        private string supportsRaid0;
        private string supportsRaid00;
        private string supportsRaid1;
        private string supportsRaid10;
        private string supportsRaid1e;
        private string supportsRaid1e0rlq0;
        private string supportsRaid1erlq0;
        private string supportsRaid5;
        private string supportsRaid50;
        private string supportsRaid6;
        private string supportsRaid60;
        private string supportsRaidsrl03;
        private string ttyLogStatus;
        private string virtualDriveCount;
        private string webBiosVersion;
        /// <summary>
        /// Only whether this switch was bound reaches the request, as the "true" or "false"
        /// hierarchy argument of ConfigResolveClass.
        /// </summary>
        private SwitchParameter hierarchy;
        /// <summary>
        /// Free-form filter expression. ProcessUcsRTask converts it to a filter tree and ANDs it
        /// with the named-property conditions.
        /// </summary>
        private string filter;
        /// <summary>
        /// Attribute/value pairs for storageControllerProps attributes that have no parameter of
        /// their own. Each key that is not null or empty becomes one more equality condition.
        /// </summary>
        private Hashtable xtraProperty;

        /// <summary>
        /// Returns the CombineArgs task type to the base class. This fits ProcessUcsRTask, which
        /// takes an array of args objects and merges them into one query.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck (ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Builds a single ConfigResolveClass request for all of cmdletArgs and hands it to
        /// CmdletUtils.HandleConfigResolveClass along with the task and control block. The method
        /// is static, so it cannot see the cmdlet's fields. Every value it uses has to arrive
        /// through the args objects, which is why GetCmdletArgs copies each bound parameter and
        /// sets its bit.
        /// </summary>
        protected static void ProcessUcsRTask (UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Outer OR: each args object that yields at least one condition adds one branch. An
            // object is returned if it meets every condition of any one branch. For example, two
            // piped controllers A and B give OR(objects under A, objects under B).
            OrFilter ufilter = new OrFilter();
            // Each element must be a GetImcStorageControllerPropsArgs, as built by GetCmdletArgs,
            // because the foreach casts every item to that type.
            foreach (GetImcStorageControllerPropsArgs args in cmdletArgs) {
                // Stays null in the "All" set. Only a bound StorageController sets it, and a
                // non-empty value later adds the dn prefix condition.
                String parentDn = null;
                // The test reads the bit set by GetCmdletArgs, not the cmdlet field, because this
                // static method can reach only the args.
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_STORAGE_CONTROLLER)) {
                    parentDn = args.StorageController.Dn;
                }
                // Inner AND: every condition taken from one args object must hold at the same time
                // for that branch to match.
                AndFilter wfilter = new AndFilter ();
                // Each block from here to WebBiosVersion follows one pattern. If its bit is set,
                // it adds an EqFilter on class storageControllerProps, with the lower-camel-case
                // attribute name as Property and the user's text as Value. A new parameter needs a
                // field, a property, a bit constant, a copy in GetCmdletArgs and a block here, all
                // using the same attribute name.
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_BACKEND_PORT_COUNT)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "backendPortCount", Value = args.BackendPortCount.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_BATTERY_STATUS)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "batteryStatus", Value = args.BatteryStatus.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_BBU_PRESENT)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "bbuPresent", Value = args.BbuPresent.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_BOOT_BLOCK_VERSION)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "bootBlockVersion", Value = args.BootBlockVersion.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_BOOT_DRIVE)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "bootDrive", Value = args.BootDrive.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_BOOT_DRIVE_IS_PHYSICAL_DRIVE)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "bootDriveIsPhysicalDrive", Value = args.BootDriveIsPhysicalDrive.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_BOOT_VERSION)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "bootVersion", Value = args.BootVersion.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_CACHE_MEMORY_SIZE)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "cacheMemorySize", Value = args.CacheMemorySize.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_CONTROLLER_STATUS)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "controllerStatus", Value = args.ControllerStatus.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_CRITICAL_PHYSICAL_DRIVE_COUNT)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "criticalPhysicalDriveCount", Value = args.CriticalPhysicalDriveCount.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_DATE_OF_MANUFACTURE)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "dateOfManufacture", Value = args.DateOfManufacture.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_DEGRADED_VIRTUAL_DRIVE_COUNT)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "degradedVirtualDriveCount", Value = args.DegradedVirtualDriveCount.ToString () });
                }
                // This is an exact match on an object's own dn. The parentDn condition further
                // down is different: it matches every object whose dn lies beneath a controller.
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_DN)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "dn", Value = args.Dn.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_FAILED_PHYSICAL_DRIVE_COUNT)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "failedPhysicalDriveCount", Value = args.FailedPhysicalDriveCount.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_FIRMWARE_PACKAGE_BUILD)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "firmwarePackageBuild", Value = args.FirmwarePackageBuild.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_FLASH_PRESENT)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "flashPresent", Value = args.FlashPresent.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_HEALTH)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "health", Value = args.Health.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_MEMORY_CORRECTABLE_ERRORS)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "memoryCorrectableErrors", Value = args.MemoryCorrectableErrors.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_MEMORY_PRESENT)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "memoryPresent", Value = args.MemoryPresent.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_MEMORY_SIZE)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "memorySize", Value = args.MemorySize.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_MEMORY_UNCORRECTABLE_ERRORS)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "memoryUncorrectableErrors", Value = args.MemoryUncorrectableErrors.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_NVDATA_VERSION)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "nvdataVersion", Value = args.NvdataVersion.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_NVRAM_PRESENT)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "nvramPresent", Value = args.NvramPresent.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_OFFLINE_VIRTUAL_DRIVE_COUNT)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "offlineVirtualDriveCount", Value = args.OfflineVirtualDriveCount.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_PCI_SLOT)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "pciSlot", Value = args.PciSlot.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_PHYSICAL_DRIVE_COUNT)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "physicalDriveCount", Value = args.PhysicalDriveCount.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_PREBOOT_CLI_VERSION)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "prebootCliVersion", Value = args.PrebootCliVersion.ToString () });
                }
                // The temperature is compared as a string, just like the counts, so this parameter
                // can only express exact textual equality.
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_RAID_CHIP_TEMP_CENTIGRADE)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "raidChipTempCentigrade", Value = args.RaidChipTempCentigrade.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_REVISION)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "revision", Value = args.Revision.ToString () });
                }
                // The eight SAS address parameters each filter only their own numbered attribute.
                // A value given to SasAddress0 is compared with sasAddress0 alone, not with
                // sasAddress1 through sasAddress7.
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SAS_ADDRESS0)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "sasAddress0", Value = args.SasAddress0.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SAS_ADDRESS1)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "sasAddress1", Value = args.SasAddress1.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SAS_ADDRESS2)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "sasAddress2", Value = args.SasAddress2.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SAS_ADDRESS3)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "sasAddress3", Value = args.SasAddress3.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SAS_ADDRESS4)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "sasAddress4", Value = args.SasAddress4.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SAS_ADDRESS5)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "sasAddress5", Value = args.SasAddress5.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SAS_ADDRESS6)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "sasAddress6", Value = args.SasAddress6.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SAS_ADDRESS7)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "sasAddress7", Value = args.SasAddress7.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SERIAL)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "serial", Value = args.Serial.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SERIAL_DEBUGGER_PRESENT)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "serialDebuggerPresent", Value = args.SerialDebuggerPresent.ToString () });
                }
                // The supportsRaid values are not converted to booleans. The text the user passes
                // is sent unchanged as the EqFilter value.
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID0)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "supportsRaid0", Value = args.SupportsRaid0.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID00)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "supportsRaid00", Value = args.SupportsRaid00.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID1)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "supportsRaid1", Value = args.SupportsRaid1.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID10)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "supportsRaid10", Value = args.SupportsRaid10.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID1E)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "supportsRaid1e", Value = args.SupportsRaid1e.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID1E0RLQ0)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "supportsRaid1e0rlq0", Value = args.SupportsRaid1e0rlq0.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID1ERLQ0)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "supportsRaid1erlq0", Value = args.SupportsRaid1erlq0.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID5)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "supportsRaid5", Value = args.SupportsRaid5.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID50)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "supportsRaid50", Value = args.SupportsRaid50.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID6)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "supportsRaid6", Value = args.SupportsRaid6.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID60)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "supportsRaid60", Value = args.SupportsRaid60.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAIDSRL03)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "supportsRaidsrl03", Value = args.SupportsRaidsrl03.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_TTY_LOG_STATUS)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "ttyLogStatus", Value = args.TtyLogStatus.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_VIRTUAL_DRIVE_COUNT)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "virtualDriveCount", Value = args.VirtualDriveCount.ToString () });
                }
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_WEB_BIOS_VERSION)) {
                    wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = "webBiosVersion", Value = args.WebBiosVersion.ToString () });
                }
                // XtraProperty reaches attributes that have no dedicated parameter. For example,
                // @{ Vendor = "x"; "" = "y" } adds one EqFilter whose Property is
                // CmdletUtils.FirstCharLower("Vendor") and whose Value is "x", and skips the empty
                // key.
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_XTRA_PROPERTY)) {
                    // Keys must be strings, because the foreach casts each Hashtable key to
                    // String. Keys of any other type make that cast throw.
                    foreach (String key in args.XtraProperty.Keys) {
                        // Null or empty keys are skipped, so no condition is ever built with an
                        // empty property name.
                        if (! String.IsNullOrEmpty (key)) {
                            // A null value becomes the empty string, so @{ Serial = $null } adds
                            // the condition serial = "" instead of calling ToString on null.
                            wfilter.AddChild (new EqFilter (){ Class = "storageControllerProps", Property = CmdletUtils.FirstCharLower(key), Value = (args.XtraProperty[key] == null) ? "" : args.XtraProperty[key].ToString () });
                        }
                    }
                }
                // Set only when a StorageController was bound. It limits the results to objects
                // whose dn lies beneath that controller's dn.
                if (! String.IsNullOrEmpty(parentDn)) {
                    // The pattern is anchored at the start and requires a slash after the parent
                    // dn, and Regex.Escape makes regex metacharacters in the dn literal. For
                    // parentDn "sys/ctrl.1" the value is "^sys/ctrl\.1/". That matches
                    // "sys/ctrl.1/props" but neither "sys/ctrl.10/props" nor the controller's own
                    // dn.
                    wfilter.AddChild (new WcardFilter (){ Class = "storageControllerProps", Property = "dn", Value = "^" + System.Text.RegularExpressions.Regex.Escape(parentDn) + "/" });
                }

                // The user's expression becomes one more AND child, so it narrows the
                // named-property conditions rather than replacing them.
                if (args.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_FILTER)) {
                    var filterFilter = CmdletUtils.ConvertToAbstractFilter (args.Filter, "storageControllerProps");
                    // FixFilter runs on the tree that ConvertToAbstractFilter just produced for
                    // the same class, so it has to come after the conversion and before the tree
                    // is attached.
                    CmdletUtils.FixFilter (filterFilter, "storageControllerProps");
                    wfilter.AddChild (filterFilter);
                }
                // With two or more conditions the AND node is kept as it is.
                if (wfilter.GetChildCount () > 1) {
                    // The AND is passed with the handle through
                    // CmdletUtils.HandleFilterMaxComponentLimit, and whatever that returns becomes
                    // this args object's OR branch.
                    ufilter.AddChild (CmdletUtils.HandleFilterMaxComponentLimit (hUcs, wfilter));
                }
                else if (wfilter.GetChildCount () == 1) {
                    // A single condition moves into the OR with no AND wrapper; for example,
                    // giving only -Health produces the bare health EqFilter. An args object with
                    // no conditions adds no branch at all.
                    foreach (AbstractFilter child in wfilter.GetChild<AbstractFilter>()) {
                        ufilter.AddChild (child);
                    }
                }
            }
            // Stays null when no args object produced a condition, as in a call with no filtering
            // parameters. ConfigResolveClass then receives a null filter.
            FilterFilter filter = null;
            // With several branches the OR is kept. For example, two piped controllers each give
            // one WcardFilter, so ufilter has two children and this path runs.
            if (ufilter.GetChildCount () > 1) {
                filter = new FilterFilter ();
                // The OR goes through the same component-limit helper as the inner ANDs before
                // FilterFilter wraps it.
                filter.AddChild (CmdletUtils.HandleFilterMaxComponentLimit (hUcs, ufilter));
            }
            else if (ufilter.GetChildCount () == 1) {
                // A single branch is placed in the FilterFilter directly, with no OR node around
                // it.
                filter = new FilterFilter ();
                foreach (AbstractFilter child in ufilter.GetChild<AbstractFilter>()) {
                    filter.AddChild (child);
                }
            }
            // The hierarchy setting applies to the whole request, so it is read from the first
            // args object only, and Hierarchy bound on later records is not consulted. This line
            // needs cmdletArgs to have at least one element, and that element must be a
            // GetImcStorageControllerPropsArgs, or the IsBound call below has no object to work
            // on.
            GetImcStorageControllerPropsArgs commonArgs = cmdletArgs [0] as GetImcStorageControllerPropsArgs;

            // The hierarchy argument depends on the ARGS_PARAM_HIERARCHY bit, not on the switch's
            // value. cb.DumpXml is passed straight through from the control block.
            ConfigResolveClass cmd = MethodFactory.ConfigResolveClass (hUcs, "storageControllerProps", filter, (commonArgs.IsBound (GetImcStorageControllerPropsArgs.ARGS_PARAM_HIERARCHY)) ? "true" : "false", cb.DumpXml);
            // The request runs under the given task, and its results are handled as
            // StorageControllerProps, which matches the first OutputType.
            CmdletUtils.HandleConfigResolveClass <StorageControllerProps> (task, hUcs, cmd, cb);
        }

        /// <summary>
        /// This parameter is mandatory only in the "StorageController" set, so binding it selects
        /// that set. ValueFromPipeline lets controllers be piped in. The controller's dn becomes a
        /// prefix condition, and its handle is used by DeductImcHandle.
        /// </summary>
        [Parameter (ParameterSetName="StorageController", Mandatory = true, ValueFromPipeline = true)]
        public StorageController StorageController {
            get { return storageController; }
            set { storageController = value; }
        }

        /// <summary>
        /// A Parameter attribute with no set name puts this parameter and the similar ones below in
        /// every parameter set. ValidateLength limits input to 510 characters, and PowerShell
        /// rejects a longer value during binding, before this class sees it.
        /// </summary>
        [Parameter]
        [ValidateLength (0, 510)]
        public string BackendPortCount {
            get { return backendPortCount; }
            set { backendPortCount = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string BatteryStatus {
            get { return batteryStatus; }
            set { batteryStatus = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string BbuPresent {
            get { return bbuPresent; }
            set { bbuPresent = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string BootBlockVersion {
            get { return bootBlockVersion; }
            set { bootBlockVersion = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string BootDrive {
            get { return bootDrive; }
            set { bootDrive = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string BootDriveIsPhysicalDrive {
            get { return bootDriveIsPhysicalDrive; }
            set { bootDriveIsPhysicalDrive = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string BootVersion {
            get { return bootVersion; }
            set { bootVersion = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string CacheMemorySize {
            get { return cacheMemorySize; }
            set { cacheMemorySize = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string ControllerStatus {
            get { return controllerStatus; }
            set { controllerStatus = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string CriticalPhysicalDriveCount {
            get { return criticalPhysicalDriveCount; }
            set { criticalPhysicalDriveCount = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string DateOfManufacture {
            get { return dateOfManufacture; }
            set { dateOfManufacture = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string DegradedVirtualDriveCount {
            get { return degradedVirtualDriveCount; }
            set { degradedVirtualDriveCount = value; }
        }

        /// <summary>
        /// Dn has a tighter limit of 255 characters plus the extra Dn attribute. ProcessUcsRTask
        /// matches its value exactly against each object's dn.
        /// </summary>
        [Parameter]
        [Dn]
        [ValidateLength (0, 255)]
        public string Dn {
            get { return dn; }
            set { dn = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string FailedPhysicalDriveCount {
            get { return failedPhysicalDriveCount; }
            set { failedPhysicalDriveCount = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string FirmwarePackageBuild {
            get { return firmwarePackageBuild; }
            set { firmwarePackageBuild = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string FlashPresent {
            get { return flashPresent; }
            set { flashPresent = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string Health {
            get { return health; }
            set { health = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string MemoryCorrectableErrors {
            get { return memoryCorrectableErrors; }
            set { memoryCorrectableErrors = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string MemoryPresent {
            get { return memoryPresent; }
            set { memoryPresent = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string MemorySize {
            get { return memorySize; }
            set { memorySize = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string MemoryUncorrectableErrors {
            get { return memoryUncorrectableErrors; }
            set { memoryUncorrectableErrors = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string NvdataVersion {
            get { return nvdataVersion; }
            set { nvdataVersion = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string NvramPresent {
            get { return nvramPresent; }
            set { nvramPresent = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string OfflineVirtualDriveCount {
            get { return offlineVirtualDriveCount; }
            set { offlineVirtualDriveCount = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string PciSlot {
            get { return pciSlot; }
            set { pciSlot = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string PhysicalDriveCount {
            get { return physicalDriveCount; }
            set { physicalDriveCount = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string PrebootCliVersion {
            get { return prebootCliVersion; }
            set { prebootCliVersion = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string RaidChipTempCentigrade {
            get { return raidChipTempCentigrade; }
            set { raidChipTempCentigrade = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string Revision {
            get { return revision; }
            set { revision = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SasAddress0 {
            get { return sasAddress0; }
            set { sasAddress0 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SasAddress1 {
            get { return sasAddress1; }
            set { sasAddress1 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SasAddress2 {
            get { return sasAddress2; }
            set { sasAddress2 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SasAddress3 {
            get { return sasAddress3; }
            set { sasAddress3 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SasAddress4 {
            get { return sasAddress4; }
            set { sasAddress4 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SasAddress5 {
            get { return sasAddress5; }
            set { sasAddress5 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SasAddress6 {
            get { return sasAddress6; }
            set { sasAddress6 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SasAddress7 {
            get { return sasAddress7; }
            set { sasAddress7 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string Serial {
            get { return serial; }
            set { serial = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SerialDebuggerPresent {
            get { return serialDebuggerPresent; }
            set { serialDebuggerPresent = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SupportsRaid0 {
            get { return supportsRaid0; }
            set { supportsRaid0 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SupportsRaid00 {
            get { return supportsRaid00; }
            set { supportsRaid00 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SupportsRaid1 {
            get { return supportsRaid1; }
            set { supportsRaid1 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SupportsRaid10 {
            get { return supportsRaid10; }
            set { supportsRaid10 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SupportsRaid1e {
            get { return supportsRaid1e; }
            set { supportsRaid1e = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SupportsRaid1e0rlq0 {
            get { return supportsRaid1e0rlq0; }
            set { supportsRaid1e0rlq0 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SupportsRaid1erlq0 {
            get { return supportsRaid1erlq0; }
            set { supportsRaid1erlq0 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SupportsRaid5 {
            get { return supportsRaid5; }
            set { supportsRaid5 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SupportsRaid50 {
            get { return supportsRaid50; }
            set { supportsRaid50 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SupportsRaid6 {
            get { return supportsRaid6; }
            set { supportsRaid6 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SupportsRaid60 {
            get { return supportsRaid60; }
            set { supportsRaid60 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string SupportsRaidsrl03 {
            get { return supportsRaidsrl03; }
            set { supportsRaidsrl03 = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string TtyLogStatus {
            get { return ttyLogStatus; }
            set { ttyLogStatus = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string VirtualDriveCount {
            get { return virtualDriveCount; }
            set { virtualDriveCount = value; }
        }

        [Parameter]
        [ValidateLength (0, 510)]
        public string WebBiosVersion {
            get { return webBiosVersion; }
            set { webBiosVersion = value; }
        }

        /// <summary>
        /// Only whether this switch was bound is used later; its true or false value is not read by
        /// ProcessUcsRTask.
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy {
            get { return hierarchy; }
            set { hierarchy = value; }
        }

        /// <summary>
        /// Unlike the attribute parameters, this one has no length check. Its text is parsed later
        /// by CmdletUtils.ConvertToAbstractFilter.
        /// </summary>
        [Parameter]
        public string Filter {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// No validation attribute applies here. The rules on keys and values are enforced when
        /// ProcessUcsRTask builds the conditions.
        /// </summary>
        [Parameter]
        public Hashtable XtraProperty {
            get { return xtraProperty; }
            set { xtraProperty = value; }
        }

        /// <summary>
        /// Copies the parameters bound for the current call into a new args object. Each value is
        /// copied only when IsBound reports it, and its bit is ORed into BoundParameters, which
        /// lets ProcessUcsRTask tell an unbound parameter from one bound to an empty string. For
        /// example, binding Health and PciSlot adds bits 0x20000 and 0x2000000, which together make
        /// 0x2020000.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs (ImcHandle hUcs)
        {
            GetImcStorageControllerPropsArgs args = new GetImcStorageControllerPropsArgs ();
            // Records which parameter set PowerShell chose, "All" or "StorageController", in the
            // args object.
            args.ParameterSetName = ParameterSetName;
            // Each IsBound string must match the public property name PowerShell binds under, and
            // each block must OR in the bit constant belonging to that same parameter.
            if (IsBound ("StorageController")) {
                args.StorageController = storageController;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_STORAGE_CONTROLLER;
            }
            if (IsBound ("BackendPortCount")) {
                args.BackendPortCount = backendPortCount;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_BACKEND_PORT_COUNT;
            }
            if (IsBound ("BatteryStatus")) {
                args.BatteryStatus = batteryStatus;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_BATTERY_STATUS;
            }
            if (IsBound ("BbuPresent")) {
                args.BbuPresent = bbuPresent;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_BBU_PRESENT;
            }
            if (IsBound ("BootBlockVersion")) {
                args.BootBlockVersion = bootBlockVersion;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_BOOT_BLOCK_VERSION;
            }
            if (IsBound ("BootDrive")) {
                args.BootDrive = bootDrive;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_BOOT_DRIVE;
            }
            if (IsBound ("BootDriveIsPhysicalDrive")) {
                args.BootDriveIsPhysicalDrive = bootDriveIsPhysicalDrive;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_BOOT_DRIVE_IS_PHYSICAL_DRIVE;
            }
            if (IsBound ("BootVersion")) {
                args.BootVersion = bootVersion;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_BOOT_VERSION;
            }
            if (IsBound ("CacheMemorySize")) {
                args.CacheMemorySize = cacheMemorySize;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_CACHE_MEMORY_SIZE;
            }
            if (IsBound ("ControllerStatus")) {
                args.ControllerStatus = controllerStatus;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_CONTROLLER_STATUS;
            }
            if (IsBound ("CriticalPhysicalDriveCount")) {
                args.CriticalPhysicalDriveCount = criticalPhysicalDriveCount;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_CRITICAL_PHYSICAL_DRIVE_COUNT;
            }
            if (IsBound ("DateOfManufacture")) {
                args.DateOfManufacture = dateOfManufacture;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_DATE_OF_MANUFACTURE;
            }
            if (IsBound ("DegradedVirtualDriveCount")) {
                args.DegradedVirtualDriveCount = degradedVirtualDriveCount;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_DEGRADED_VIRTUAL_DRIVE_COUNT;
            }
            // Setting the Dn bit turns on the exact dn match, which is separate from the prefix
            // condition taken from StorageController.
            if (IsBound ("Dn")) {
                args.Dn = dn;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_DN;
            }
            if (IsBound ("FailedPhysicalDriveCount")) {
                args.FailedPhysicalDriveCount = failedPhysicalDriveCount;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_FAILED_PHYSICAL_DRIVE_COUNT;
            }
            if (IsBound ("FirmwarePackageBuild")) {
                args.FirmwarePackageBuild = firmwarePackageBuild;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_FIRMWARE_PACKAGE_BUILD;
            }
            if (IsBound ("FlashPresent")) {
                args.FlashPresent = flashPresent;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_FLASH_PRESENT;
            }
            if (IsBound ("Health")) {
                args.Health = health;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_HEALTH;
            }
            if (IsBound ("MemoryCorrectableErrors")) {
                args.MemoryCorrectableErrors = memoryCorrectableErrors;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_MEMORY_CORRECTABLE_ERRORS;
            }
            if (IsBound ("MemoryPresent")) {
                args.MemoryPresent = memoryPresent;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_MEMORY_PRESENT;
            }
            if (IsBound ("MemorySize")) {
                args.MemorySize = memorySize;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_MEMORY_SIZE;
            }
            if (IsBound ("MemoryUncorrectableErrors")) {
                args.MemoryUncorrectableErrors = memoryUncorrectableErrors;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_MEMORY_UNCORRECTABLE_ERRORS;
            }
            if (IsBound ("NvdataVersion")) {
                args.NvdataVersion = nvdataVersion;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_NVDATA_VERSION;
            }
            if (IsBound ("NvramPresent")) {
                args.NvramPresent = nvramPresent;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_NVRAM_PRESENT;
            }
            if (IsBound ("OfflineVirtualDriveCount")) {
                args.OfflineVirtualDriveCount = offlineVirtualDriveCount;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_OFFLINE_VIRTUAL_DRIVE_COUNT;
            }
            if (IsBound ("PciSlot")) {
                args.PciSlot = pciSlot;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_PCI_SLOT;
            }
            if (IsBound ("PhysicalDriveCount")) {
                args.PhysicalDriveCount = physicalDriveCount;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_PHYSICAL_DRIVE_COUNT;
            }
            if (IsBound ("PrebootCliVersion")) {
                args.PrebootCliVersion = prebootCliVersion;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_PREBOOT_CLI_VERSION;
            }
            if (IsBound ("RaidChipTempCentigrade")) {
                args.RaidChipTempCentigrade = raidChipTempCentigrade;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_RAID_CHIP_TEMP_CENTIGRADE;
            }
            if (IsBound ("Revision")) {
                args.Revision = revision;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_REVISION;
            }
            if (IsBound ("SasAddress0")) {
                args.SasAddress0 = sasAddress0;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SAS_ADDRESS0;
            }
            if (IsBound ("SasAddress1")) {
                args.SasAddress1 = sasAddress1;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SAS_ADDRESS1;
            }
            if (IsBound ("SasAddress2")) {
                args.SasAddress2 = sasAddress2;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SAS_ADDRESS2;
            }
            if (IsBound ("SasAddress3")) {
                args.SasAddress3 = sasAddress3;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SAS_ADDRESS3;
            }
            if (IsBound ("SasAddress4")) {
                args.SasAddress4 = sasAddress4;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SAS_ADDRESS4;
            }
            if (IsBound ("SasAddress5")) {
                args.SasAddress5 = sasAddress5;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SAS_ADDRESS5;
            }
            if (IsBound ("SasAddress6")) {
                args.SasAddress6 = sasAddress6;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SAS_ADDRESS6;
            }
            if (IsBound ("SasAddress7")) {
                args.SasAddress7 = sasAddress7;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SAS_ADDRESS7;
            }
            if (IsBound ("Serial")) {
                args.Serial = serial;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SERIAL;
            }
            if (IsBound ("SerialDebuggerPresent")) {
                args.SerialDebuggerPresent = serialDebuggerPresent;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SERIAL_DEBUGGER_PRESENT;
            }
            if (IsBound ("SupportsRaid0")) {
                args.SupportsRaid0 = supportsRaid0;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID0;
            }
            if (IsBound ("SupportsRaid00")) {
                args.SupportsRaid00 = supportsRaid00;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID00;
            }
            if (IsBound ("SupportsRaid1")) {
                args.SupportsRaid1 = supportsRaid1;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID1;
            }
            if (IsBound ("SupportsRaid10")) {
                args.SupportsRaid10 = supportsRaid10;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID10;
            }
            if (IsBound ("SupportsRaid1e")) {
                args.SupportsRaid1e = supportsRaid1e;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID1E;
            }
            if (IsBound ("SupportsRaid1e0rlq0")) {
                args.SupportsRaid1e0rlq0 = supportsRaid1e0rlq0;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID1E0RLQ0;
            }
            if (IsBound ("SupportsRaid1erlq0")) {
                args.SupportsRaid1erlq0 = supportsRaid1erlq0;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID1ERLQ0;
            }
            if (IsBound ("SupportsRaid5")) {
                args.SupportsRaid5 = supportsRaid5;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID5;
            }
            if (IsBound ("SupportsRaid50")) {
                args.SupportsRaid50 = supportsRaid50;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID50;
            }
            if (IsBound ("SupportsRaid6")) {
                args.SupportsRaid6 = supportsRaid6;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID6;
            }
            if (IsBound ("SupportsRaid60")) {
                args.SupportsRaid60 = supportsRaid60;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAID60;
            }
            if (IsBound ("SupportsRaidsrl03")) {
                args.SupportsRaidsrl03 = supportsRaidsrl03;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_SUPPORTS_RAIDSRL03;
            }
            if (IsBound ("TtyLogStatus")) {
                args.TtyLogStatus = ttyLogStatus;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_TTY_LOG_STATUS;
            }
            if (IsBound ("VirtualDriveCount")) {
                args.VirtualDriveCount = virtualDriveCount;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_VIRTUAL_DRIVE_COUNT;
            }
            if (IsBound ("WebBiosVersion")) {
                args.WebBiosVersion = webBiosVersion;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_WEB_BIOS_VERSION;
            }
            // The copied switch value is not read downstream; ProcessUcsRTask decides using the
            // ARGS_PARAM_HIERARCHY bit.
            if (IsBound ("Hierarchy")) {
                args.Hierarchy = hierarchy;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_HIERARCHY;
            }
            // Only the raw text is copied here. Parsing is left to ProcessUcsRTask, where the
            // expression is converted for class storageControllerProps.
            if (IsBound ("Filter")) {
                args.Filter = filter;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_FILTER;
            }
            // Assignment stores the Hashtable reference, so ProcessUcsRTask later reads the same
            // table object the user passed.
            if (IsBound ("XtraProperty")) {
                args.XtraProperty = xtraProperty;
                args.BoundParameters |= GetImcStorageControllerPropsArgs.ARGS_PARAM_XTRA_PROPERTY;
            }

            // Goes back to the base class. ProcessUcsRTask receives objects of this type in its
            // cmdletArgs array.
            return args;
        }

        /// <summary>
        /// Picks the handle to query from the bound or piped StorageController, returning that
        /// controller's handle as the only element. Null means no handle could be taken from the
        /// parameters, which is the case in the "All" set.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle ()
        {
            // The field and its handle must both be non-null; a controller that has no handle
            // falls through to the null return.
            if (storageController != null && storageController.GetHandle () != null) {
                return new ImcHandle[] { storageController.GetHandle () };
            }
            return null;
        }

        /// <summary>
        /// Connects the instance override to the static ProcessUcsRTask and passes along the base
        /// class's control block cb, which the static method cannot reach by itself.
        /// </summary>
        protected override void ProcessUcsR (UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask (task, hUcs, cmdletArgs, cb);
        }

        /// <summary>
        /// Holds the parameter values for one call, while the base class supplies the
        /// BoundParameters mask and ParameterSetName. Its properties match the cmdlet's public
        /// parameters one to one.
        /// </summary>
        protected class GetImcStorageControllerPropsArgs : UcsRCmdletArgs {
            /// <summary>
            /// Names of the two parameter sets, the same strings that appear in the Cmdlet and
            /// Parameter attributes.
            /// </summary>
            public const String ARGS_PARAM_SET_ALL = "All";
            public const String ARGS_PARAM_SET_STORAGE_CONTROLLER = "StorageController";

            /// <summary>
            /// Each parameter has its own bit, a distinct power of two in a UInt64, running from
            /// 0x001 (bit 0) to 0x200000000000000 (bit 57). That makes 58 flags, leaving six of the
            /// 64 bits free. The next new parameter would take 0x400000000000000UL, and two
            /// parameters sharing a bit could not be told apart in the mask.
            /// </summary>
            public const UInt64 ARGS_PARAM_STORAGE_CONTROLLER = 0x001UL;
            public const UInt64 ARGS_PARAM_BACKEND_PORT_COUNT = 0x002UL;
            public const UInt64 ARGS_PARAM_BATTERY_STATUS = 0x004UL;
            public const UInt64 ARGS_PARAM_BBU_PRESENT = 0x008UL;
            public const UInt64 ARGS_PARAM_BOOT_BLOCK_VERSION = 0x010UL;
            public const UInt64 ARGS_PARAM_BOOT_DRIVE = 0x020UL;
            public const UInt64 ARGS_PARAM_BOOT_DRIVE_IS_PHYSICAL_DRIVE = 0x040UL;
            public const UInt64 ARGS_PARAM_BOOT_VERSION = 0x080UL;
            public const UInt64 ARGS_PARAM_CACHE_MEMORY_SIZE = 0x100UL;
            public const UInt64 ARGS_PARAM_CONTROLLER_STATUS = 0x200UL;
            public const UInt64 ARGS_PARAM_CRITICAL_PHYSICAL_DRIVE_COUNT = 0x400UL;
            public const UInt64 ARGS_PARAM_DATE_OF_MANUFACTURE = 0x800UL;
            public const UInt64 ARGS_PARAM_DEGRADED_VIRTUAL_DRIVE_COUNT = 0x1000UL;
            public const UInt64 ARGS_PARAM_DN = 0x2000UL;
            public const UInt64 ARGS_PARAM_FAILED_PHYSICAL_DRIVE_COUNT = 0x4000UL;
            public const UInt64 ARGS_PARAM_FIRMWARE_PACKAGE_BUILD = 0x8000UL;
            public const UInt64 ARGS_PARAM_FLASH_PRESENT = 0x10000UL;
            public const UInt64 ARGS_PARAM_HEALTH = 0x20000UL;
            public const UInt64 ARGS_PARAM_MEMORY_CORRECTABLE_ERRORS = 0x40000UL;
            public const UInt64 ARGS_PARAM_MEMORY_PRESENT = 0x80000UL;
            public const UInt64 ARGS_PARAM_MEMORY_SIZE = 0x100000UL;
            public const UInt64 ARGS_PARAM_MEMORY_UNCORRECTABLE_ERRORS = 0x200000UL;
            public const UInt64 ARGS_PARAM_NVDATA_VERSION = 0x400000UL;
            public const UInt64 ARGS_PARAM_NVRAM_PRESENT = 0x800000UL;
            public const UInt64 ARGS_PARAM_OFFLINE_VIRTUAL_DRIVE_COUNT = 0x1000000UL;
            public const UInt64 ARGS_PARAM_PCI_SLOT = 0x2000000UL;
            public const UInt64 ARGS_PARAM_PHYSICAL_DRIVE_COUNT = 0x4000000UL;
            public const UInt64 ARGS_PARAM_PREBOOT_CLI_VERSION = 0x8000000UL;
            public const UInt64 ARGS_PARAM_RAID_CHIP_TEMP_CENTIGRADE = 0x10000000UL;
            public const UInt64 ARGS_PARAM_REVISION = 0x20000000UL;
            public const UInt64 ARGS_PARAM_SAS_ADDRESS0 = 0x40000000UL;
            /// <summary>
            /// This is bit 31. Every constant after it is larger than 32 bits, which is why the
            /// mask and the constants are UInt64.
            /// </summary>
            public const UInt64 ARGS_PARAM_SAS_ADDRESS1 = 0x80000000UL;
            public const UInt64 ARGS_PARAM_SAS_ADDRESS2 = 0x100000000UL;
            public const UInt64 ARGS_PARAM_SAS_ADDRESS3 = 0x200000000UL;
            public const UInt64 ARGS_PARAM_SAS_ADDRESS4 = 0x400000000UL;
            public const UInt64 ARGS_PARAM_SAS_ADDRESS5 = 0x800000000UL;
            public const UInt64 ARGS_PARAM_SAS_ADDRESS6 = 0x1000000000UL;
            public const UInt64 ARGS_PARAM_SAS_ADDRESS7 = 0x2000000000UL;
            public const UInt64 ARGS_PARAM_SERIAL = 0x4000000000UL;
            public const UInt64 ARGS_PARAM_SERIAL_DEBUGGER_PRESENT = 0x8000000000UL;
            public const UInt64 ARGS_PARAM_SUPPORTS_RAID0 = 0x10000000000UL;
            public const UInt64 ARGS_PARAM_SUPPORTS_RAID00 = 0x20000000000UL;
            public const UInt64 ARGS_PARAM_SUPPORTS_RAID1 = 0x40000000000UL;
            public const UInt64 ARGS_PARAM_SUPPORTS_RAID10 = 0x80000000000UL;
            public const UInt64 ARGS_PARAM_SUPPORTS_RAID1E = 0x100000000000UL;
            public const UInt64 ARGS_PARAM_SUPPORTS_RAID1E0RLQ0 = 0x200000000000UL;
            public const UInt64 ARGS_PARAM_SUPPORTS_RAID1ERLQ0 = 0x400000000000UL;
            public const UInt64 ARGS_PARAM_SUPPORTS_RAID5 = 0x800000000000UL;
            public const UInt64 ARGS_PARAM_SUPPORTS_RAID50 = 0x1000000000000UL;
            public const UInt64 ARGS_PARAM_SUPPORTS_RAID6 = 0x2000000000000UL;
            public const UInt64 ARGS_PARAM_SUPPORTS_RAID60 = 0x4000000000000UL;
            public const UInt64 ARGS_PARAM_SUPPORTS_RAIDSRL03 = 0x8000000000000UL;
            public const UInt64 ARGS_PARAM_TTY_LOG_STATUS = 0x10000000000000UL;
            public const UInt64 ARGS_PARAM_VIRTUAL_DRIVE_COUNT = 0x20000000000000UL;
            public const UInt64 ARGS_PARAM_WEB_BIOS_VERSION = 0x40000000000000UL;
            /// <summary>
            /// Hierarchy, Filter and XtraProperty take the three highest bits currently in use.
            /// </summary>
            public const UInt64 ARGS_PARAM_HIERARCHY = 0x80000000000000UL;
            public const UInt64 ARGS_PARAM_FILTER = 0x100000000000000UL;
            public const UInt64 ARGS_PARAM_XTRA_PROPERTY = 0x200000000000000UL;

            /// <summary>
            /// A property holds a meaningful value only when its bit in BoundParameters is set.
            /// ProcessUcsRTask ignores any property whose bit is clear.
            /// </summary>
            public StorageController StorageController { get; set; }
            public String BackendPortCount { get; set; }
            public String BatteryStatus { get; set; }
            public String BbuPresent { get; set; }
            public String BootBlockVersion { get; set; }
            public String BootDrive { get; set; }
            public String BootDriveIsPhysicalDrive { get; set; }
            public String BootVersion { get; set; }
            public String CacheMemorySize { get; set; }
            public String ControllerStatus { get; set; }
            public String CriticalPhysicalDriveCount { get; set; }
            public String DateOfManufacture { get; set; }
            public String DegradedVirtualDriveCount { get; set; }
            public String Dn { get; set; }
            public String FailedPhysicalDriveCount { get; set; }
            public String FirmwarePackageBuild { get; set; }
            public String FlashPresent { get; set; }
            public String Health { get; set; }
            public String MemoryCorrectableErrors { get; set; }
            public String MemoryPresent { get; set; }
            public String MemorySize { get; set; }
            public String MemoryUncorrectableErrors { get; set; }
            public String NvdataVersion { get; set; }
            public String NvramPresent { get; set; }
            public String OfflineVirtualDriveCount { get; set; }
            public String PciSlot { get; set; }
            public String PhysicalDriveCount { get; set; }
            public String PrebootCliVersion { get; set; }
            public String RaidChipTempCentigrade { get; set; }
            public String Revision { get; set; }
            public String SasAddress0 { get; set; }
            public String SasAddress1 { get; set; }
            public String SasAddress2 { get; set; }
            public String SasAddress3 { get; set; }
            public String SasAddress4 { get; set; }
            public String SasAddress5 { get; set; }
            public String SasAddress6 { get; set; }
            public String SasAddress7 { get; set; }
            public String Serial { get; set; }
            public String SerialDebuggerPresent { get; set; }
            public String SupportsRaid0 { get; set; }
            public String SupportsRaid00 { get; set; }
            public String SupportsRaid1 { get; set; }
            public String SupportsRaid10 { get; set; }
            public String SupportsRaid1e { get; set; }
            public String SupportsRaid1e0rlq0 { get; set; }
            public String SupportsRaid1erlq0 { get; set; }
            public String SupportsRaid5 { get; set; }
            public String SupportsRaid50 { get; set; }
            public String SupportsRaid6 { get; set; }
            public String SupportsRaid60 { get; set; }
            public String SupportsRaidsrl03 { get; set; }
            public String TtyLogStatus { get; set; }
            public String VirtualDriveCount { get; set; }
            public String WebBiosVersion { get; set; }
            /// <summary>
            /// Copied from the cmdlet, but the request takes its hierarchy argument from the
            /// ARGS_PARAM_HIERARCHY bit of the first args object.
            /// </summary>
            public SwitchParameter Hierarchy { get; set; }
            /// <summary>
            /// Unparsed filter expression text; it is converted to a filter tree in
            /// ProcessUcsRTask.
            /// </summary>
            public String Filter { get; set; }
            /// <summary>
            /// The same Hashtable instance the user passed. Its string keys and values become extra
            /// EqFilter conditions.
            /// </summary>
            public Hashtable XtraProperty { get; set; }
        }
    }
}
#pragma warning restore 1591
