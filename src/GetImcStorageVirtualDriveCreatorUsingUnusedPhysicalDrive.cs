/*
 * Implements a PowerShell Get cmdlet that queries an IMC connection for objects of class
 * storageVirtualDriveCreatorUsingUnusedPhysicalDrive that match the given parameters.
 * GetCmdletArgs copies each bound parameter into a nested args object and sets that parameter's
 * bit in a mask. ProcessUcsR passes an array of these args objects to ProcessUcsRTask.
 * ProcessUcsRTask turns each args object into an AND of conditions, joins the objects with OR, and
 * sends a single ConfigResolveClass request. DeductImcHandle takes the connection handle from a
 * piped StorageController when one is present.
 */
using System;
using System.Collections;
using System.Management.Automation;
using System.Text.RegularExpressions;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// Cmdlet Definition 
    /// Runtime options: hierarchy = [ True | False ] filter = &lt; Filter &gt;
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcStorageVirtualDriveCreatorUsingUnusedPhysicalDrive", DefaultParameterSetName = "All")]
    [OutputType(typeof(StorageVirtualDriveCreatorUsingUnusedPhysicalDrive), typeof(ManagedObject))]
    public class GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDrive : UcsRConnCmdlet
    {
        /// <summary>
        /// Holds the parameters bound for one invocation, each paired with a distinct bit constant;
        /// bits 0 through 19 are used. The bits are ORed into BoundParameters by GetCmdletArgs and
        /// tested with IsBound in ProcessUcsRTask. A new parameter needs the next free bit and
        /// matching code in both methods. Because the shifts are computed as int, any bit from 31
        /// upward must be written as 1UL shifted.
        /// </summary>
        protected class GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs : UcsRCmdletArgs
        {
            /// <summary>
            /// Same name as the DefaultParameterSetName in the Cmdlet attribute, so this set is
            /// used when no StorageController is given.
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";

            /// <summary>
            /// Matches the ParameterSetName on the StorageController parameter, which is mandatory
            /// only in this set.
            /// </summary>
            public const string ARGS_PARAM_SET_STORAGE_CONTROLLER = "StorageController";

            public StorageController StorageController { get; set; }
            /// <summary>
            /// Bit 0; when it is set, ProcessUcsRTask limits results to objects whose dn lies under
            /// the controller's Dn.
            /// </summary>
            public const ulong ARGS_PARAM_STORAGE_CONTROLLER = 1 << 0;
            public string AccessPolicy { get; set; }
            public const ulong ARGS_PARAM_ACCESS_POLICY = 1 << 1;
            public string AdminState { get; set; }
            public const ulong ARGS_PARAM_ADMIN_STATE = 1 << 2;
            public string CachePolicy { get; set; }
            public const ulong ARGS_PARAM_CACHE_POLICY = 1 << 3;
            public string CreatedVirtualDriveDn { get; set; }
            public const ulong ARGS_PARAM_CREATED_VIRTUAL_DRIVE_DN = 1 << 4;
            public string Description { get; set; }
            public const ulong ARGS_PARAM_DESCRIPTION = 1 << 5;
            public string DiskCachePolicy { get; set; }
            public const ulong ARGS_PARAM_DISK_CACHE_POLICY = 1 << 6;
            public string Dn { get; set; }
            public const ulong ARGS_PARAM_DN = 1 << 7;
            public string DriveGroup { get; set; }
            public const ulong ARGS_PARAM_DRIVE_GROUP = 1 << 8;
            public string MinRequiredPhysicalDrives { get; set; }
            public const ulong ARGS_PARAM_MIN_REQUIRED_PHYSICAL_DRIVES = 1 << 9;
            public string OperStatus { get; set; }
            public const ulong ARGS_PARAM_OPER_STATUS = 1 << 10;
            public string RaidLevel { get; set; }
            public const ulong ARGS_PARAM_RAID_LEVEL = 1 << 11;
            public string ReadPolicy { get; set; }
            public const ulong ARGS_PARAM_READ_POLICY = 1 << 12;
            public string Size { get; set; }
            public const ulong ARGS_PARAM_SIZE = 1 << 13;
            public string StripSize { get; set; }
            public const ulong ARGS_PARAM_STRIP_SIZE = 1 << 14;
            public string VirtualDriveName { get; set; }
            public const ulong ARGS_PARAM_VIRTUAL_DRIVE_NAME = 1 << 15;
            public string WritePolicy { get; set; }
            public const ulong ARGS_PARAM_WRITE_POLICY = 1 << 16;
            public SwitchParameter Hierarchy { get; set; }
            /// <summary>
            /// Only the first args object's copy of this bit is read when the request flag is
            /// built.
            /// </summary>
            public const ulong ARGS_PARAM_HIERARCHY = 1 << 17;
            public string Filter { get; set; }
            /// <summary>
            /// When set, the raw filter text is parsed and added as one more AND condition.
            /// </summary>
            public const ulong ARGS_PARAM_FILTER = 1 << 18;
            public Hashtable XtraProperty { get; set; }
            /// <summary>
            /// When set, every non-empty key of the table becomes an extra equality condition.
            /// </summary>
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 1 << 19;
        }

        /// <summary>
        /// Repeats the verb given in the Cmdlet attribute.
        /// </summary>
        private const string VERB = "Get";

        /// <summary>
        /// Repeats the noun given in the Cmdlet attribute.
        /// </summary>
        private const string NOUN = "ImcStorageVirtualDriveCreatorUsingUnusedPhysicalDrive";

        /// <summary>
        /// PowerShell writes parameter values into these backing fields; GetCmdletArgs copies a
        /// field only when its parameter was bound.
        /// </summary>
        private StorageController storageController;
        private string accessPolicy;
        private string adminState;
        private string cachePolicy;
        private string createdVirtualDriveDn;
        private string description;
        private string diskCachePolicy;
        private string dn;
        private string driveGroup;
        private string minRequiredPhysicalDrives;
        private string operStatus;
        private string raidLevel;
        private string readPolicy;
        private string size;
        private string stripSize;
        private string virtualDriveName;
        private string writePolicy;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;

        /// <summary>
        /// Accepts pipeline input, so each piped controller supplies both the parent Dn for the
        /// search and the handle returned by DeductImcHandle.
        /// </summary>
        [Parameter(ParameterSetName = "StorageController", Mandatory = true, ValueFromPipeline = true)]
        public StorageController StorageController { get { return storageController; } set { storageController = value; } }

        /// <summary>
        /// IgnoreCase is false, so the value must match exactly: "blocked" is accepted but
        /// "Blocked" is rejected. The empty string is an allowed value and becomes an equality
        /// condition on an empty accessPolicy.
        /// </summary>
        [Parameter]
		[ValidateSet("", "blocked", "default", "hidden", "read-only", "read-write", IgnoreCase = false)]
        public string AccessPolicy { get { return accessPolicy; } set { accessPolicy = value; } }

        /// <summary>
        /// Only these two lowercase values pass validation; unlike most other sets here, the empty
        /// string is not allowed.
        /// </summary>
        [ValidateSet("trigger", "triggered", IgnoreCase = false)]
        [Parameter]
        public string AdminState { get { return adminState; } set { adminState = value; } }

        [Parameter]
		[ValidateSet("", "cached-io", "default", "direct-io", IgnoreCase = false)]
        public string CachePolicy { get { return cachePolicy; } set { cachePolicy = value; } }

        /// <summary>
        /// Accepts 0 to 510 characters and is compared for exact equality, not by prefix.
        /// </summary>
        [Parameter]
		[ValidateLength(0, 510)]
        public string CreatedVirtualDriveDn { get { return createdVirtualDriveDn; } set { createdVirtualDriveDn = value; } }

        [Parameter]
		[ValidateLength(0, 510)]
        public string Description { get { return description; } set { description = value; } }

        [Parameter]
		[Boolean(false, false, false, true)]
		[ValidateSet("", "default", "disabled", "enabled", "unchanged", IgnoreCase = false)]
        public string DiskCachePolicy { get { return diskCachePolicy; } set { diskCachePolicy = value; } }

        /// <summary>
        /// Limited to 255 characters and matched exactly against the dn property. The parent-path
        /// condition is a separate check.
        /// </summary>
        [Parameter]
		[ValidateLength(0, 255)]
		[Dn()]
        public string Dn { get { return dn; } set { dn = value; } }

        /// <summary>
        /// Accepts one or more bracketed lists of comma-separated digits: "[1,2]" and "[1,2][3]"
        /// pass, while "[]", "1,2" and "[1, 2]" (with a space) fail.
        /// </summary>
        [Parameter]
		[ValidatePattern(@"^((\[\d+(,\d+)*\])(\[\d+(,\d+)*\])*)$")]
        public string DriveGroup { get { return driveGroup; } set { driveGroup = value; } }

        [Parameter]
		[ValidateLength(0, 510)]
        public string MinRequiredPhysicalDrives { get { return minRequiredPhysicalDrives; } set { minRequiredPhysicalDrives = value; } }

        [Parameter]
		[ValidateLength(0, 510)]
        public string OperStatus { get { return operStatus; } set { operStatus = value; } }

        [Parameter]
		[ValidateSet("", "0", "1", "10", "5", "50", "6", "60", IgnoreCase = false)]
        public string RaidLevel { get { return raidLevel; } set { raidLevel = value; } }

        [Parameter]
		[ValidateSet("", "always-read-ahead", "default", "no-read-ahead", IgnoreCase = false)]
        public string ReadPolicy { get { return readPolicy; } set { readPolicy = value; } }

        /// <summary>
        /// Accepts digits, at most one whitespace character, and an optional MB, GB or TB: "100",
        /// "100GB" and "100 GB" pass, while "1.5 GB", "100 KB" and "100  GB" fail. The text is then
        /// compared verbatim, so "100GB" and "100 GB" are different filter values.
        /// </summary>
        [Parameter]
		[ValidatePattern(@"^(\d+\s?([MGT]B)?)$")]
        public string Size { get { return size; } set { size = value; } }

        [Parameter]
		[ValidateSet("", "1024k", "128k", "16k", "256k", "32k", "512k", "64k", "8k", "default", IgnoreCase = false)]
        public string StripSize { get { return stripSize; } set { stripSize = value; } }

        /// <summary>
        /// At most 15 characters.
        /// </summary>
        [Parameter]
		[ValidateLength(0, 15)]
        public string VirtualDriveName { get { return virtualDriveName; } set { virtualDriveName = value; } }

        /// <summary>
        /// Both the spaced display forms and the hyphenated forms pass validation. Each is placed
        /// in the filter exactly as typed, with no mapping between the two spellings.
        /// </summary>
        [Parameter]
		[ValidateSet("", "Always Write Back", "Write Back Good BBU", "Write Through", "always-write-back", "default", "write-back-good-bbu", "write-through", IgnoreCase = false)]
        public string WritePolicy { get { return writePolicy; } set { writePolicy = value; } }

        /// <summary>
        /// Only whether this switch is bound affects the request; see ProcessUcsRTask.
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy { get { return hierarchy; } set { hierarchy = value; } }

        /// <summary>
        /// Free-form filter text, parsed against this cmdlet's class name when the query is built.
        /// </summary>
        [Parameter]
        public string Filter { get { return filter; } set { filter = value; } }

        /// <summary>
        /// Each key names an extra property to match; a null value is matched as the empty string.
        /// </summary>
        [Parameter]
        public Hashtable XtraProperty { get { return xtraProperty; } set { xtraProperty = value; } }

        /// <summary>
        /// Returns CombineArgs whatever the handle and arguments; ProcessUcsRTask, in turn, accepts
        /// an array of args and builds one query from all of them.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Builds a fresh args object for each call. Binding is checked rather than nullness, so a
        /// value passed explicitly, even "", is recorded with its bit set, while an omitted
        /// parameter leaves both the property and its bit unset.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs args = new GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs();
            // Records which parameter set PowerShell resolved for this invocation.
            args.ParameterSetName = ParameterSetName;

            if (IsBound("StorageController"))
            {
                args.StorageController = storageController;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_STORAGE_CONTROLLER;
            }

            if (IsBound("AccessPolicy"))
            {
                args.AccessPolicy = accessPolicy;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_ACCESS_POLICY;
            }

            if (IsBound("AdminState"))
            {
                args.AdminState = adminState;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_ADMIN_STATE;
            }

            if (IsBound("CachePolicy"))
            {
                args.CachePolicy = cachePolicy;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_CACHE_POLICY;
            }

            if (IsBound("CreatedVirtualDriveDn"))
            {
                args.CreatedVirtualDriveDn = createdVirtualDriveDn;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_CREATED_VIRTUAL_DRIVE_DN;
            }

            if (IsBound("Description"))
            {
                args.Description = description;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_DESCRIPTION;
            }

            if (IsBound("DiskCachePolicy"))
            {
                args.DiskCachePolicy = diskCachePolicy;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_DISK_CACHE_POLICY;
            }

            if (IsBound("Dn"))
            {
                args.Dn = dn;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_DN;
            }

            if (IsBound("DriveGroup"))
            {
                args.DriveGroup = driveGroup;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_DRIVE_GROUP;
            }

            if (IsBound("MinRequiredPhysicalDrives"))
            {
                args.MinRequiredPhysicalDrives = minRequiredPhysicalDrives;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_MIN_REQUIRED_PHYSICAL_DRIVES;
            }

            if (IsBound("OperStatus"))
            {
                args.OperStatus = operStatus;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_OPER_STATUS;
            }

            if (IsBound("RaidLevel"))
            {
                args.RaidLevel = raidLevel;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_RAID_LEVEL;
            }

            if (IsBound("ReadPolicy"))
            {
                args.ReadPolicy = readPolicy;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_READ_POLICY;
            }

            if (IsBound("Size"))
            {
                args.Size = size;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_SIZE;
            }

            if (IsBound("StripSize"))
            {
                args.StripSize = stripSize;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_STRIP_SIZE;
            }

            if (IsBound("VirtualDriveName"))
            {
                args.VirtualDriveName = virtualDriveName;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_VIRTUAL_DRIVE_NAME;
            }

            if (IsBound("WritePolicy"))
            {
                args.WritePolicy = writePolicy;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_WRITE_POLICY;
            }

            if (IsBound("Hierarchy"))
            {
                args.Hierarchy = hierarchy;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_HIERARCHY;
            }

            if (IsBound("Filter"))
            {
                args.Filter = filter;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_FILTER;
            }

            if (IsBound("XtraProperty"))
            {
                args.XtraProperty = xtraProperty;
                args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_XTRA_PROPERTY;
            }


            // Only the bound parameters are set; every other property keeps its default and its
            // bit stays clear.
            return args;
        }

        /// <summary>
        /// Returns a one-element array holding the piped controller's handle, or null when there is
        /// no controller or the controller has no handle, so no handle is deduced from the
        /// arguments.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if (storageController != null && storageController.GetHandle() != null)
            {
                return new ImcHandle[] { storageController.GetHandle() };
            }

            return null;
        }

        /// <summary>
        /// Builds the query in three layers. Each args object yields an AND of its conditions, the
        /// ANDs are joined by an OR, and the OR is wrapped in a FilterFilter. For example, two
        /// piped controllers with -RaidLevel "5" produce two ANDs, each combining raidLevel equals
        /// 5 with that controller's dn prefix, and these are joined under one OR.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Collects one branch per args object that contributes at least one condition.
            OrFilter orFilter = new OrFilter();

            foreach (GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs args in cmdletArgs)
            {
                // Stays null unless a StorageController was bound, and in that case no dn-prefix
                // condition is added below.
                string parentPath = null;

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_STORAGE_CONTROLLER))
                {
                    parentPath = ((StorageController)args.StorageController).Dn;
                }

                // A new AND for each args object, so conditions from different invocations are
                // never mixed into one branch.
                AndFilter andFilter = new AndFilter();

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_ACCESS_POLICY))
                {
                    // Every condition names the same class string that is passed to
                    // ConfigResolveClass below, so a new condition must use that exact string.
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "accessPolicy", Value = args.AccessPolicy});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_ADMIN_STATE))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "adminState", Value = args.AdminState});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_CACHE_POLICY))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "cachePolicy", Value = args.CachePolicy});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_CREATED_VIRTUAL_DRIVE_DN))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "createdVirtualDriveDn", Value = args.CreatedVirtualDriveDn});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_DESCRIPTION))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "description", Value = args.Description});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_DISK_CACHE_POLICY))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "diskCachePolicy", Value = args.DiskCachePolicy});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_DN))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "dn", Value = args.Dn});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_DRIVE_GROUP))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "driveGroup", Value = args.DriveGroup});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_MIN_REQUIRED_PHYSICAL_DRIVES))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "minRequiredPhysicalDrives", Value = args.MinRequiredPhysicalDrives});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_OPER_STATUS))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "operStatus", Value = args.OperStatus});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_RAID_LEVEL))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "raidLevel", Value = args.RaidLevel});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_READ_POLICY))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "readPolicy", Value = args.ReadPolicy});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_SIZE))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "size", Value = args.Size});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_STRIP_SIZE))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "stripSize", Value = args.StripSize});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_VIRTUAL_DRIVE_NAME))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "virtualDriveName", Value = args.VirtualDriveName});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_WRITE_POLICY))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "writePolicy", Value = args.WritePolicy});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // Keys are cast to string as they are enumerated, so a table with a non-string
                    // key throws InvalidCastException here.
                    foreach(string xtraProperty in args.XtraProperty.Keys)
                    {
                        // Null or empty keys are skipped, so they add no condition.
                        if (!string.IsNullOrEmpty(xtraProperty))
                        {
                            // The key's name is passed through CmdletUtils.FirstCharLower to give
                            // the property name. The value is compared as text: null becomes "",
                            // and anything else goes through ToString, so an integer 2 is matched
                            // as "2".
                            andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = CmdletUtils.FirstCharLower(xtraProperty), Value = args.XtraProperty[xtraProperty] == null ? "" : args.XtraProperty[xtraProperty].ToString() });
                        }
                    }
                }

                // Added after all equality conditions and before the raw filter, and only when the
                // controller's Dn is non-empty.
                if (!string.IsNullOrEmpty(parentPath))
                {
                    // Builds an anchored pattern from the escaped parent Dn followed by a slash.
                    // For a Dn of "a/b.c" the value is "^a/b\.c/", which matches "a/b.c/x" but not
                    // "a/b.c" itself or "a/b.cd/x".
                    andFilter.AddChild(new WcardFilter() { Class = "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", Property = "dn", Value = "^" + Regex.Escape(parentPath) + "/"});
                }

                if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_FILTER))
                {
                    // The user text is parsed in the context of this class.
                    AbstractFilter raw = CmdletUtils.ConvertToAbstractFilter(args.Filter, "storageVirtualDriveCreatorUsingUnusedPhysicalDrive");
                    // CmdletUtils.FixFilter is applied to the parsed tree for the same class
                    // before it is attached.
                    CmdletUtils.FixFilter(raw, "storageVirtualDriveCreatorUsingUnusedPhysicalDrive");
                    // The whole parsed filter becomes a single child, ANDed with the other
                    // conditions.
                    andFilter.AddChild(raw);
                }

                // Handling filter component limit.
                if (andFilter.GetChildCount() > 1)
                {
                    // With two or more conditions, the AND goes through
                    // CmdletUtils.HandleFilterMaxComponentLimit with the handle before joining the
                    // OR. With exactly one condition, that condition is added on its own without
                    // an AND wrapper. With none, this args object adds no branch and so does not
                    // widen the OR.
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

            // Stays null when no args object produced a condition, and null is then passed as is
            // to ConfigResolveClass.
            FilterFilter filter = null;

            // The same pattern is applied one level up: two or more branches go through the
            // component-limit handler, and a single branch is placed directly in the FilterFilter.
            if (orFilter.GetChildCount() > 1)
            {
                filter = new FilterFilter();
                filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
            }
            else if (orFilter.GetChildCount() == 1)
            {
                filter = new FilterFilter();
                foreach (AbstractFilter child in orFilter.GetChild<AbstractFilter>())
                {
                    filter.AddChild(child);
                }
            }

            // Assumes the array has at least one element; an empty array would throw
            // IndexOutOfRangeException here.
            GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs args0 = cmdletArgs[0] as GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs;

            // The hierarchy string is "true" whenever Hierarchy was bound on the first args object
            // and "false" otherwise, so the value of the switch is not consulted. cb.DumpXml is
            // passed through unchanged.
            ConfigResolveClass cResolveClassCmd = MethodFactory.ConfigResolveClass(hUcs, "storageVirtualDriveCreatorUsingUnusedPhysicalDrive", filter, args0.IsBound(GetImcStorageVirtualDriveCreatorUsingUnusedPhysicalDriveArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);

            // The reply is handled as objects of
            // StorageVirtualDriveCreatorUsingUnusedPhysicalDrive, the first type named in
            // OutputType, using the same task and control block.
            CmdletUtils.HandleConfigResolveClass<StorageVirtualDriveCreatorUsingUnusedPhysicalDrive>(task, hUcs, cResolveClassCmd, cb);
        }
         
        /// <summary>
        /// Forwards the handle and the args array to the static builder, adding the control block
        /// cb, which is not declared in this file.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
