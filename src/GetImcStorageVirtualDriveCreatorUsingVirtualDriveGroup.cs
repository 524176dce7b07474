/*
 * Implements a PowerShell Get cmdlet that queries objects of class
 * storageVirtualDriveCreatorUsingVirtualDriveGroup over an ImcHandle connection. PowerShell binds
 * the parameters. GetCmdletArgs then copies the bound ones into an args object along with a
 * bitmask of which were set, and DeductImcHandle takes the connection from a piped
 * StorageController when that object carries a handle. ProcessUcsR passes the collected args sets
 * to the static ProcessUcsRTask. That method turns each set into an AND of equality, DN-prefix and
 * user filters, ORs the sets together, and sends one ConfigResolveClass request. Only parameters
 * that were actually bound ever reach the filter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Management.Automation;
using System.Text.RegularExpressions;


namespace Calranex.Imc.Cmdlets {
    using EnumAttribute = ValidateSetAttribute;
    using EnumString = System.String;


    /// <summary>
    /// Two parameter sets exist: "StorageController", where a controller object is required, and
    /// "All", the default, used when no controller is given. The declared output types are the
    /// typed StorageVirtualDriveCreatorUsingVirtualDriveGroup and the general ManagedObject.
    /// </summary>
    [Cmdlet("Get",
     "ImcStorageVirtualDriveCreatorUsingVirtualDriveGroup", DefaultParameterSetName = "All")]
    [OutputType(typeof(StorageVirtualDriveCreatorUsingVirtualDriveGroup),
       typeof(ManagedObject))]
    public class GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroup : UcsRConnCmdlet {
      private const string VERB = "Get";
      private const string NOUN = "ImcStorageVirtualDriveCreatorUsingVirtualDriveGroup";

      /// <summary>
      /// Snapshot of one invocation's parameters, handed to the static task processor so it never
      /// reads cmdlet instance state. Each property is meaningful only when its bit is set in
      /// BoundParameters; an unbound property stays at its default even though a filter could
      /// mistake that default for a value.
      /// </summary>
      protected class GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs : UcsRCmdletArgs {
        /// <summary>
        /// These strings match the ParameterSetName values used in the cmdlet attributes, so they
        /// must change together with them.
        /// </summary>
        public const string ARGS_PARAM_SET_ALL = "All";
        public const string ARGS_PARAM_SET_STORAGE_CONTROLLER = "StorageController";
        /// <summary>
        /// Each flag is one distinct bit, 0 through 17, so all eighteen fit in the UInt64 mask.
        /// GetCmdletArgs ORs them in and IsBound tests them. For example, binding AccessPolicy and
        /// Size gives (1 &lt;&lt; 1) | (1 &lt;&lt; 11) = 2 + 2048 = 2050.
        /// </summary>
        public const UInt64 ARGS_PARAM_STORAGE_CONTROLLER                         = 1UL << 0;
        public const UInt64 ARGS_PARAM_ACCESS_POLICY                              = 1UL << 1;
        public const UInt64 ARGS_PARAM_ADMIN_STATE                                = 1UL << 2;
        public const UInt64 ARGS_PARAM_CACHE_POLICY                               = 1UL << 3;
        public const UInt64 ARGS_PARAM_CREATED_VIRTUAL_DRIVE_DN                   = 1UL << 4;
        public const UInt64 ARGS_PARAM_DESCRIPTION                                = 1UL << 5;
        public const UInt64 ARGS_PARAM_DISK_CACHE_POLICY                          = 1UL << 6;
        public const UInt64 ARGS_PARAM_DN                                         = 1UL << 7;
        public const UInt64 ARGS_PARAM_OPER_STATUS                                = 1UL << 8;
        public const UInt64 ARGS_PARAM_READ_POLICY                                = 1UL << 9;
        public const UInt64 ARGS_PARAM_SHARED_VIRTUAL_DRIVE_ID                    = 1UL << 10;
        public const UInt64 ARGS_PARAM_SIZE                                       = 1UL << 11;
        public const UInt64 ARGS_PARAM_STRIP_SIZE                                 = 1UL << 12;
        public const UInt64 ARGS_PARAM_VIRTUAL_DRIVE_NAME                         = 1UL << 13;
        public const UInt64 ARGS_PARAM_WRITE_POLICY                               = 1UL << 14;
        /// <summary>
        /// The Hierarchy bit is read only from the first args set when the request is built, not
        /// per set like the filter bits.
        /// </summary>
        public const UInt64 ARGS_PARAM_HIERARCHY                                  = 1UL << 15;
        public const UInt64 ARGS_PARAM_FILTER                                     = 1UL << 16;
        public const UInt64 ARGS_PARAM_XTRA_PROPERTY                              = 1UL << 17;

        /// <summary>
        /// Only this object's Dn is used when filtering, as the parent prefix for matching results.
        /// </summary>
        public StorageController StorageController { get; set; }
        public String AccessPolicy { get; set; }
        public String AdminState { get; set; }
        public String CachePolicy { get; set; }
        public String CreatedVirtualDriveDn { get; set; }
        public String Description { get; set; }
        public String DiskCachePolicy { get; set; }
        public String Dn { get; set; }
        public String OperStatus { get; set; }
        public String ReadPolicy { get; set; }
        public String SharedVirtualDriveId { get; set; }
        public String Size { get; set; }
        public String StripSize { get; set; }
        public String VirtualDriveName { get; set; }
        public String WritePolicy { get; set; }
        public SwitchParameter Hierarchy { get; set; }
        public String Filter { get; set; }
        public Hashtable XtraProperty { get; set; }
      }


      /// <summary>
      /// Mandatory only in the StorageController set, and accepted from the pipeline. It plays two
      /// roles: its handle can choose the connection in DeductImcHandle, and its Dn restricts
      /// results to objects beneath it.
      /// </summary>
      [Parameter(
            ParameterSetName = "StorageController",
            Mandatory = true, 
            ValueFromPipeline = true
        )]
        public StorageController StorageController { get; set; }

      #region Managed Object Properties

      #region AccessPolicy [String] (Constants)
      /// <summary>
      /// Each managed-object property stores its value in an av_ backing field with a plain getter
      /// and setter. All checking happens in the PowerShell validation attributes during binding,
      /// before GetCmdletArgs runs.
      /// </summary>
      private String av_accessPolicy;

      /// <summary>
      /// IgnoreCase = false makes the match exact, so "Read-Only" is rejected while "read-only" is
      /// accepted. The empty string is allowed and becomes an equality condition comparing
      /// accessPolicy to "".
      /// </summary>
      [Parameter ()]
      [ValidateSet (
        "", 
        "blocked", 
        "default", 
        "hidden", 
        "read-only", 
        "read-write",
        IgnoreCase = false)]      
      public String AccessPolicy {
        get {
          return av_accessPolicy;
        }
        set {
          av_accessPolicy = value;
        }
      }
      #endregion
      #region AdminState [String] (Constants)
      private String av_adminState;

      /// <summary>
      /// Unlike most of the sets here, this one does not list "", so binding rejects an empty
      /// AdminState.
      /// </summary>
      [Parameter ()]
      [ValidateSet (
        "trigger", 
        "triggered",
        IgnoreCase = false)]      
      public String AdminState {
        get {
          return av_adminState;
        }
        set {
          av_adminState = value;
        }
      }
      #endregion
      #region CachePolicy [String] (Constants)
      private String av_cachePolicy;

      [Parameter ()]
      [ValidateSet (
        "", 
        "cached-io", 
        "default", 
        "direct-io",
        IgnoreCase = false)]      
      public String CachePolicy {
        get {
          return av_cachePolicy;
        }
        set {
          av_cachePolicy = value;
        }
      }
      #endregion
      #region CreatedVirtualDriveDn [String]
      private String av_createdVirtualDriveDn;

      /// <summary>
      /// Any length from 0 to 510 characters is accepted, so an empty string passes and becomes an
      /// equality test against "". A longer value fails during binding.
      /// </summary>
      [Parameter ()]
      [ValidateLength (0, 510)]      
      public String CreatedVirtualDriveDn {
        get {
          return av_createdVirtualDriveDn;
        }
        set {
          av_createdVirtualDriveDn = value;
        }
      }
      #endregion
      #region Description [String]
      private String av_description;

      [Parameter ()]
      [ValidateLength (0, 510)]      
      public String Description {
        get {
          return av_description;
        }
        set {
          av_description = value;
        }
      }
      #endregion
      #region DiskCachePolicy [String] (BooleanState)
      private String av_diskCachePolicy;

      /// <summary>
      /// ValidateSet by itself already limits the text to these five case-sensitive values.
      /// Whichever one is given is sent unchanged as the diskCachePolicy comparison value.
      /// </summary>
      [Parameter ()]
      [BooleanAttribute (false, false, false, true)]
      [ValidateSet (
        "", 
        "default", 
        "disabled", 
        "enabled", 
        "unchanged",
        IgnoreCase = false)]      
      public String DiskCachePolicy {
        get {
          return av_diskCachePolicy;
        }
        set {
          av_diskCachePolicy = value;
        }
      }
      #endregion
      #region Dn [String]
      private String av_dn;

      /// <summary>
      /// The limit here is 255 characters rather than 510. The value is compared for equality with
      /// the object's dn, so it selects one exact object. With a piped controller, it must also
      /// satisfy the parent-prefix condition.
      /// </summary>
      [Parameter ()]
      [DnAttribute]
      [ValidateLength (0, 255)]      
      public String Dn {
        get {
          return av_dn;
        }
        set {
          av_dn = value;
        }
      }
      #endregion
      #region OperStatus [String]
      private String av_operStatus;

      [Parameter ()]
      [ValidateLength (0, 510)]      
      public String OperStatus {
        get {
          return av_operStatus;
        }
        set {
          av_operStatus = value;
        }
      }
      #endregion
      #region ReadPolicy [String] (Constants)
      private String av_readPolicy;

      [Parameter ()]
      [ValidateSet (
        "", 
        "always-read-ahead", 
        "default", 
        "no-read-ahead",
        IgnoreCase = false)]      
      public String ReadPolicy {
        get {
          return av_readPolicy;
        }
        set {
          av_readPolicy = value;
        }
      }
      #endregion
      #region SharedVirtualDriveId [String]
      private String av_sharedVirtualDriveId;

      /// <summary>
      /// The value stays a string and is placed in its EqFilter exactly as typed, with no numeric
      /// conversion in this cmdlet.
      /// </summary>
      [Parameter ()]
      [UcsValidate(new String[] { @"0-4294967295" }, new String[] { "" }, new String[] {  })]      
      public String SharedVirtualDriveId {
        get {
          return av_sharedVirtualDriveId;
        }
        set {
          av_sharedVirtualDriveId = value;
        }
      }
      #endregion
      #region Size [String]
      private String av_size;

      /// <summary>
      /// The pattern accepts digits, an optional single whitespace character, and an optional MB,
      /// GB or TB suffix. "100", "100GB" and "100 GB" pass, while "100 KB", "100  GB" and "1.5GB"
      /// fail. A passing value is compared as text, so "100GB" and "100 GB" are different filters.
      /// </summary>
      [Parameter ()]
      [ValidatePattern (@"^(\d+\s?([MGT]B)?)$")]      
      public String Size {
        get {
          return av_size;
        }
        set {
          av_size = value;
        }
      }
      #endregion
      #region StripSize [String] (Constants)
      private String av_stripSize;

      /// <summary>
      /// Strip sizes are labels, not numbers, and matching is case-sensitive, so "64k" is accepted
      /// and "64K" is rejected.
      /// </summary>
      [Parameter ()]
      [ValidateSet (
        "", 
        "1024k", 
        "128k", 
        "16k", 
        "256k", 
        "32k", 
        "512k", 
        "64k", 
        "8k", 
        "default",
        IgnoreCase = false)]      
      public String StripSize {
        get {
          return av_stripSize;
        }
        set {
          av_stripSize = value;
        }
      }
      #endregion
      #region VirtualDriveName [String]
      private String av_virtualDriveName;

      /// <summary>
      /// Names are limited to 0 to 15 characters. Empty is allowed and filters on virtualDriveName
      /// equal to "".
      /// </summary>
      [Parameter ()]
      [ValidateLength (0, 15)]      
      public String VirtualDriveName {
        get {
          return av_virtualDriveName;
        }
        set {
          av_virtualDriveName = value;
        }
      }
      #endregion
      #region WritePolicy [String] (Constants)
      private String av_writePolicy;

      /// <summary>
      /// Both the spaced, capitalised spellings and the lower-case dashed spellings are accepted.
      /// Whichever is given is sent verbatim, so for example "Write Through" and "write-through"
      /// produce two different equality filters.
      /// </summary>
      [Parameter ()]
      [ValidateSet (
        "", 
        "Always Write Back", 
        "Write Back Good BBU", 
        "Write Through", 
        "always-write-back", 
        "default", 
        "write-back-good-bbu", 
        "write-through",
        IgnoreCase = false)]      
      public String WritePolicy {
        get {
          return av_writePolicy;
        }
        set {
          av_writePolicy = value;
        }
      }
      #endregion
      #endregion // End of Managed Object Properties

      #region Common Cmdlet parameters
      /// <summary>
      /// Only whether this switch was bound matters, and only on the first args set; it decides the
      /// "true" or "false" text passed to ConfigResolveClass.
      /// </summary>
      [Parameter ()]
      public SwitchParameter Hierarchy {
        get;
        set;
      }
      #endregion // End of Common Cmdlet parameters

      #region Filter Cmdlet parameters
      /// <summary>
      /// Free-form filter text is converted later into a filter for this class and ANDed with the
      /// property conditions, so it can narrow the results but not widen them.
      /// </summary>
      [Parameter ()]
      public String Filter { get; set; }
      #endregion // End of Filter Cmdlet parameters

      #region ucscommon parameters
      /// <summary>
      /// Each entry with a non-empty key adds one more equality condition on the property named by
      /// its key. A null value compares against "".
      /// </summary>
      [Parameter ()]
      public Hashtable XtraProperty { get; set; }
      #endregion // End of ucscommon parameters

      /// <summary>
      /// Copies parameters into a fresh args object only when IsBound reports them as supplied, and
      /// sets the matching bit each time. This lets the task distinguish "not given" from "given as
      /// empty". A parameter left out keeps its default in args with its bit clear, so no condition
      /// is built for it.
      /// </summary>
      protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs) {
            GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs args = new GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs();
            args.ParameterSetName = this.ParameterSetName;
            if (IsBound("StorageController")) {
              args.StorageController = StorageController;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_STORAGE_CONTROLLER;
            }
            if (IsBound("AccessPolicy")) {
              args.AccessPolicy = AccessPolicy;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_ACCESS_POLICY;
            }
            if (IsBound("AdminState")) {
              args.AdminState = AdminState;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_ADMIN_STATE;
            }
            if (IsBound("CachePolicy")) {
              args.CachePolicy = CachePolicy;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_CACHE_POLICY;
            }
            if (IsBound("CreatedVirtualDriveDn")) {
              args.CreatedVirtualDriveDn = CreatedVirtualDriveDn;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_CREATED_VIRTUAL_DRIVE_DN;
            }
            if (IsBound("Description")) {
              args.Description = Description;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_DESCRIPTION;
            }
            if (IsBound("DiskCachePolicy")) {
              args.DiskCachePolicy = DiskCachePolicy;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_DISK_CACHE_POLICY;
            }
            if (IsBound("Dn")) {
              args.Dn = Dn;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_DN;
            }
            if (IsBound("OperStatus")) {
              args.OperStatus = OperStatus;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_OPER_STATUS;
            }
            if (IsBound("ReadPolicy")) {
              args.ReadPolicy = ReadPolicy;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_READ_POLICY;
            }
            if (IsBound("SharedVirtualDriveId")) {
              args.SharedVirtualDriveId = SharedVirtualDriveId;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_SHARED_VIRTUAL_DRIVE_ID;
            }
            if (IsBound("Size")) {
              args.Size = Size;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_SIZE;
            }
            if (IsBound("StripSize")) {
              args.StripSize = StripSize;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_STRIP_SIZE;
            }
            if (IsBound("VirtualDriveName")) {
              args.VirtualDriveName = VirtualDriveName;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_VIRTUAL_DRIVE_NAME;
            }
            if (IsBound("WritePolicy")) {
              args.WritePolicy = WritePolicy;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_WRITE_POLICY;
            }
            if (IsBound("Hierarchy")) {
              args.Hierarchy = Hierarchy;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter")) {
              args.Filter = Filter;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty")) {
              args.XtraProperty = XtraProperty;
              args.BoundParameters |= GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
           return args;

      } // End of GetCmdletArgs

      /// <summary>
      /// Picks the connection from the piped StorageController when it exists and GetHandle returns
      /// non-null, wrapping that one handle in a single-element array; GetHandle is called twice,
      /// once to test and once to build the array. Otherwise it returns null, which is always the
      /// outcome in the All set because StorageController is then unbound.
      /// </summary>
      protected override ImcHandle[] DeductImcHandle()
      {
        if ((StorageController != null) && (StorageController.GetHandle() != null))
        {
          return new ImcHandle[] {StorageController.GetHandle() };
        }
        return null;
      }

      /// <summary>
      /// Returns CombineArgs for every handle and args set, without inspecting either.
      /// ProcessUcsRTask is written to accept an array of args sets and build one query from them.
      /// </summary>
      protected override UcsRTaskType ProcessUcsRCheck (ImcHandle hUcs, UcsRCmdletArgs cmdletArgs) {
        return UcsRTaskType.CombineArgs;
      }

      /// <summary>
      /// Forwards to the static processor, passing along the cb member. Everything the static
      /// method needs arrives through these parameters.
      /// </summary>
      protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs) {
        ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
      }

      /// <summary>
      /// Task Processor
      /// </summary>
      protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs,
                                                                                            UcsRControlBlock cb) {
        // Collects one branch per args set, so the final query matches objects that satisfy any
        // one set's conditions.
        OrFilter orfilter = new OrFilter();
        foreach (var cmdletArg in cmdletArgs) {
            // The as cast gives null for any other args type, and the following args.IsBound call
            // would then throw a NullReferenceException. Every element must therefore come from
            // this cmdlet's GetCmdletArgs.
            var args = (cmdletArg as GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs);
            string parentMoDn = null;
            // parentMoDn stays null unless a controller was bound, and a null or empty value adds
            // no prefix condition below.
            if (args.IsBound(GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_STORAGE_CONTROLLER)) {
              parentMoDn = args.StorageController.Dn;
            }

            // Every condition added for this args set must hold together for an object to match
            // this branch.
            AndFilter andfilter = new AndFilter ();

            if (args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_ACCESS_POLICY)) {
              andfilter.AddChild (new EqFilter {
                Class = "storageVirtualDriveCreatorUsingVirtualDriveGroup",
                Property = "accessPolicy",
                Value = args.AccessPolicy.ToString ()
              });
            }

            if (args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_ADMIN_STATE)) {
              andfilter.AddChild (new EqFilter {
                Class = "storageVirtualDriveCreatorUsingVirtualDriveGroup",
                Property = "adminState",
                Value = args.AdminState.ToString ()
              });
            }

            if (args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_CACHE_POLICY)) {
              andfilter.AddChild (new EqFilter {
                Class = "storageVirtualDriveCreatorUsingVirtualDriveGroup",
                Property = "cachePolicy",
                Value = args.CachePolicy.ToString ()
              });
            }

            if (args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_CREATED_VIRTUAL_DRIVE_DN)) {
              andfilter.AddChild (new EqFilter {
                Class = "storageVirtualDriveCreatorUsingVirtualDriveGroup",
                Property = "createdVirtualDriveDn",
                Value = args.CreatedVirtualDriveDn.ToString ()
              });
            }

            if (args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_DESCRIPTION)) {
              andfilter.AddChild (new EqFilter {
                Class = "storageVirtualDriveCreatorUsingVirtualDriveGroup",
                Property = "description",
                Value = args.Description.ToString ()
              });
            }

            if (args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_DISK_CACHE_POLICY)) {
              andfilter.AddChild (new EqFilter {
                Class = "storageVirtualDriveCreatorUsingVirtualDriveGroup",
                Property = "diskCachePolicy",
                Value = args.DiskCachePolicy.ToString ()
              });
            }

            if (args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_DN)) {
              andfilter.AddChild (new EqFilter {
                Class = "storageVirtualDriveCreatorUsingVirtualDriveGroup",
                Property = "dn",
                Value = args.Dn.ToString ()
              });
            }

            if (args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_OPER_STATUS)) {
              andfilter.AddChild (new EqFilter {
                Class = "storageVirtualDriveCreatorUsingVirtualDriveGroup",
                Property = "operStatus",
                Value = args.OperStatus.ToString ()
              });
            }

            if (args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_READ_POLICY)) {
              andfilter.AddChild (new EqFilter {
                Class = "storageVirtualDriveCreatorUsingVirtualDriveGroup",
                Property = "readPolicy",
                Value = args.ReadPolicy.ToString ()
              });
            }

            if (args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_SHARED_VIRTUAL_DRIVE_ID)) {
              andfilter.AddChild (new EqFilter {
                Class = "storageVirtualDriveCreatorUsingVirtualDriveGroup",
                Property = "sharedVirtualDriveId",
                Value = args.SharedVirtualDriveId.ToString ()
              });
            }

            if (args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_SIZE)) {
              andfilter.AddChild (new EqFilter {
                Class = "storageVirtualDriveCreatorUsingVirtualDriveGroup",
                Property = "size",
                Value = args.Size.ToString ()
              });
            }

            if (args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_STRIP_SIZE)) {
              andfilter.AddChild (new EqFilter {
                Class = "storageVirtualDriveCreatorUsingVirtualDriveGroup",
                Property = "stripSize",
                Value = args.StripSize.ToString ()
              });
            }

            if (args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_VIRTUAL_DRIVE_NAME)) {
              andfilter.AddChild (new EqFilter {
                Class = "storageVirtualDriveCreatorUsingVirtualDriveGroup",
                Property = "virtualDriveName",
                Value = args.VirtualDriveName.ToString ()
              });
            }

            if (args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_WRITE_POLICY)) {
              andfilter.AddChild (new EqFilter {
                Class = "storageVirtualDriveCreatorUsingVirtualDriveGroup",
                Property = "writePolicy",
                Value = args.WritePolicy.ToString ()
              });
            }

            if (args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_XTRA_PROPERTY)) {
              // The foreach casts each key to String, so a non-string key throws an
              // InvalidCastException. Null or empty keys are skipped. A key such as "Foo" with a
              // $null value yields an EqFilter whose property comes from
              // CmdletUtils.FirstCharLower("Foo") and whose value is "".
              foreach (String key in args.XtraProperty.Keys) {
                if (!String.IsNullOrEmpty ((key as String))) {
                  andfilter.AddChild (new EqFilter {
                    Class = "storageVirtualDriveCreatorUsingVirtualDriveGroup",
                    Property = CmdletUtils.FirstCharLower((key as String)),
                    Value = args.XtraProperty[key] == null?"":args.XtraProperty[key].ToString()
                  });
                }
              }
            }

            // Limits results to descendants of the controller: the dn must start with the
            // controller's Dn plus "/". Regex.Escape makes regex characters match literally, so a
            // parent "a/b.c" becomes "^a/b\.c/". The trailing slash keeps "a/b1" from also
            // matching objects under "a/b10", and keeps the controller itself out.
            if (!String.IsNullOrEmpty (parentMoDn)) {
              andfilter.AddChild (new WcardFilter {
                Class = "storageVirtualDriveCreatorUsingVirtualDriveGroup",
                Property = "dn",
                Value = "^" + Regex.Escape (parentMoDn) + "/"
              });
            }

            // The text is converted into a filter bound to this class name and then passed through
            // CmdletUtils.FixFilter. The result is added as one more AND child, so it combines
            // with the property and prefix conditions rather than replacing them.
            if (args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_FILTER)) {
              AbstractFilter filter = CmdletUtils.ConvertToAbstractFilter (
                args.Filter, "storageVirtualDriveCreatorUsingVirtualDriveGroup");
              CmdletUtils.FixFilter(filter, "storageVirtualDriveCreatorUsingVirtualDriveGroup");
              andfilter.AddChild (filter);
            }

            // Collapses this set's conditions before adding them to the OR. With two or more, the
            // whole AND goes through CmdletUtils.HandleFilterMaxComponentLimit. With exactly one,
            // that condition is added directly without an AND wrapper. With none, this set
            // contributes no branch. For example, a piped controller plus -Size gives two children
            // and takes the first path.
            if (andfilter.GetChildCount () > 1) {
              orfilter.AddChild (CmdletUtils.HandleFilterMaxComponentLimit (hUcs, andfilter));
            } else if (andfilter.GetChildCount () == 1) {
              foreach (AbstractFilter filterComponent in andfilter.GetChild<AbstractFilter> ()) {
                orfilter.AddChild (filterComponent);
              }
            }
        }

        // Append FilterFilter only if there is at least one filter
        FilterFilter filterFilter = null;
        // The same collapsing happens one level up. Two or more branches pass through
        // HandleFilterMaxComponentLimit into a FilterFilter, and a single branch goes straight
        // into one. With no branches, filterFilter stays null, and null is what ConfigResolveClass
        // receives.
        if (orfilter.GetChildCount () > 1) {
          filterFilter = new FilterFilter ();
          filterFilter.AddChild (CmdletUtils.HandleFilterMaxComponentLimit (hUcs, orfilter));
        } else if (orfilter.GetChildCount () == 1) {
          filterFilter = new FilterFilter ();
          foreach (AbstractFilter filterComponent in orfilter.GetChild<AbstractFilter> ()) {
            filterFilter.AddChild (filterComponent);
          }
        }

        {
          // Only the first args set is read here, for its Hierarchy bit; that bit in any later set
          // has no effect. cmdletArgs must hold at least one element, or this indexing throws.
          GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs args = cmdletArgs[0] as GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs;
          // Builds one request for the whole class. It carries the combined filter, the text
          // "true" or "false" depending on whether Hierarchy was bound, and cb.DumpXml.
          ConfigResolveClass configResolveClass = MethodFactory.ConfigResolveClass (hUcs,
            "storageVirtualDriveCreatorUsingVirtualDriveGroup",
            filterFilter, args.IsBound (GetImcStorageVirtualDriveCreatorUsingVirtualDriveGroupArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
          // The request is handed to the generic helper with the typed class as its type argument,
          // along with the task, handle and control block. That typed class is the first of the
          // cmdlet's declared output types.
          CmdletUtils.HandleConfigResolveClass<StorageVirtualDriveCreatorUsingVirtualDriveGroup>(task, hUcs, configResolveClass, cb);
        }
      } // End of ProcessUcsRTask

    }

}
