/*
 * Queries the IMC connection for objects of class biosVfUSBPortsConfig and returns them as
 * BiosVfUSBPortsConfig results. GetCmdletArgs copies each bound parameter into a
 * GetImcBiosVfUSBPortsConfigArgs object and sets one bit per parameter in BoundParameters.
 * ProcessUcsRCheck always answers CombineArgs, and ProcessUcsRTask takes an array of these args
 * objects. It builds one AND filter per entry and ORs the entries together. It wraps the result in
 * a FilterFilter and issues a single ConfigResolveClass call. DeductImcHandle lets a piped parent
 * object supply the connection handle.
 */
using System.Collections;
using System.Text.RegularExpressions;
using System.Management.Automation;
using System.Xml.Serialization;
using System.Web;

namespace Calranex.Imc.Cmdlets
{
    [Cmdlet(VerbsCommon.Get, "ImcBiosVfUSBPortsConfig", DefaultParameterSetName = "All")]
    [OutputTypeAttribute(typeof(BiosVfUSBPortsConfig), typeof(ManagedObject))]
    public class GetImcBiosVfUSBPortsConfig : UcsRConnCmdlet
    {
        #region Required parameters
        /// <summary>
        /// Mandatory and pipeline-bound only in the BiosPlatformDefaults set. In that set,
        /// ProcessUcsRTask uses this object's Dn as the parent prefix of the query. DeductImcHandle
        /// also reads the connection handle from it.
        /// </summary>
        [MoPatternAttribute("biosPlatformDefaults", "([^/]+)", "sys/rack-unit-$1/bios/bios-defaults")]
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "BiosPlatformDefaults")]
        public BiosPlatformDefaults BiosPlatformDefaults
        {
            get;
            set;
        }

        /// <summary>
        /// Mandatory and pipeline-bound only in the BiosSettings set, where its Dn becomes the
        /// parent prefix. DeductImcHandle checks BiosPlatformDefaults before this one, so a handle
        /// from BiosPlatformDefaults wins when both are set.
        /// </summary>
        [MoPatternAttribute("biosSettings", "([^/]+)", "sys/rack-unit-$1/bios/bios-settings")]
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "BiosSettings")]
        public BiosSettings BiosSettings
        {
            get;
            set;
        }
        #endregion

        #region Non-required parameters
        /// <summary>
        /// Whether this parameter is bound, not what it contains, decides if an exact dn equality
        /// filter is added. An empty string passes ValidateLength(0, 255) and still produces a
        /// filter with an empty value.
        /// </summary>
        [Parameter(ParameterSetName = "All")]
        [Parameter(ParameterSetName = "BiosPlatformDefaults")]
        [Parameter(ParameterSetName = "BiosSettings")]
        [DnAttribute]
        [ValidateLength(0, 255)]
        public string Dn
        {
            get;
            set;
        }

        /// <summary>
        /// With IgnoreCase = false only these five exact spellings pass, so "ENABLED" is rejected.
        /// "Enabled" and "enabled" both pass, and each is put into the vpAllUsbDevices filter
        /// exactly as typed.
        /// </summary>
        [BooleanAttribute(false, false, false, true)]
        [Parameter(ParameterSetName = "All")]
        [Parameter(ParameterSetName = "BiosPlatformDefaults")]
        [Parameter(ParameterSetName = "BiosSettings")]
        [ValidateSet("Disabled", "Enabled", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpAllUsbDevices
        {
            get;
            set;
        }

        /// <summary>
        /// Same validation as VpAllUsbDevices; when bound it becomes an equality filter on
        /// vpUsbPortFront.
        /// </summary>
        [BooleanAttribute(false, false, false, true)]
        [Parameter(ParameterSetName = "All")]
        [Parameter(ParameterSetName = "BiosPlatformDefaults")]
        [Parameter(ParameterSetName = "BiosSettings")]
        [ValidateSet("Disabled", "Enabled", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpUsbPortFront
        {
            get;
            set;
        }

        [BooleanAttribute(false, false, false, true)]
        [Parameter(ParameterSetName = "All")]
        [Parameter(ParameterSetName = "BiosPlatformDefaults")]
        [Parameter(ParameterSetName = "BiosSettings")]
        [ValidateSet("Disabled", "Enabled", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpUsbPortInternal
        {
            get;
            set;
        }

        /// <summary>
        /// Same rules as the other port settings; the filter property name keeps the capital
        /// letters, vpUsbPortKVM.
        /// </summary>
        [BooleanAttribute(false, false, false, true)]
        [Parameter(ParameterSetName = "All")]
        [Parameter(ParameterSetName = "BiosPlatformDefaults")]
        [Parameter(ParameterSetName = "BiosSettings")]
        [ValidateSet("Disabled", "Enabled", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpUsbPortKVM
        {
            get;
            set;
        }

        [BooleanAttribute(false, false, false, true)]
        [Parameter(ParameterSetName = "All")]
        [Parameter(ParameterSetName = "BiosPlatformDefaults")]
        [Parameter(ParameterSetName = "BiosSettings")]
        [ValidateSet("Disabled", "Enabled", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpUsbPortRear
        {
            get;
            set;
        }

        [BooleanAttribute(false, false, false, true)]
        [Parameter(ParameterSetName = "All")]
        [Parameter(ParameterSetName = "BiosPlatformDefaults")]
        [Parameter(ParameterSetName = "BiosSettings")]
        [ValidateSet("Disabled", "Enabled", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpUsbPortSDCard
        {
            get;
            set;
        }

        [BooleanAttribute(false, false, false, true)]
        [Parameter(ParameterSetName = "All")]
        [Parameter(ParameterSetName = "BiosPlatformDefaults")]
        [Parameter(ParameterSetName = "BiosSettings")]
        [ValidateSet("Disabled", "Enabled", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpUsbPortVMedia
        {
            get;
            set;
        }
        /// <summary>
        /// Only the first args entry decides this. ProcessUcsRTask reads Hierarchy from
        /// cmdletArgs[0] and sends "true" or "false" for the whole combined query.
        /// </summary>
        [Parameter(ParameterSetName = "All")]
        [Parameter(ParameterSetName = "BiosPlatformDefaults")]
        [Parameter(ParameterSetName = "BiosSettings")]
        public SwitchParameter Hierarchy
        {
            get;
            set;
        }
        /// <summary>
        /// The text is parsed by CmdletUtils.ConvertToAbstractFilter against biosVfUSBPortsConfig
        /// and then passed through FixFilter. It becomes one more child of that entry's AND filter,
        /// so it narrows the other conditions rather than replacing them.
        /// </summary>
        [Parameter(ParameterSetName = "All")]
        [Parameter(ParameterSetName = "BiosPlatformDefaults")]
        [Parameter(ParameterSetName = "BiosSettings")]
        public string Filter
        {
            get;
            set;
        }
        /// <summary>
        /// Each non-empty key becomes an equality filter whose property name has its first
        /// character lowercased by CmdletUtils.FirstCharLower. Null keys and empty keys are
        /// skipped. A null value is matched as an empty string.
        /// </summary>
        [Parameter(ParameterSetName = "All")]
        [Parameter(ParameterSetName = "BiosPlatformDefaults")]
        [Parameter(ParameterSetName = "BiosSettings")]
        public Hashtable XtraProperty
        {
            get;
            set;
        }
        #endregion

        #region Helper methods
        private const string VERB = "Get";
        private const string NOUN = "ImcBiosVfUSBPortsConfig";
        /// <summary>
        /// Carries the bound values of one invocation into the static ProcessUcsRTask. Each
        /// ARGS_PARAM_ constant is a distinct bit, so IsBound can test a single parameter. For
        /// example, binding Dn and Filter gives BoundParameters 0x4 | 0x800 = 0x804.
        /// </summary>
        protected class GetImcBiosVfUSBPortsConfigArgs : UcsRCmdletArgs
        {
            public const ulong ARGS_PARAM_BIOS_PLATFORM_DEFAULTS = 0x0000000000000001UL;
            public const ulong ARGS_PARAM_BIOS_SETTINGS = 0x0000000000000002UL;
            public const ulong ARGS_PARAM_DN = 0x0000000000000004UL;
            public const ulong ARGS_PARAM_VP_ALL_USB_DEVICES = 0x0000000000000008UL;
            public const ulong ARGS_PARAM_VP_USB_PORT_FRONT = 0x0000000000000010UL;
            public const ulong ARGS_PARAM_VP_USB_PORT_INTERNAL = 0x0000000000000020UL;
            public const ulong ARGS_PARAM_VP_USB_PORT_KVM = 0x0000000000000040UL;
            public const ulong ARGS_PARAM_VP_USB_PORT_REAR = 0x0000000000000080UL;
            public const ulong ARGS_PARAM_VP_USB_PORT_SDCARD = 0x0000000000000100UL;
            public const ulong ARGS_PARAM_VP_USB_PORT_VMEDIA = 0x0000000000000200UL;
            public const ulong ARGS_PARAM_HIERARCHY = 0x0000000000000400UL;
            public const ulong ARGS_PARAM_FILTER = 0x0000000000000800UL;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x0000000000001000UL;

            /// <summary>
            /// These strings equal the parameter set names used in the attributes and the literal
            /// case labels in ProcessUcsRTask; renaming a set means changing all three places.
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_BIOS_PLATFORM_DEFAULTS = "BiosPlatformDefaults";
            public const string ARGS_PARAM_SET_BIOS_SETTINGS = "BiosSettings";
            public BiosPlatformDefaults BiosPlatformDefaults
            {
                get;
                set;
            }
            public BiosSettings BiosSettings
            {
                get;
                set;
            }
            public string Dn
            {
                get;
                set;
            }
            public string VpAllUsbDevices
            {
                get;
                set;
            }
            public string VpUsbPortFront
            {
                get;
                set;
            }
            public string VpUsbPortInternal
            {
                get;
                set;
            }
            public string VpUsbPortKVM
            {
                get;
                set;
            }
            public string VpUsbPortRear
            {
                get;
                set;
            }
            public string VpUsbPortSDCard
            {
                get;
                set;
            }
            public string VpUsbPortVMedia
            {
                get;
                set;
            }
            public SwitchParameter Hierarchy
            {
                get;
                set;
            }
            public string Filter
            {
                get;
                set;
            }
            public Hashtable XtraProperty
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Returns CombineArgs no matter which handle or arguments are given.
        /// </summary>
        protected override UcsRConnCmdlet.UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            UcsRTaskType taskType = UcsRTaskType.CombineArgs;
            return taskType;
        }
        /// <summary>
        /// Builds the query filter from every entry in cmdletArgs, then runs one ConfigResolveClass
        /// for class biosVfUSBPortsConfig and hands the result to
        /// CmdletUtils.HandleConfigResolveClass. The per-entry filters are combined into filterVltr
        /// as alternatives.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            OrFilter filterVltr = new OrFilter();
            GetImcBiosVfUSBPortsConfigArgs sArgs;
            string parentDn = null;
            for (int ic = 0; ic < cmdletArgs.Length; ic++)
            {
                sArgs = (GetImcBiosVfUSBPortsConfigArgs)cmdletArgs[ic];
                // Reset for each entry so a parent Dn from an earlier piped object cannot restrict
                // a later entry.
                parentDn = null;
                // The "All" set has no case, so parentDn stays null and no dn prefix condition is
                // added for that entry.
                switch (sArgs.ParameterSetName)
                {
                    case "BiosPlatformDefaults":
                        parentDn = sArgs.BiosPlatformDefaults.Dn;
                        break;
                    case "BiosSettings":
                        parentDn = sArgs.BiosSettings.Dn;
                        break;
                }
                // Collects every condition of this one entry; they must all match together.
                AndFilter filter = new AndFilter();
                if (sArgs.IsBound(GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_DN))
                {
                    EqFilter f = new EqFilter();
                    f.Class = "biosVfUSBPortsConfig";
                    f.Property = "dn";
                    f.Value = sArgs.Dn;
                    filter.AddChild(f);
                }
                if (sArgs.IsBound(GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_VP_ALL_USB_DEVICES))
                {
                    EqFilter f = new EqFilter();
                    f.Class = "biosVfUSBPortsConfig";
                    f.Property = "vpAllUsbDevices";
                    f.Value = sArgs.VpAllUsbDevices;
                    filter.AddChild(f);
                }
                if (sArgs.IsBound(GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_VP_USB_PORT_FRONT))
                {
                    EqFilter f = new EqFilter();
                    f.Class = "biosVfUSBPortsConfig";
                    f.Property = "vpUsbPortFront";
                    f.Value = sArgs.VpUsbPortFront;
                    filter.AddChild(f);
                }
                if (sArgs.IsBound(GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_VP_USB_PORT_INTERNAL))
                {
                    EqFilter f = new EqFilter();
                    f.Class = "biosVfUSBPortsConfig";
                    f.Property = "vpUsbPortInternal";
                    f.Value = sArgs.VpUsbPortInternal;
                    filter.AddChild(f);
                }
                if (sArgs.IsBound(GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_VP_USB_PORT_KVM))
                {
                    EqFilter f = new EqFilter();
                    f.Class = "biosVfUSBPortsConfig";
                    f.Property = "vpUsbPortKVM";
                    f.Value = sArgs.VpUsbPortKVM;
                    filter.AddChild(f);
                }
                if (sArgs.IsBound(GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_VP_USB_PORT_REAR))
                {
                    EqFilter f = new EqFilter();
                    f.Class = "biosVfUSBPortsConfig";
                    f.Property = "vpUsbPortRear";
                    f.Value = sArgs.VpUsbPortRear;
                    filter.AddChild(f);
                }
                if (sArgs.IsBound(GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_VP_USB_PORT_SDCARD))
                {
                    EqFilter f = new EqFilter();
                    f.Class = "biosVfUSBPortsConfig";
                    f.Property = "vpUsbPortSDCard";
                    f.Value = sArgs.VpUsbPortSDCard;
                    filter.AddChild(f);
                }
                if (sArgs.IsBound(GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_VP_USB_PORT_VMEDIA))
                {
                    EqFilter f = new EqFilter();
                    f.Class = "biosVfUSBPortsConfig";
                    f.Property = "vpUsbPortVMedia";
                    f.Value = sArgs.VpUsbPortVMedia;
                    filter.AddChild(f);
                }
                if (sArgs.IsBound(GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // Each key is cast to string by the foreach, so a key of another type throws
                    // InvalidCastException here.
                    foreach (string key in sArgs.XtraProperty.Keys)
                    {
                        if (!string.IsNullOrEmpty(key))
                        {
                            EqFilter f = new EqFilter();
                            f.Class = "biosVfUSBPortsConfig";
                            f.Property = CmdletUtils.FirstCharLower(key);
                            f.Value = sArgs.XtraProperty[key] == null ? "" : sArgs.XtraProperty[key].ToString();
                            filter.AddChild(f);
                        }
                    }
                }
                // The condition keeps only objects below the parent. For example, parentDn
                // "sys/rack-unit-1/bios/bios-settings" contains nothing Regex.Escape changes, so
                // the value is "^sys/rack-unit-1/bios/bios-settings/". The trailing slash excludes
                // the parent object itself.
                if (!string.IsNullOrEmpty(parentDn))
                {
                    WcardFilter dnFilter = new WcardFilter();
                    dnFilter.Class = "biosVfUSBPortsConfig";
                    dnFilter.Property = "dn";
                    dnFilter.Value = "^" + Regex.Escape(parentDn) + "/";
                    filter.AddChild(dnFilter);
                }
                // Added after the parameter-based conditions; its position among the AND children
                // has no effect on matching.
                if (sArgs.IsBound(GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter ft = CmdletUtils.ConvertToAbstractFilter(sArgs.Filter, "biosVfUSBPortsConfig");
                    CmdletUtils.FixFilter(ft, "biosVfUSBPortsConfig");
                    filter.AddChild(ft);
                }
            // With two or more conditions, the AND is passed through HandleFilterMaxComponentLimit
            // before being added to the OR. A single condition is added on its own without the AND
            // wrapper. An entry with no conditions adds nothing to filterVltr.
            if (filter.GetChildCount() > 1)
            {
                filterVltr.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, filter));
            }
            else if (filter.GetChildCount() == 1)
            {
                foreach (AbstractFilter child in filter.GetChild<AbstractFilter>())
                {
                    filterVltr.AddChild(child);
                }
            }
            }
            // Stays null when no entry contributed any condition, and that null is what
            // ConfigResolveClass receives.
            FilterFilter filter2 = null;
            // Same pattern one level up: several alternatives go through
            // HandleFilterMaxComponentLimit as an OR, and a lone alternative is placed directly
            // under the FilterFilter.
            if (filterVltr.GetChildCount() > 1)
            {
                filter2 = new FilterFilter();
                filter2.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, filterVltr));
            }
            else if (filterVltr.GetChildCount() == 1)
            {
                filter2 = new FilterFilter();
                foreach (AbstractFilter child in filterVltr.GetChild<AbstractFilter>())
                {
                    filter2.AddChild(child);
                }
            }
            // Requires cmdletArgs to hold at least one entry; an empty array throws on this index.
            GetImcBiosVfUSBPortsConfigArgs sArgs0 = (GetImcBiosVfUSBPortsConfigArgs)cmdletArgs[0];
            {
                // The hierarchy flag is sent as the string "true" or "false", and cb.DumpXml is
                // passed along with the request.
                ConfigResolveClass result = MethodFactory.ConfigResolveClass(hUcs, "biosVfUSBPortsConfig", filter2, sArgs0.IsBound(GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
                // The typed handler receives the raw result together with the task and control
                // block.
                CmdletUtils.HandleConfigResolveClass<BiosVfUSBPortsConfig>(task, hUcs, result, cb);
            }
        }
        #endregion

        /// <summary>
        /// Called per invocation to snapshot the cmdlet's parameters. The string names given to
        /// IsBound must match the property names exactly, or a bound parameter would be silently
        /// left out of both the value and the bitmask.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcBiosVfUSBPortsConfigArgs args = new GetImcBiosVfUSBPortsConfigArgs();
            // Copied so the switch in ProcessUcsRTask can tell which parent object, if any,
            // supplies the Dn prefix.
            args.ParameterSetName = ParameterSetName;
            if (IsBound("BiosPlatformDefaults"))
            {
                args.BiosPlatformDefaults = this.BiosPlatformDefaults;
                args.BoundParameters |= GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_BIOS_PLATFORM_DEFAULTS;
            }
            if (IsBound("BiosSettings"))
            {
                args.BiosSettings = this.BiosSettings;
                args.BoundParameters |= GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_BIOS_SETTINGS;
            }
            if (IsBound("Dn"))
            {
                args.Dn = Dn;
                args.BoundParameters |= GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_DN;
            }
            if (IsBound("VpAllUsbDevices"))
            {
                args.VpAllUsbDevices = VpAllUsbDevices;
                args.BoundParameters |= GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_VP_ALL_USB_DEVICES;
            }
            if (IsBound("VpUsbPortFront"))
            {
                args.VpUsbPortFront = VpUsbPortFront;
                args.BoundParameters |= GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_VP_USB_PORT_FRONT;
            }
            if (IsBound("VpUsbPortInternal"))
            {
                args.VpUsbPortInternal = VpUsbPortInternal;
                args.BoundParameters |= GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_VP_USB_PORT_INTERNAL;
            }
            if (IsBound("VpUsbPortKVM"))
            {
                args.VpUsbPortKVM = VpUsbPortKVM;
                args.BoundParameters |= GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_VP_USB_PORT_KVM;
            }
            if (IsBound("VpUsbPortRear"))
            {
                args.VpUsbPortRear = VpUsbPortRear;
                args.BoundParameters |= GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_VP_USB_PORT_REAR;
            }
            if (IsBound("VpUsbPortSDCard"))
            {
                args.VpUsbPortSDCard = VpUsbPortSDCard;
                args.BoundParameters |= GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_VP_USB_PORT_SDCARD;
            }
            if (IsBound("VpUsbPortVMedia"))
            {
                args.VpUsbPortVMedia = VpUsbPortVMedia;
                args.BoundParameters |= GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_VP_USB_PORT_VMEDIA;
            }
            if (IsBound("Hierarchy"))
            {
                args.Hierarchy = Hierarchy;
                args.BoundParameters |= GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                args.Filter = Filter;
                args.BoundParameters |= GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                args.XtraProperty = XtraProperty;
                args.BoundParameters |= GetImcBiosVfUSBPortsConfigArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return args;
        }
        /// <summary>
        /// Takes the handle from BiosPlatformDefaults first, then from BiosSettings. Returns null
        /// when neither parent object is set or neither carries a handle.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if (this.BiosPlatformDefaults != null && this.BiosPlatformDefaults.GetHandle() != null)
            {
                return new ImcHandle[] { this.BiosPlatformDefaults.GetHandle() };
            }
            if (this.BiosSettings != null && this.BiosSettings.GetHandle() != null)
            {
                return new ImcHandle[] { this.BiosSettings.GetHandle() };
            }
            return null;
        }
        /// <summary>
        /// Forwards to the static worker, passing the cb control block that ProcessUcsRTask needs
        /// for DumpXml and result handling.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
