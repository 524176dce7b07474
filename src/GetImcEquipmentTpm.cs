using System;
using System.Collections;
using System.Management.Automation;
using System.Text.RegularExpressions;
using Calranex.Imc;
using Calranex.Imc.Cmdlets;
using System.Security.Permissions;
namespace Calranex.Imc.Cmdlets {
    /// <summary>
    /// This Cmdlet can get one or more instances of managed class <see cref="Calranex.Imc.EquipmentTpm" />. 
    /// <para >The cmdlet can retrieve instances of <see cref="Calranex.Imc.EquipmentTpm" /> matching 
    /// certain criteria from IMC running on specified IP addresses.
    /// Following is a brief description of Power Shell parameters and commonly used ways to use them.
    /// </para><para >
    /// <b><c>-Hierarchy</c></b>
    /// </para><para >
    /// By default, this cmdlet only retrieve instance of class <see cref="Calranex.Imc.EquipmentTpm" />. But 
    /// if this parameter is specifed, the instance to be retrieved will also include all its 
    /// direct and in-direct children in the model. This parameter is useful if you want to 
    /// retrieve an instance with its children in the same operation.
    /// </para><para >
    /// <b><c>-XtraProperty</c></b>
    /// </para><para >
    /// This parameter is a Power Shell hashtable to specify extra properties which are
    /// not explicitly supported by this cmdlet. You can use any properties supported by
    /// the class being managed.
    /// </para><para >
    /// <b><c>-Filter</c></b>
    /// </para><para >
    /// This parameter allows you to specify an arbitrary filter to retrieve instances of 
    /// managed class <see cref="Calranex.Imc.EquipmentTpm" />.
    /// You can specify multiple filter parameters in a single command, in which case 
    /// all filter parameters are ANDed to form complex filters. We will take <c>-XtraProperty</c> and 
    /// <c>-Filter</c> as example to describe some of the common ways to use 
    /// filter parameters.
    /// </para><para >
    /// Both the <c>-XtraProperty</c> and <c>-Filter</c> parameter allows you to construct 
    /// arbitrary filters. The <c>-XtraProperty</c> parameter can only be used to 
    /// match properties with certain values. The <c>-Filter</c> parameter can match properties 
    /// in more complex fashion (such as match a range of values). Two parameters are ANDed to
    /// form complex filters. This usually does not cause any
    /// real limitations because if a particular Managed Object supports both properties, you
    /// can always use <c>-Filter</c> parameter to achieve whatever you can achieve using
    /// <c>-XtraProperty</c> parameter. But <c>-XtraProperty</c> parameter can be useful
    /// to hide complexity of <c>-Filter</c> parameter when either complex filter is not needed
    /// or when used by a naive user.
    /// </para>
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcEquipmentTpm", DefaultParameterSetName="All")]
    [OutputType(typeof(EquipmentTpm), typeof(ManagedObject))]
    public class GetImcEquipmentTpm : UcsRConnCmdlet {
        private const string VERB = "Get";
        private const string NOUN = "ImcEquipmentTpm";
        
        private ComputeBoard computeBoard;
        private string activeStatus;
        private string dn;
        private string enabledStatus;
        private string model;
        private string ownership;
        private string presence;
        private string serial;
        private string tpmRevision;
        private string vendor;
        private string version;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;
        /// <summary>
        /// This is a snapshot of one invocation's parameters. It is kept separately because the
        /// cmdlet's own fields are overwritten by the next pipeline input before the combined query
        /// runs.
        /// </summary>
        protected class GetImcEquipmentTpmArgs : UcsRCmdletArgs {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_COMPUTE_BOARD = "ComputeBoard";
            /// <summary>
            /// Each parameter has its own bit in BoundParameters. A new parameter needs an unused
            /// power of two; the next free one is 0x4000.
            /// </summary>
            public const ulong ARGS_PARAM_COMPUTE_BOARD = 0x1;
            public const ulong ARGS_PARAM_ACTIVE_STATUS = 0x2;
            public const ulong ARGS_PARAM_DN = 0x4;
            public const ulong ARGS_PARAM_ENABLED_STATUS = 0x8;
            public const ulong ARGS_PARAM_MODEL = 0x10;
            public const ulong ARGS_PARAM_OWNERSHIP = 0x20;
            public const ulong ARGS_PARAM_PRESENCE = 0x40;
            public const ulong ARGS_PARAM_SERIAL = 0x80;
            public const ulong ARGS_PARAM_TPM_REVISION = 0x100;
            public const ulong ARGS_PARAM_VENDOR = 0x200;
            public const ulong ARGS_PARAM_VERSION = 0x400;
            public const ulong ARGS_PARAM_HIERARCHY = 0x800;
            public const ulong ARGS_PARAM_FILTER = 0x1000;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x2000;
            public ComputeBoard ComputeBoard {
                get;
                set;
            }
            public string ActiveStatus {
                get;
                set;
            }
            public string Dn {
                get;
                set;
            }
            public string EnabledStatus {
                get;
                set;
            }
            public string Model {
                get;
                set;
            }
            public string Ownership {
                get;
                set;
            }
            public string Presence {
                get;
                set;
            }
            public string Serial {
                get;
                set;
            }
            public string TpmRevision {
                get;
                set;
            }
            public string Vendor {
                get;
                set;
            }
            public string Version {
                get;
                set;
            }
            public SwitchParameter Hierarchy {
                get;
                set;
            }
            public string Filter {
                get;
                set;
            }
            /// <summary>
            /// A Power Shell hashtable to specify extra properties not explicitly supported.
            /// You can use any properties exposed by the corresponding IMC model. The
            /// properties specified here must be match exactly.
            /// </summary>
            public Hashtable XtraProperty {
                get;
                set;
            }
        }
        /// <summary>
        /// Every invocation on a handle is collected and combined, rather than queried one by one.
        /// The combined sets then reach ProcessUcsRTask together.
        /// </summary>
        protected override UcsRConnCmdlet.UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRConnCmdlet.UcsRCmdletArgs cmdletArgs) {
            return UcsRTaskType.CombineArgs;
        }
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRConnCmdlet.UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb) {
            // Each element of cmdletArgs is one invocation's arguments, for example one per piped
            // ComputeBoard. Each becomes an AND of its own criteria, and the ANDs are ORed, so a
            // single server query returns the union of all requests.
            OrFilter orFilter = new OrFilter();
            foreach (GetImcEquipmentTpmArgs arg in cmdletArgs) {
                // parentDn stays null unless ComputeBoard was bound. An empty Dn on a bound board
                // also skips the parent restriction below.
                string parentDn = null;
                if (arg.IsBound(GetImcEquipmentTpmArgs.ARGS_PARAM_COMPUTE_BOARD)) {
                    parentDn = arg.ComputeBoard.Dn;
                }
                AndFilter andFilter = new AndFilter();
                if (arg.IsBound(GetImcEquipmentTpmArgs.ARGS_PARAM_ACTIVE_STATUS)) {
                    EqFilter newFilter = new EqFilter {
                        Class = "equipmentTpm",
                        Property = "activeStatus",
                        Value = arg.ActiveStatus.ToString()
                    };
                    andFilter.AddChild(newFilter);
                }
                if (arg.IsBound(GetImcEquipmentTpmArgs.ARGS_PARAM_DN)) {
                    EqFilter newFilter = new EqFilter {
                        Class = "equipmentTpm",
                        Property = "dn",
                        Value = arg.Dn.ToString()
                    };
                    andFilter.AddChild(newFilter);
                }
                if (arg.IsBound(GetImcEquipmentTpmArgs.ARGS_PARAM_ENABLED_STATUS)) {
                    EqFilter newFilter = new EqFilter {
                        Class = "equipmentTpm",
                        Property = "enabledStatus",
                        Value = arg.EnabledStatus.ToString()
                    };
                    andFilter.AddChild(newFilter);
                }
                if (arg.IsBound(GetImcEquipmentTpmArgs.ARGS_PARAM_MODEL)) {
                    EqFilter newFilter = new EqFilter {
                        Class = "equipmentTpm",
                        Property = "model",
                        Value = arg.Model.ToString()
                    };
                    andFilter.AddChild(newFilter);
                }
                if (arg.IsBound(GetImcEquipmentTpmArgs.ARGS_PARAM_OWNERSHIP)) {
                    EqFilter newFilter = new EqFilter {
                        Class = "equipmentTpm",
                        Property = "ownership",
                        Value = arg.Ownership.ToString()
                    };
                    andFilter.AddChild(newFilter);
                }
                if (arg.IsBound(GetImcEquipmentTpmArgs.ARGS_PARAM_PRESENCE)) {
                    EqFilter newFilter = new EqFilter {
                        Class = "equipmentTpm",
                        Property = "presence",
                        Value = arg.Presence.ToString()
                    };
                    andFilter.AddChild(newFilter);
                }
                if (arg.IsBound(GetImcEquipmentTpmArgs.ARGS_PARAM_SERIAL)) {
                    EqFilter newFilter = new EqFilter {
                        Class = "equipmentTpm",
                        Property = "serial",
                        Value = arg.Serial.ToString()
                    };
                    andFilter.AddChild(newFilter);
                }
                if (arg.IsBound(GetImcEquipmentTpmArgs.ARGS_PARAM_TPM_REVISION)) {
                    EqFilter newFilter = new EqFilter {
                        Class = "equipmentTpm",
                        Property = "tpmRevision",
                        Value = arg.TpmRevision.ToString()
                    };
                    andFilter.AddChild(newFilter);
                }
                if (arg.IsBound(GetImcEquipmentTpmArgs.ARGS_PARAM_VENDOR)) {
                    EqFilter newFilter = new EqFilter {
                        Class = "equipmentTpm",
                        Property = "vendor",
                        Value = arg.Vendor.ToString()
                    };
                    andFilter.AddChild(newFilter);
                }
                if (arg.IsBound(GetImcEquipmentTpmArgs.ARGS_PARAM_VERSION)) {
                    EqFilter newFilter = new EqFilter {
                        Class = "equipmentTpm",
                        Property = "version",
                        Value = arg.Version.ToString()
                    };
                    andFilter.AddChild(newFilter);
                }
                // Keys are sent with their first character lowered so that PowerShell-style names
                // such as Vendor map onto model property names such as vendor. Null or empty keys
                // are skipped. A null value is matched as the empty string rather than being
                // dropped.
                if (arg.IsBound(GetImcEquipmentTpmArgs.ARGS_PARAM_XTRA_PROPERTY)) {
                    foreach (string key in arg.XtraProperty.Keys) {
                        if (!string.IsNullOrEmpty(key)) {
                            EqFilter newFilter = new EqFilter {
                                Class = "equipmentTpm",
                                Property = CmdletUtils.FirstCharLower(key),
                                Value = arg.XtraProperty[key] == null? "": arg.XtraProperty[key].ToString()
                            };
                            andFilter.AddChild(newFilter);
                        }
                    }
                }
                // A parent board narrows results to objects whose dn starts with the board's dn
                // followed by a slash. The dn is regex-escaped so that characters such as '-' or
                // '.' in it match literally. For example, a board dn of sys/rack-unit-1/board
                // yields the pattern ^sys/rack\-unit\-1/board/.
                if (!string.IsNullOrEmpty(parentDn)) {
                    WcardFilter newFilter = new WcardFilter {
                        Class = "equipmentTpm",
                        Property = "dn",
                        Value = "^" + Regex.Escape(parentDn) + "/"
                    };
                    andFilter.AddChild(newFilter);
                }
                // The free filter is parsed against the equipmentTpm class and passed through
                // FixFilter before joining the AND. It is added last, after the parent-dn
                // restriction.
                if (arg.IsBound(GetImcEquipmentTpmArgs.ARGS_PARAM_FILTER)) {
                    AbstractFilter filter = CmdletUtils.ConvertToAbstractFilter(arg.Filter, "equipmentTpm");
                    CmdletUtils.FixFilter(filter, "equipmentTpm");
                    andFilter.AddChild(filter);
                }
                // With two or more criteria, the AND goes through HandleFilterMaxComponentLimit
                // against this handle. With exactly one, that filter is added bare to the OR
                // without a wrapping AND. A set with no criteria adds nothing to the OR.
                if (andFilter.GetChildCount() > 1) {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
                }
                else if (andFilter.GetChildCount() == 1) {
                    // This loop runs once, since the count is exactly one. It unwraps the single
                    // child.
                    foreach (AbstractFilter filter in andFilter.GetChild<AbstractFilter>()) {
                        orFilter.AddChild(filter);
                    }
                }

            }
            FilterFilter filterFilter = null;
            // The same collapsing applies one level up. If no argument set produced any criterion,
            // filterFilter stays null and the class is resolved without a filter, returning every
            // equipmentTpm object.
            if (orFilter.GetChildCount() > 1) {
                filterFilter = new FilterFilter();
                filterFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
            }
            else if (orFilter.GetChildCount() == 1) {
                filterFilter = new FilterFilter();
                // This also runs once. It moves the lone criterion directly under FilterFilter.
                foreach (AbstractFilter filter in orFilter.GetChild<AbstractFilter>()) {
                    filterFilter.AddChild(filter);
                }
            }
            // Hierarchy is read only from the first argument set, so one query cannot mix
            // hierarchical and flat retrieval. A Hierarchy switch given on any later set has no
            // effect here.
            GetImcEquipmentTpmArgs combinedArgs = cmdletArgs[0] as GetImcEquipmentTpmArgs;
            // The query resolves the equipmentTpm class, passing the combined filter and hierarchy
            // as the strings "true" or "false". The DumpXml setting of the control block is passed
            // along with them.
            ConfigResolveClass cmd = MethodFactory.ConfigResolveClass(
                hUcs,
                "equipmentTpm",
                filterFilter,
                combinedArgs.IsBound(GetImcEquipmentTpmArgs.ARGS_PARAM_HIERARCHY)?"true":"false", 
                cb.DumpXml);
            // The response is handled as EquipmentTpm objects, using the same task and control
            // block.
            CmdletUtils.HandleConfigResolveClass<EquipmentTpm>(task, hUcs, cmd, cb);
        }
        
        /// <summary>
        /// Parent Managed Object (of type <see cref="Calranex.Imc.ComputeBoard" />) to match
        /// </summary>
        [Parameter(ParameterSetName=GetImcEquipmentTpmArgs.ARGS_PARAM_SET_COMPUTE_BOARD, Mandatory=true, ValueFromPipeline=true)]
        [MoPattern("computeBoard", "([^/]+)", "sys/rack-unit-$1/board")]
        public ComputeBoard ComputeBoard {
            get { return computeBoard; }
            set { computeBoard = value; }
        }
        
        /// <summary>
        /// The value of property ActiveStatus to match.<br/><br/>Format: <list type="bullet"> <item>Range: <c>activated, deactivated, unknown</c></item></list>
        /// </summary>
        [Parameter]
        [ValidateSet(new string[] {"activated", "deactivated", "unknown"}, IgnoreCase=false)]
        public string ActiveStatus {
            get { return activeStatus; }
            set { activeStatus = value; }
        }
        
        /// <summary>
        /// The value of property Dn to match.<br/><br/>Format: <list type="bullet"> <item>Min Length: 0</item><item>Max Length: 255</item></list>
        /// </summary>
        [Parameter]
        [Dn]
        [ValidateLength(0, 255)]
        public string Dn {
            get { return dn; }
            set { dn = value; }
        }
        
        /// <summary>
        /// The value of property EnabledStatus to match.<br/><br/>Format: <list type="bullet"> <item>Range: <c>disabled, enabled, unknown</c></item></list>
        /// </summary>
        [Boolean(false, false, false, true)]
        [ValidateSet(new string[] {"disabled", "enabled", "unknown"}, IgnoreCase=false)]
        [Parameter]
        public string EnabledStatus {
            get { return enabledStatus; }
            set { enabledStatus = value; }
        }
        
        /// <summary>
        /// The value of property Model to match.<br/><br/>Format: <list type="bullet"> <item>Min Length: 0</item><item>Max Length: 510</item></list>
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string Model {
            get { return model; }
            set { model = value; }
        }
        
        /// <summary>
        /// The value of property Ownership to match.<br/><br/>Format: <list type="bullet"> <item>Range: <c>owned, unknown, unowned</c></item></list>
        /// </summary>
        [ValidateSet(new string[] {"owned", "unknown", "unowned"}, IgnoreCase=false)]
        [Parameter]
        public string Ownership {
            get { return ownership; }
            set { ownership = value; }
        }
        
        /// <summary>
        /// The value of property Presence to match.<br/><br/>Format: <list type="bullet"> <item>Range: <c>empty, equipped, equipped-identity-unestablishable, equipped-not-primary, equipped-with-malformed-fru, inaccessible, mismatch, mismatch-identity-unestablishable, missing, not-supported, unauthorized, unknown</c></item></list>
        /// </summary>
        [Parameter]
        [ValidateSet(new string[] {"empty", "equipped", "equipped-identity-unestablishable", "equipped-not-primary", "equipped-with-malformed-fru", "inaccessible", "mismatch", "mismatch-identity-unestablishable", "missing", "not-supported", "unauthorized", "unknown"}, IgnoreCase=false)]
        public string Presence {
            get { return presence; }
            set { presence = value; }
        }
        
        /// <summary>
        /// The value of property Serial to match.<br/><br/>Format: <list type="bullet"> <item>Min Length: 0</item><item>Max Length: 510</item></list>
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string Serial {
            get { return serial; }
            set { serial = value; }
        }
        
        /// <summary>
        /// The value of property TpmRevision to match.
        /// </summary>
        [Parameter]
        public string TpmRevision {
            get { return tpmRevision; }
            set { tpmRevision = value; }
        }
        
        /// <summary>
        /// The value of property Vendor to match.<br/><br/>Format: <list type="bullet"> <item>Min Length: 0</item><item>Max Length: 510</item></list>
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string Vendor {
            get { return vendor; }
            set { vendor = value; }
        }
        
        /// <summary>
        /// The value of property Version to match.<br/><br/>Format: <list type="bullet"> <item>Min Length: 0</item><item>Max Length: 510</item></list>
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string Version {
            get { return version; }
            set { version = value; }
        }
        
        /// <summary>
        /// Retrieve given Managed Object and all its children
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy {
            get { return hierarchy; }
            set { hierarchy = value; }
        }
        
        /// <summary>
        /// A filter expression in prefix notation that can be expressed in terms properties of the 
        /// corresponding IMC model. There are three possible operators for a filter<c>{eq/ne/wcard}</c>:
        /// <list type="bullet">
        /// <item>The equal (<c>"eq"</c>) operator implements an exact match on the model property.</item>
        /// <item>The not equal (<c>"ne"</c>) operator implements a non-match on the model property.</item>
        /// <item> The exists 
        /// (<c>"wcard"</c>) operator comes into play when matching within a list of strings. A full match 
        /// returns the MO being queried about.</item>
        /// </list>
        /// </summary>
        [Parameter]
        public string Filter {
            get { return filter; }
            set { filter = value; }
        }
        
        /// <summary>
        /// A Power Shell hashtable to specify extra properties not explicitly supported.
        /// You can use any properties exposed by the corresponding IMC model. The
        /// properties specified here must be match exactly.
        /// </summary>
        [Parameter]
        public Hashtable XtraProperty {
            get { return xtraProperty; }
            set { xtraProperty = value; }
        }
        
        /// <summary>
        /// Each bound parameter is copied into a fresh args object and recorded as a bit in
        /// BoundParameters. ProcessUcsRTask tests these bits with IsBound, so a parameter copied
        /// without its bit is ignored there. Unbound parameters keep their defaults and never
        /// become criteria.
        /// </summary>
        protected override UcsRConnCmdlet.UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcEquipmentTpmArgs args = new GetImcEquipmentTpmArgs();
            args.ParameterSetName = ParameterSetName;
            if (IsBound("ComputeBoard")) { args.ComputeBoard = computeBoard; args.BoundParameters |= GetImcEquipmentTpmArgs.ARGS_PARAM_COMPUTE_BOARD; }
            if (IsBound("ActiveStatus")) { args.ActiveStatus = activeStatus; args.BoundParameters |= GetImcEquipmentTpmArgs.ARGS_PARAM_ACTIVE_STATUS; }
            if (IsBound("Dn")) { args.Dn = dn; args.BoundParameters |= GetImcEquipmentTpmArgs.ARGS_PARAM_DN; }
            if (IsBound("EnabledStatus")) { args.EnabledStatus = enabledStatus; args.BoundParameters |= GetImcEquipmentTpmArgs.ARGS_PARAM_ENABLED_STATUS; }
            if (IsBound("Model")) { args.Model = model; args.BoundParameters |= GetImcEquipmentTpmArgs.ARGS_PARAM_MODEL; }
            if (IsBound("Ownership")) { args.Ownership = ownership; args.BoundParameters |= GetImcEquipmentTpmArgs.ARGS_PARAM_OWNERSHIP; }
            if (IsBound("Presence")) { args.Presence = presence; args.BoundParameters |= GetImcEquipmentTpmArgs.ARGS_PARAM_PRESENCE; }
            if (IsBound("Serial")) { args.Serial = serial; args.BoundParameters |= GetImcEquipmentTpmArgs.ARGS_PARAM_SERIAL; }
            if (IsBound("TpmRevision")) { args.TpmRevision = tpmRevision; args.BoundParameters |= GetImcEquipmentTpmArgs.ARGS_PARAM_TPM_REVISION; }
            if (IsBound("Vendor")) { args.Vendor = vendor; args.BoundParameters |= GetImcEquipmentTpmArgs.ARGS_PARAM_VENDOR; }
            if (IsBound("Version")) { args.Version = version; args.BoundParameters |= GetImcEquipmentTpmArgs.ARGS_PARAM_VERSION; }
            if (IsBound("Hierarchy")) { args.Hierarchy = hierarchy; args.BoundParameters |= GetImcEquipmentTpmArgs.ARGS_PARAM_HIERARCHY; }
            if (IsBound("Filter")) { args.Filter = filter; args.BoundParameters |= GetImcEquipmentTpmArgs.ARGS_PARAM_FILTER; }
            if (IsBound("XtraProperty")) { args.XtraProperty = xtraProperty; args.BoundParameters |= GetImcEquipmentTpmArgs.ARGS_PARAM_XTRA_PROPERTY; }
            return args;
        }
        /// <summary>
        /// When a piped ComputeBoard carries its own handle, only that handle is queried. Otherwise
        /// null is returned and the handle choice is left to the base class.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if (computeBoard != null && computeBoard.GetHandle() != null)
                return new ImcHandle[]{computeBoard.GetHandle()};
            return null;
        }

        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRConnCmdlet.UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }

    }
}
