using System;
using System.Management.Automation;
using Calranex.Imc;
using Calranex.Imc.Cmdlets;


namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// Get storage virtual drive by its relative distinguished name
    /// </summary>
    /// <remarks>
    /// This cmd-let retrieves the storage virtual drive shown by its name.
    /// </remarks>
    /// <example>
    /// Get-ImcStorageVirtualDrive -Dn "sys/rack-unit-1/board/storage-SAS-SLOT-1/vd-0"
    /// Get-ImcStorageVirtualDrive -Name "0"
    /// </example>
    [Cmdlet("Get", "ImcStorageVirtualDrive", DefaultParameterSetName = "All")]
    [OutputType(typeof(StorageVirtualDrive), typeof(ManagedObject))]
    public class GetImcStorageVirtualDrive : UcsRConnCmdlet
    {
        #region Constants

        // Command VERB & NOUN
        private const string VERB = "Get";
        private const string NOUN = "ImcStorageVirtualDrive"; 
        #endregion

        #region Declarations

        /// <summary>
        /// These fields hold the raw bound values. Whether each one counts as given is tracked
        /// separately by the BoundParameters bits.
        /// </summary>
        private StorageController storageController; 
        private uint id; 
        private string accessPolicy; 
        private string adminAction; 
        private string allowBackgroundInit; 
        private string autoDeleteOldest; 
        private string autoSnapshot; 
        private string bootDrive; 
        private string cachePolicy; 
        private string currentWriteCachePolicy; 
        private string diskCachePolicy; 
        private string dn; 
        private string driveState; 
        private string drivesPerSpan; 
        private string health; 
        private string name; 
        private string physicalDrivesList; 
        private string raidLevel; 
        private string readPolicy; 
        private string requestedWriteCachePolicy; 
        private string size; 
        private string spanDepth; 
        private string stripSize; 
        private string targetId; 
        private string vdStatus; 
        private string virtualDriveName; 
        private string writeCachePolicy; 
        private SwitchParameter hierarchy; 
        private string filter; private System.Collections.Hashtable xtraProperty;
        #endregion

        #region Internal Classes for use with Common Task method.

        /// <summary>
        /// Internal class to group together all the cmdlet's input paramters into one argument class 
        /// that can be parsed to the static task method.
        /// </summary>
        protected class GetImcStorageVirtualDriveArgs : UcsRConnCmdlet.UcsRCmdletArgs
        {
            // ParameterSet-based constants
            public const string ARGS_PARAM_SET_ALL = "All";
            /// <summary>
            /// This set name is also the ParameterSetName on -StorageController, so binding a
            /// controller switches the command out of the default "All" set.
            /// </summary>
            public const string ARGS_PARAM_SET_STORAGE_CONTROLLER = "StorageController";


            // BoundParameters Mask
            public const ulong ARGS_PARAM_STORAGE_CONTROLLER = (ulong)1;
            /// <summary>
            /// Every mask is a distinct power of two, so the bits combine with OR without
            /// colliding. The highest, 2^29, stays well inside the ulong range.
            /// </summary>
            public const ulong ARGS_PARAM_ID = (ulong)2;
            public const ulong ARGS_PARAM_ACCESS_POLICY = (ulong)4;
            public const ulong ARGS_PARAM_ADMIN_ACTION = (ulong)8;
            public const ulong ARGS_PARAM_ALLOW_BACKGROUND_INIT = (ulong)16;
            public const ulong ARGS_PARAM_AUTO_DELETE_OLDEST = (ulong)32;
            public const ulong ARGS_PARAM_AUTO_SNAPSHOT = (ulong)64;
            public const ulong ARGS_PARAM_BOOT_DRIVE = (ulong)128;
            public const ulong ARGS_PARAM_CACHE_POLICY = (ulong)256;
            public const ulong ARGS_PARAM_CURRENT_WRITE_CACHE_POLICY = (ulong)512;
            public const ulong ARGS_PARAM_DISK_CACHE_POLICY = (ulong)1024;
            public const ulong ARGS_PARAM_DN = (ulong)2048;
            public const ulong ARGS_PARAM_DRIVE_STATE = (ulong)4096;
            public const ulong ARGS_PARAM_DRIVES_PER_SPAN = (ulong)8192;
            public const ulong ARGS_PARAM_HEALTH = (ulong)16384;
            public const ulong ARGS_PARAM_NAME = (ulong)32768;
            public const ulong ARGS_PARAM_PHYSICAL_DRIVES_LIST = (ulong)65536;
            public const ulong ARGS_PARAM_RAID_LEVEL = (ulong)131072;
            public const ulong ARGS_PARAM_READ_POLICY = (ulong)262144;
            public const ulong ARGS_PARAM_REQUESTED_WRITE_CACHE_POLICY = (ulong)524288;
            public const ulong ARGS_PARAM_SIZE = (ulong)1048576;
            public const ulong ARGS_PARAM_SPAN_DEPTH = (ulong)2097152;
            public const ulong ARGS_PARAM_STRIP_SIZE = (ulong)4194304;
            public const ulong ARGS_PARAM_TARGET_ID = (ulong)8388608;
            public const ulong ARGS_PARAM_VD_STATUS = (ulong)16777216;
            public const ulong ARGS_PARAM_VIRTUAL_DRIVE_NAME = (ulong)33554432;
            public const ulong ARGS_PARAM_WRITE_CACHE_POLICY = (ulong)67108864;
            public const ulong ARGS_PARAM_HIERARCHY = (ulong)134217728;
            public const ulong ARGS_PARAM_FILTER = (ulong)268435456;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = (ulong)536870912;

            // ParameterSet-based Variables
            public StorageController StorageController { get; set; }

            // Parameters         
            public uint Id { get; set; }
            public string AccessPolicy { get; set; }
            public string AdminAction { get; set; }
            public string AllowBackgroundInit { get; set; }
            public string AutoDeleteOldest { get; set; }
            public string AutoSnapshot { get; set; }
            public string BootDrive { get; set; }
            public string CachePolicy { get; set; }
            public string CurrentWriteCachePolicy { get; set; }
            public string DiskCachePolicy { get; set; }
            public string Dn { get; set; }
            public string DriveState { get; set; }
            public string DrivesPerSpan { get; set; }
            public string Health { get; set; }
            public string Name { get; set; }
            public string PhysicalDrivesList { get; set; }
            public string RaidLevel { get; set; }
            public string ReadPolicy { get; set; }
            public string RequestedWriteCachePolicy { get; set; }
            public string Size { get; set; }
            public string SpanDepth { get; set; }
            public string StripSize { get; set; }
            public string TargetId { get; set; }
            public string VdStatus { get; set; }
            public string VirtualDriveName { get; set; }
            public string WriteCachePolicy { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public System.Collections.Hashtable XtraProperty { get; set; }
        }

        #endregion

        #region Input Parameters Initializer

        /// <summary>
        /// Get target for parameter -StorageController (ManagedObject:sys/rack-unit-1/board/storage-SAS-[Slot])
        /// </summary>

        [Parameter(ParameterSetName = GetImcStorageVirtualDriveArgs.ARGS_PARAM_SET_STORAGE_CONTROLLER, Mandatory = true, ValueFromPipeline = true)]
        public StorageController StorageController
        {
             get
             {
                 return this.storageController;             
             }
             set
             {
                // Set once per pipeline object when it arrives by value from the pipeline.
                this.storageController =  value;
             }
        }
        
        /// <summary>
        /// Gets or sets the value of the ID
        /// </summary>
        /// <value>
        /// Encapsulates the value of the ID.
        /// </value>
        /// <remarks>
        /// Valid range: 0 to 4294967295
        /// </remarks>
        [UcsValidate(new string[] { "0-4294967295" }, new string[] { }, new string[] { })]
        [Parameter(Position = 1)]
        public uint Id
        {
            get
            {
                return this.id;
            }
            set
            {
                // The full uint range is accepted by UcsValidate, so no value is rejected beyond
                // the type's own limits.
                this.id = value;
            }
        } 
        
        
        /// <summary>
        /// Gets or sets the value of the AccessPolicy
        /// </summary>
        /// <value>
        /// Encapsulates the AccessPolicy
        /// </value>
        /// <remarks>
        ///                 Enumeration for Calranex.Imc.Mo.StorageVirtualDrive.AccessPolicy(Constants that indicates the different policies that can be specified for exposure to Host.)
        ///             
        /// Possible Values:
        ///  = 
        ///  blocked
        ///  default
        ///  hidden
        ///  read-only
        ///  read-write
        ///
        /// </remarks>
        [Parameter]
        [ValidateSet(
                           "",
            "blocked","default","hidden","read-only","read-write",
            IgnoreCase=false
        )]
        public string AccessPolicy
        {
            get
            {
                return this.accessPolicy;
            }
            set
            {
                // The ValidateSet allows "" alongside the named policies and is case-sensitive.
                // For example, "Read-Only" is rejected.
                this.accessPolicy = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the AdminAction
        /// </summary>
        /// <value>
        /// Encapsulates the value of the AdminAction.
        /// </value>
        /// <remarks>
        ///                 Enumeration for Calranex.Imc.Mo.StorageVirtualDrive.AdminAction(Constant that indicates the action that needs to be initiated on virtual drive.)
        ///             
        /// Possible Values:
        ///  cancel-initialization
        ///  reconstruct-virtual-drive
        ///  set-boot-drive
        ///  start-fast-initialization
        ///  start-full-initialization
        ///
        /// </remarks>
        [Parameter]
        [ValidateSet(
            "cancel-initialization","reconstruct-virtual-drive","set-boot-drive","start-fast-initialization","start-full-initialization",
            IgnoreCase=false
        )]
        public string AdminAction
        {
            get
            {
                return this.adminAction;
            }
            set
            {
                // AdminAction has no "" entry in its set, so an empty string is rejected at
                // binding time.
                this.adminAction = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the AllowBackgroundInit
        /// </summary>
        /// <value>
        /// Encapsulates the value of the AllowBackgroundInit.
        /// </value>
        /// <remarks>
        ///                 A (atomic) property of type 'yes-no' defined in the context's package CIMC.
        ///             
        /// </remarks>
        [Parameter]
        [ValidateLength(0, 510)]
        public string AllowBackgroundInit
        {
            get
            {
                return this.allowBackgroundInit;
            }
            set
            {
                this.allowBackgroundInit = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the AutoDeleteOldest
        /// </summary>
        /// <value>
        /// Encapsulates the value of the AutoDeleteOldest.
        /// </value>
        /// <remarks>
        ///                 A (atomic) property of type 'yes-no' defined in the context's package CIMC.
        ///             
        /// </remarks>
        [Parameter]
        [ValidateLength(0, 510)]
        public string AutoDeleteOldest
        {
            get
            {
                return this.autoDeleteOldest;
            }
            set
            {
                this.autoDeleteOldest = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the AutoSnapshot
        /// </summary>
        /// <value>
        /// Encapsulates the value of the AutoSnapshot.
        /// </value>
        /// <remarks>
        ///                 A (atomic) property of type 'yes-no' defined in the context's package CIMC.
        ///             
        /// </remarks>
        [Parameter]
        [ValidateLength(0, 510)]
        public string AutoSnapshot
        {
            get
            {
                return this.autoSnapshot;
            }
            set
            {
                this.autoSnapshot = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the BootDrive
        /// </summary>
        /// <value>
        /// Encapsulates the value of the BootDrive.
        /// </value>
        /// <remarks>
        ///                 A (atomic) property of type 'yes-no' defined in the context's package CIMC.
        ///             
        /// </remarks>
        [Parameter]
        [ValidateLength(0, 510)]
        public string BootDrive
        {
            get
            {
                return this.bootDrive;
            }
            set
            {
                this.bootDrive = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the CachePolicy
        /// </summary>
        /// <value>
        /// Encapsulates the value of the CachePolicy.
        /// </value>
        /// <remarks>
        ///                 Enumeration for Calranex.Imc.Mo.StorageVirtualDrive.CachePolicy(Constants that indicates the different policies that can be specified on I/O accesses on that drive.)
        ///             
        /// Possible Values:
        ///  = 
        ///  cached-io
        ///  default
        ///  direct-io
        ///
        /// </remarks>
        [Parameter]
        [ValidateSet(
                           "",
            "cached-io","default","direct-io",
            IgnoreCase=false
        )]
        public string CachePolicy
        {
            get
            {
                return this.cachePolicy;
            }
            set
            {
                // "" is allowed, and matching is case-sensitive.
                this.cachePolicy = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the CurrentWriteCachePolicy
        /// </summary>
        /// <value>
        /// Encapsulates the value of the CurrentWriteCachePolicy.
        /// </value>
        /// <remarks>
        ///                 A (atomic) property of type 'string' defined in the context's package CIMC.
        ///             
        /// </remarks>
        [Parameter]
        [ValidateLength(0, 510)]
        public string CurrentWriteCachePolicy
        {
            get
            {
                return this.currentWriteCachePolicy;
            }
            set
            {
                this.currentWriteCachePolicy = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the DiskCachePolicy
        /// </summary>
        /// <value>
        /// Encapsulates the value of the DiskCachePolicy.
        /// </value>
        /// <remarks>
        ///                 Enumeration for Calranex.Imc.Mo.StorageVirtualDrive.DiskCachePolicy(Constants that indicate the different cache policy that can be specified on underlying drives.)
        ///             
        /// Possible Values:
        ///  = 
        ///  default
        ///  disabled
        ///  enabled
        ///  unchanged
        ///
        /// </remarks>
        [Parameter]
        [ValidateSet(
                           "",
            "default","disabled","enabled","unchanged",
            IgnoreCase=false
        )]
        [BooleanAttribute(false, false, false, true)]
        public string DiskCachePolicy
        {
            get
            {
                return this.diskCachePolicy;
            }
            set
            {
                // "" is allowed, and matching is case-sensitive.
                this.diskCachePolicy = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the Dn
        /// </summary>
        /// <value>
        /// Encapsulates the value of the Dn of a Managed Object
        /// </value>
        /// <remarks>
        ///                 A (atomic) property of type 'dn' defined in the context's package CIMC.
        ///             
        /// </remarks>
        [Parameter]
        [ValidateLength(0, 255)]
        [DnAttribute]
        public string Dn
        {
            get
            {
                return this.dn;
            }
            set
            {
                // Length is capped at 255 characters, while most string parameters here allow up
                // to 510.
                this.dn = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the DriveState
        /// </summary>
        /// <value>
        /// Encapsulates the value of the DriveState.
        /// </value>
        /// <remarks>
        ///                 A (atomic) property of type 'string' defined in the context's package CIMC.
        ///             
        /// </remarks>
        [Parameter]
        [ValidateLength(0, 510)]
        public string DriveState
        {
            get
            {
                return this.driveState;
            }
            set
            {
                this.driveState = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the DrivesPerSpan
        /// </summary>
        /// <value>
        /// Encapsulates the value of the DrivesPerSpan.
        /// </value>
        /// <remarks>
        ///                 A (atomic) property of type 'string' defined in the context's package CIMC.
        ///             
        /// </remarks>
        [Parameter]
        [ValidateLength(0, 510)]
        public string DrivesPerSpan
        {
            get
            {
                return this.drivesPerSpan;
            }
            set
            {
                this.drivesPerSpan = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the Health
        /// </summary>
        /// <value>
        /// Encapsulates the value of the Health.
        /// </value>
        /// <remarks>
        ///                 A (atomic) property of type 'string' defined in the context's package CIMC.
        ///             
        /// </remarks>
        [Parameter]
        [ValidateLength(0, 510)]
        public string Health
        {
            get
            {
                return this.health;
            }
            set
            {
                this.health = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the Name
        /// </summary>
        /// <value>
        /// Encapsulates the value of the Name.
        /// </value>
        /// <remarks>
        ///                 A (atomic) property of type 'string' defined in the context's package CIMC.
        ///             
        /// </remarks>
        [Parameter]
        [ValidateLength(0, 510)]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the PhysicalDrivesList
        /// </summary>
        /// <value>
        /// Encapsulates the value of the PhysicalDrivesList.
        /// </value>
        /// <remarks>
        ///                 A (pattern) property of type 'physical-drive-list' defined locally in the class 'StorageVirtualDrive'.
        ///             
        /// <br>
        /// Property Pattern:
        ///  '^(\d+(,\d+)*)$'</br>
        /// </remarks>
        [Parameter]
        [ValidatePattern(@"^(\d+(,\d+)*)$")]
        public string PhysicalDrivesList
        {
            get
            {
                return this.physicalDrivesList;
            }
            set
            {
                // The pattern accepts only comma-separated digits with no spaces. For example,
                // "1,2,3" passes, but "1, 2" and "" fail.
                this.physicalDrivesList = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the RaidLevel
        /// </summary>
        /// <value>
        /// Encapsulates the value of the RaidLevel.
        /// </value>
        /// <remarks>
        ///                 Enumeration for Calranex.Imc.Mo.StorageVirtualDrive.RaidLevel(Constants that indicate the different policies that can be implemented on a volume ie. sets of physical drivers)
        ///             
        /// Possible Values:
        ///  0
        ///  1
        ///  5
        ///  6
        ///
        /// </remarks>
        [Parameter]
        [ValidateSet(
            "0","1","5","6",
            IgnoreCase=false
        )]
        public string RaidLevel
        {
            get
            {
                return this.raidLevel;
            }
            set
            {
                // RAID level is a string, so "5" is valid while "05" is rejected by the set.
                this.raidLevel = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the ReadPolicy
        /// </summary>
        /// <value>
        /// Encapsulates the value of the ReadPolicy.
        /// </value>
        /// <remarks>
        ///                 Enumeration for Calranex.Imc.Mo.StorageVirtualDrive.ReadPolicy(Constants which indicate different policies that can be implemented while reading from each drives.)
        ///             
        /// Possible Values:
        ///  = 
        ///  always-read-ahead
        ///  default
        ///  no-read-ahead
        ///
        /// </remarks>
        [Parameter]
        [ValidateSet(
                           "",
            "always-read-ahead","default","no-read-ahead",
            IgnoreCase=false
        )]
        public string ReadPolicy
        {
            get
            {
                return this.readPolicy;
            }
            set
            {
                // "" is allowed, and matching is case-sensitive.
                this.readPolicy = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the RequestedWriteCachePolicy
        /// </summary>
        /// <value>
        /// Encapsulates the value of the RequestedWriteCachePolicy.
        /// </value>
        /// <remarks>
        ///                 Enumeration for Calranex.Imc.Mo.StorageVirtualDrive.RequestedWriteCachePolicy(Constants which indicate different policies that can be implemented while writing to each drives.)
        ///             
        /// Possible Values:
        ///  Always Write Back
        ///  Write Back Good BBU
        ///  Write Through
        ///  always-write-back
        ///  default
        ///  write-back-good-bbu
        ///  write-through
        ///
        /// </remarks>
        [Parameter]
        [ValidateSet(
            "Always Write Back","Write Back Good BBU","Write Through","always-write-back","default","write-back-good-bbu","write-through",
            IgnoreCase=false
        )]
        public string RequestedWriteCachePolicy
        {
            get
            {
                return this.requestedWriteCachePolicy;
            }
            set
            {
                // Both the spaced title-case and the hyphenated lowercase spellings are accepted,
                // with no "" entry. Whichever is given is sent unchanged as the filter value.
                this.requestedWriteCachePolicy = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the Size
        /// </summary>
        /// <value>
        /// Encapsulates the value of the Size.
        /// </value>
        /// <remarks>
        ///                 A (atomic) property of type 'string' defined in the context's package CIMC.
        ///             
        /// </remarks>
        [Parameter]
        [ValidateLength(0, 510)]
        public string Size
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the SpanDepth
        /// </summary>
        /// <value>
        /// Encapsulates the value of the SpanDepth.
        /// </value>
        /// <remarks>
        ///                 A (atomic) property of type 'string' defined in the context's package CIMC.
        ///             
        /// </remarks>
        [Parameter]
        [ValidateLength(0, 510)]
        public string SpanDepth
        {
            get
            {
                return this.spanDepth;
            }
            set
            {
                this.spanDepth = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the StripSize
        /// </summary>
        /// <value>
        /// Encapsulates the value of the StripSize.
        /// </value>
        /// <remarks>
        ///                 A (enum) property of type 'strip-size' defined locally in the class 'StorageVirtualDrive'.
        ///             
        /// <br>
        /// Property Pattern:
        ///  '(1024k|128k|16k|256k|32k|512k|64k|8k|)'</br>
        /// </remarks>
        [Parameter]
        [ValidateSet(
                           "",
            "1024k","128k","16k","256k","32k","512k","64k","8k",
            IgnoreCase=false
        )]
        public string StripSize
        {
            get
            {
                return this.stripSize;
            }
            set
            {
                // The strip size must include the "k" suffix. For example, "64k" is valid and "64"
                // is not; "" is also allowed.
                this.stripSize = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the TargetId
        /// </summary>
        /// <value>
        /// Encapsulates the value of the TargetId.
        /// </value>
        /// <remarks>
        ///                 A (atomic) property of type 'string' defined in the context's package CIMC.
        ///             
        /// </remarks>
        [Parameter]
        [ValidateLength(0, 510)]
        public string TargetId
        {
            get
            {
                return this.targetId;
            }
            set
            {
                this.targetId = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the VdStatus
        /// </summary>
        /// <value>
        /// Encapsulates the value of the VdStatus.
        /// </value>
        /// <remarks>
        ///                 A (atomic) property of type 'string' defined in the context's package CIMC.
        ///             
        /// </remarks>
        [Parameter]
        [ValidateLength(0, 510)]
        public string VdStatus
        {
            get
            {
                return this.vdStatus;
            }
            set
            {
                this.vdStatus = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the VirtualDriveName
        /// </summary>
        /// <value>
        /// Encapsulates the value of the VirtualDriveName.
        /// </value>
        /// <remarks>
        ///                 A (atomic) property of type 'identifier' defined locally in the class 'StorageVirtualDrive'.
        ///             
        /// </remarks>
        [Parameter]
        [ValidateLength(0, 15)]
        public string VirtualDriveName
        {
            get
            {
                return this.virtualDriveName;
            }
            set
            {
                // The name is limited to 15 characters, much shorter than the other string
                // parameters.
                this.virtualDriveName = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the WriteCachePolicy
        /// </summary>
        /// <value>
        /// Encapsulates the value of the WriteCachePolicy.
        /// </value>
        /// <remarks>
        ///                 A (atomic) property of type 'string' defined in the context's package CIMC.
        ///             
        /// </remarks>
        [Parameter]
        [ValidateLength(0, 510)]
        public string WriteCachePolicy
        {
            get
            {
                return this.writeCachePolicy;
            }
            set
            {
                this.writeCachePolicy = value;
            } 
        } 
        
        /// <summary>
        /// Gets or sets the value of the Hierarchy
        /// </summary>
        /// <value>
        /// Encapsulates the value of the Hierarchy.
        /// </value>
        /// <remarks>
        /// Indicates whether to retrieve the objects together with their hierarchy. 
        /// </remarks>
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get
            {
                return this.hierarchy;
            }
            set
            {
                // Only whether this switch was bound matters downstream, not its value.
                this.hierarchy = value;
            }
        }        
        
        /// <summary>
        /// Gets or sets the value of the Filter
        /// </summary>
        /// <value>
        /// Encapsulates the value of the Filter.
        /// </value>
        /// <remarks>
        /// Filter expression used to narrow the returned objects 
        /// </remarks>
        [Parameter]
        public string Filter
        {
            get
            {
                return this.filter;
            }
            set
            {
                // This expression is parsed at task time, not at binding, so a malformed
                // expression fails only when the query is built.
                this.filter = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the XtraProperty
        /// </summary>
        /// <value>
        /// Encapsulates the value of the XtraProperty.
        /// </value>
        /// <remarks>
        /// Xtra property for : StorageVirtualDrive to customize the get
        /// </remarks>
        [Parameter]
        public System.Collections.Hashtable XtraProperty
        {
            get
            {
                return this.xtraProperty;
            }
            set
            {
                // Keys are matched as property names after their first letter is lowercased.
                // Values are sent as their string form.
                this.xtraProperty = value;
            }
        }
        #endregion

        #region Private Methods



        /// <summary>
        /// A Protected method to populate the cmdlet args class by extracting all 
        /// user parameters which are not null into the args class and send it back 
        /// to the Task function
        /// </summary>
        /// <param name="hUcs">Valid handle</param>
        /// <returns name="GetImcStorageVirtualDriveArgs">Return the populated args class</returns>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            // Only parameters the user actually bound are copied, and each sets its bit in
            // BoundParameters. The task later decides which criteria to build from these bits, not
            // from null checks.
            GetImcStorageVirtualDriveArgs args = new GetImcStorageVirtualDriveArgs();

            // Setting the parameter set name
            args.ParameterSetName = this.ParameterSetName;

            // IsBound here takes the parameter name as a string. It must match the property name
            // exactly, or the parameter is silently ignored.
            if (this.IsBound("StorageController"))
            {
                 args.StorageController = this.storageController;
                 // Each literal OR'd into BoundParameters must equal the matching ARGS_PARAM_
                 // constant, because the task tests those constants. For example,
                 // StorageController is 1 and XtraProperty is 536870912, which is 2^29.
                 args.BoundParameters |= 1;
            }
            // Id uses bit 2, not its field order. The mask order follows the constants block,
            // where Id follows StorageController.
            if (this.IsBound("Id"))            
            {
                 args.Id = this.id;
                 args.BoundParameters |= 2;
            }
            if (this.IsBound("AccessPolicy"))            
            {
                 args.AccessPolicy = this.accessPolicy;
                 args.BoundParameters |= 4;
            }
            if (this.IsBound("AdminAction"))            
            {
                 args.AdminAction = this.adminAction;
                 args.BoundParameters |= 8;
            }
            if (this.IsBound("AllowBackgroundInit"))            
            {
                 args.AllowBackgroundInit = this.allowBackgroundInit;
                 args.BoundParameters |= 16;
            }
            if (this.IsBound("AutoDeleteOldest"))            
            {
                 args.AutoDeleteOldest = this.autoDeleteOldest;
                 args.BoundParameters |= 32;
            }
            if (this.IsBound("AutoSnapshot"))            
            {
                 args.AutoSnapshot = this.autoSnapshot;
                 args.BoundParameters |= 64;
            }
            if (this.IsBound("BootDrive"))            
            {
                 args.BootDrive = this.bootDrive;
                 args.BoundParameters |= 128;
            }
            if (this.IsBound("CachePolicy"))            
            {
                 args.CachePolicy = this.cachePolicy;
                 args.BoundParameters |= 256;
            }
            if (this.IsBound("CurrentWriteCachePolicy"))            
            {
                 args.CurrentWriteCachePolicy = this.currentWriteCachePolicy;
                 args.BoundParameters |= 512;
            }
            if (this.IsBound("DiskCachePolicy"))            
            {
                 args.DiskCachePolicy = this.diskCachePolicy;
                 args.BoundParameters |= 1024;
            }
            if (this.IsBound("Dn"))            
            {
                 args.Dn = this.dn;
                 args.BoundParameters |= 2048;
            }
            if (this.IsBound("DriveState"))            
            {
                 args.DriveState = this.driveState;
                 args.BoundParameters |= 4096;
            }
            if (this.IsBound("DrivesPerSpan"))            
            {
                 args.DrivesPerSpan = this.drivesPerSpan;
                 args.BoundParameters |= 8192;
            }
            if (this.IsBound("Health"))            
            {
                 args.Health = this.health;
                 args.BoundParameters |= 16384;
            }
            if (this.IsBound("Name"))            
            {
                 args.Name = this.name;
                 args.BoundParameters |= 32768;
            }
            if (this.IsBound("PhysicalDrivesList"))            
            {
                 args.PhysicalDrivesList = this.physicalDrivesList;
                 args.BoundParameters |= 65536;
            }
            if (this.IsBound("RaidLevel"))            
            {
                 args.RaidLevel = this.raidLevel;
                 args.BoundParameters |= 131072;
            }
            if (this.IsBound("ReadPolicy"))            
            {
                 args.ReadPolicy = this.readPolicy;
                 args.BoundParameters |= 262144;
            }
            if (this.IsBound("RequestedWriteCachePolicy"))            
            {
                 args.RequestedWriteCachePolicy = this.requestedWriteCachePolicy;
                 args.BoundParameters |= 524288;
            }
            if (this.IsBound("Size"))            
            {
                 args.Size = this.size;
                 args.BoundParameters |= 1048576;
            }
            if (this.IsBound("SpanDepth"))            
            {
                 args.SpanDepth = this.spanDepth;
                 args.BoundParameters |= 2097152;
            }
            if (this.IsBound("StripSize"))            
            {
                 args.StripSize = this.stripSize;
                 args.BoundParameters |= 4194304;
            }
            if (this.IsBound("TargetId"))            
            {
                 args.TargetId = this.targetId;
                 args.BoundParameters |= 8388608;
            }
            if (this.IsBound("VdStatus"))            
            {
                 args.VdStatus = this.vdStatus;
                 args.BoundParameters |= 16777216;
            }
            if (this.IsBound("VirtualDriveName"))            
            {
                 args.VirtualDriveName = this.virtualDriveName;
                 args.BoundParameters |= 33554432;
            }
            if (this.IsBound("WriteCachePolicy"))            
            {
                 args.WriteCachePolicy = this.writeCachePolicy;
                 args.BoundParameters |= 67108864;
            }
            if (this.IsBound("Hierarchy"))            
            {
                 args.Hierarchy = this.hierarchy;
                 args.BoundParameters |= 134217728;
            }
            if (this.IsBound("Filter"))            
            {
                 args.Filter = this.filter;
                 args.BoundParameters |= 268435456;
            }
            if (this.IsBound("XtraProperty"))            
            {
                 // The Hashtable reference is handed over as is, so the task reads the same keys
                 // and values the user supplied.
                 args.XtraProperty = this.xtraProperty;              
                 args.BoundParameters |= 536870912;
            }
            return args;
        }

        /// <summary>
        /// Deducts the handle for the tasks based on the args which are bounded
        /// It searches the parameters for mo's and takes the handle from the first available MO.
        /// </summary>
        protected override Calranex.Imc.ImcHandle[] DeductImcHandle()
        {
            // The connection handle comes from the piped controller when it has one, so the query
            // goes to the server that controller was read from. Null leaves handle selection to
            // the base class.
            if (storageController != null && storageController.GetHandle() != null)
                return new Calranex.Imc.ImcHandle[1] { storageController.GetHandle() };

            return null;
        } 
        #endregion
         
        #region  ProcessUcsRTask

        /// <summary>
        /// Tells the base class to combine the args of all inputs into one task.
        /// </summary>
        /// <param name="hUcs">ucsrHandle to process</param>
        /// <param name="cmdletArgs">args of the current input</param>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            // CombineArgs makes the base class gather the args of all inputs and call ProcessUcsR
            // once, which is what lets ProcessUcsRTask build one OR query.
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Process the UcsRTask 
        /// </summary>
        /// <param name="task">UcsRTask to proess</param>
        /// <param name="hUcs">ucsrHandle to process</param> 
        /// <param name="cmdletArgs">UcsRCmdletArgs holding the args array of <see cref="Calranex.Imc.Cmdlets.UcsRConnCmdlet.UcsRCmdletArgs" /> type </param>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            // The control block is passed on so that output and DumpXml settings reach the static
            // task.
            ProcessUcsRTask(task, hUcs, cmdletArgs, this.cb);
        }

        /// <summary>
       /// Builds the filter from the bound args and resolves the matching virtual drives.
       /// </summary>
       /// <param name="task">UcsRTask to proess</param>
       /// <param name="hUcs">ucsHandle to process</param>
       /// <param name="cmdletArgs">UcsRCmdletArgs holding args key-value pairs of <see cref="Calranex.Imc.Cmdlets.UcsRConnCmdlet.UcsRCmdletArgs" /> type </param>
       /// <param name="cb">Control block of the cmdlet</param>
       protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        { 
           
           // Each pipeline input becomes one AND branch of this OR, so a virtual drive is returned
           // if it matches every criterion of at least one input. Because ProcessUcsRCheck returns
           // CombineArgs, all inputs reach this single call and produce one query, not one per
           // input.
           OrFilter orFilter = new OrFilter();

           
           // Process for Filter Args and invoke to the CMD-LET Task
           foreach (GetImcStorageVirtualDriveArgs args in cmdletArgs)
           {
               string inDn = null;
               
               // The controller's dn is captured here, but it is applied only after all property
               // criteria, as the last constraint of the branch.
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_STORAGE_CONTROLLER))
               {
                   // Dn is read through ManagedObject, so any StorageController bound from the
                   // pipeline must carry its distinguished name there.
                   inDn = ((ManagedObject)args.StorageController).Dn;
               }
               // A fresh AND is created per input, so criteria from one pipeline object never mix
               // with another's.
               AndFilter andFilter = new AndFilter();

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_ACCESS_POLICY))
               {
                   // All criteria compare the exact string form of the bound value, so the text
                   // must match what the server stores for that property.
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "accessPolicy",
                       Value = args.AccessPolicy.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_ADMIN_ACTION))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "adminAction",
                       Value = args.AdminAction.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_ALLOW_BACKGROUND_INIT))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "allowBackgroundInit",
                       Value = args.AllowBackgroundInit.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_AUTO_DELETE_OLDEST))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "autoDeleteOldest",
                       Value = args.AutoDeleteOldest.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_AUTO_SNAPSHOT))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "autoSnapshot",
                       Value = args.AutoSnapshot.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_BOOT_DRIVE))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "bootDrive",
                       Value = args.BootDrive.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_CACHE_POLICY))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "cachePolicy",
                       Value = args.CachePolicy.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_CURRENT_WRITE_CACHE_POLICY))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "currentWriteCachePolicy",
                       Value = args.CurrentWriteCachePolicy.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_DISK_CACHE_POLICY))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "diskCachePolicy",
                       Value = args.DiskCachePolicy.ToString()
                   });
               }    

       
               // Dn given as a parameter is an exact equality match on the full dn. The controller
               // constraint below is a prefix match instead.
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_DN))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "dn",
                       Value = args.Dn.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_DRIVE_STATE))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "driveState",
                       Value = args.DriveState.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_DRIVES_PER_SPAN))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "drivesPerSpan",
                       Value = args.DrivesPerSpan.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_HEALTH))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "health",
                       Value = args.Health.ToString()
                   });
               }    

       
               // Id is a uint whose default is 0, so only the bound check tells "-Id 0" apart from
               // "no Id given". Do not test the value instead of IsBound.
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_ID))
               {
                   // Id is compared as its decimal string. For example, 7 becomes "7".
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "id",
                       Value = args.Id.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_NAME))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "name",
                       Value = args.Name.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_PHYSICAL_DRIVES_LIST))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "physicalDrivesList",
                       Value = args.PhysicalDrivesList.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_RAID_LEVEL))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "raidLevel",
                       Value = args.RaidLevel.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_READ_POLICY))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "readPolicy",
                       Value = args.ReadPolicy.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_REQUESTED_WRITE_CACHE_POLICY))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "requestedWriteCachePolicy",
                       Value = args.RequestedWriteCachePolicy.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_SIZE))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "size",
                       Value = args.Size.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_SPAN_DEPTH))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "spanDepth",
                       Value = args.SpanDepth.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_STRIP_SIZE))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "stripSize",
                       Value = args.StripSize.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_TARGET_ID))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "targetId",
                       Value = args.TargetId.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_VD_STATUS))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "vdStatus",
                       Value = args.VdStatus.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_VIRTUAL_DRIVE_NAME))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "virtualDriveName",
                       Value = args.VirtualDriveName.ToString()
                   });
               }    

       
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_WRITE_CACHE_POLICY))
               {
                   andFilter.AddChild(new EqFilter()
                   {
                       Class  = "storageVirtualDrive",
                       Property = "writeCachePolicy",
                       Value = args.WriteCachePolicy.ToString()
                   });
               }

               // Every key of XtraProperty becomes an equality criterion on the property of the
               // same name, with its first character lowercased. For example, a key "VdStatus"
               // targets property "vdStatus".
               if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_XTRA_PROPERTY))
               {
                  // The keys are iterated as string, so a Hashtable key of any other type throws
                  // InvalidCastException at this loop.
                  foreach(string property in args.XtraProperty.Keys)
                  {
                      // Null or empty keys are skipped because they name no property.
                      if (string.IsNullOrEmpty(property)) continue;
                      // A null value becomes "", so the criterion requires the property to equal
                      // the empty string rather than being dropped.
                      andFilter.AddChild(new EqFilter()
                         {
                             Class   = "storageVirtualDrive",
                             Property = CmdletUtils.FirstCharLower(property),
                             Value = args.XtraProperty[property]  == null ? "" : args.XtraProperty[property] .ToString()
                         });
                  }
               }

               // The parent filter uses a regular-expression wildcard on dn and is built only when
               // a StorageController was piped in. An input without one searches virtual drives
               // under every controller.
               if (!String.IsNullOrEmpty(inDn))
               {
                   // The pattern is anchored with "^", the escaped controller dn, and a trailing
                   // "/". Escaping makes any regex metacharacter in the dn match literally. The
                   // slash limits matches to objects below that controller. For example,
                   // "sys/rack-unit-1/board/storage-SAS-SLOT-1" then matches
                   // "sys/rack-unit-1/board/storage-SAS-SLOT-1/vd-0" but not
                   // "sys/rack-unit-1/board/storage-SAS-SLOT-10/vd-0".
                   andFilter.AddChild(new WcardFilter()
                   {
                       Class = "storageVirtualDrive",
                       Property = "dn",
                       Value = "^" + System.Text.RegularExpressions.Regex.Escape(inDn) + "/"
                   });
               }

              // The free-form filter expression is added as one more AND criterion. It narrows
              // alongside the typed parameters and the controller constraint; it does not replace
              // them.
              if (args.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_FILTER))
              {
                  // The expression text is parsed into a filter tree for class
                  // storageVirtualDrive. FixFilter then adjusts that tree for the same class
                  // before it is added to the branch.
                  var filterfilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "storageVirtualDrive");
                 
                  CmdletUtils.FixFilter(filterfilter, "storageVirtualDrive");                  

                  andFilter.AddChild(filterfilter);
              }

              // Only a branch with two or more criteria is wrapped in an AND, and that AND is
              // passed through the component-limit handling for this handle. A single criterion is
              // added to the OR directly, without a one-child AND around it.
              if (andFilter.GetChildCount() > 1)
              {
                  orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
              }
              else if (andFilter.GetChildCount() == 1)
              {
                  // The branch has exactly one child here, so this loop moves that one filter into
                  // the OR.
                  foreach (AbstractFilter ft in andFilter.GetChild<AbstractFilter>())
                  {
                      orFilter.AddChild(ft);
                  }
              }
           }

           // The filter stays null when no input contributed any criterion. In that case the class
           // is resolved with no filter at all.
           FilterFilter filter = null;

           // With several OR branches, the whole OR also goes through the component-limit handling
           // before being wrapped in the outer FilterFilter.
           if (orFilter.GetChildCount() > 1)
           {
               filter = new FilterFilter();
               filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
           }
           else if (orFilter.GetChildCount() == 1)
           {
               // A single branch goes into the FilterFilter as is, without an OR around it.
               filter = new FilterFilter();
               foreach(AbstractFilter ft in orFilter.GetChild<AbstractFilter>())
               {
                   filter.AddChild(ft);
               }
           }           

           // Hierarchy is read only from the first input's args, so a -Hierarchy given on a later
           // pipeline input has no effect. This line assumes cmdletArgs holds at least one
           // element.
           GetImcStorageVirtualDriveArgs inputArgs = cmdletArgs[0] as GetImcStorageVirtualDriveArgs;          

           // Hierarchy is passed as the string "true" or "false" depending only on whether the
           // switch was bound, not on its value. A bound -Hierarchy:$false therefore still sends
           // "true".
           ConfigResolveClass crc = MethodFactory.ConfigResolveClass(hUcs, "storageVirtualDrive", filter, inputArgs.IsBound(GetImcStorageVirtualDriveArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
           // The resolved objects are typed as StorageVirtualDrive and emitted through the control
           // block.
           CmdletUtils.HandleConfigResolveClass<StorageVirtualDrive>(task, hUcs, crc, cb);
        } 
        #endregion
    } 
} 
