/*
 * Implements a PowerShell Get cmdlet that queries objects of class huuFirmwareComponent through an
 * IMC handle. The cmdlet has twelve matchable properties, plus a raw filter, extra properties and
 * a hierarchy switch. GetCmdletArgs copies each bound parameter into a
 * GetImcHuuFirmwareComponentArgs object and sets its bit in BoundParameters. ProcessUcsRTask walks
 * every args object and turns each set bit into an equality filter, joined by AND within the
 * object and by OR across objects. It wraps the result in a FilterFilter and sends a
 * ConfigResolveClass request for the class. The first args object alone decides the hierarchy
 * flag.
 */
namespace Calranex.Imc.Cmdlets {
    using System.Management.Automation;
    using System.Collections;
    using System;

    /// <summary>
    /// Get-ImcHuuFirmwareComponent Cmdlet.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcHuuFirmwareComponent", DefaultParameterSetName = "All")]
    [OutputType(typeof(HuuFirmwareComponent), typeof(ManagedObject))]
    public class GetImcHuuFirmwareComponent : UcsRConnCmdlet {

        /// <summary>
        /// These repeat the verb and noun given in the Cmdlet attribute above.
        /// </summary>
        private const string VERB = "Get";
        private const string NOUN = "ImcHuuFirmwareComponent";

        #region Params
        /// <summary>
        /// Most of these fields are strings, even ones that hold identifiers or addresses, and they
        /// are sent as the exact text given. Only id is a uint, and its 0 default is never sent
        /// unless Id was bound.
        /// </summary>
        private string component;
        private string cntrlId;
        private string description;
        private string deviceId;
        private string dn;
        private uint id;
        private string macAddr;
        private string runningVersion;
        private string slot;
        private string subDeviceId;
        private string subVendorId;
        private string vendorId;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;
        #endregion

        #region Cmdlet Parameters

        /// <summary>
        /// Component Parameter. (Type: System.String)
        /// </summary>
        [Parameter(Position = 1)]
        [ValidateLength(0, 510)]
        public string Component {
            // Position = 1 lets Component be given without its name. A bound value is matched for
            // equality on the component property, and the 510-character limit is checked before
            // the setter.
            get {
                return this.component;
            }
            set {
                this.component = value;
            }
        }

        /// <summary>
        /// CntrlId Parameter. (Type: System.String)
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string CntrlId {
            // CntrlId is matched as text on cntrlId. It is the first property filter added, even
            // though its bit is 2.
            get {
                return this.cntrlId;
            }
            set {
                this.cntrlId = value;
            }
        }

        /// <summary>
        /// Description Parameter. (Type: System.String)
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string Description {
            // A bound Description is matched for equality on the description property.
            get {
                return this.description;
            }
            set {
                this.description = value;
            }
        }

        /// <summary>
        /// DeviceId Parameter. (Type: System.String)
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string DeviceId {
            // DeviceId is matched as a string on deviceId, exactly as given.
            get {
                return this.deviceId;
            }
            set {
                this.deviceId = value;
            }
        }

        /// <summary>
        /// Dn Parameter. (Type: System.String)
        /// </summary>
        [Dn]
        [Parameter]
        [ValidateLength(0, 255)]
        public string Dn {
            // Dn is limited to 255 characters rather than 510, and is matched for equality on dn.
            get {
                return this.dn;
            }
            set {
                this.dn = value;
            }
        }

        /// <summary>
        /// Id Parameter. (Type: System.UInt32)
        /// </summary>
        [Parameter]
        public uint Id {
            // Id has no length check because it is a uint. When bound, it is sent as decimal text,
            // so 12 becomes "12".
            get {
                return this.id;
            }
            set {
                this.id = value;
            }
        }

        /// <summary>
        /// MacAddr Parameter. (Type: System.String)
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string MacAddr {
            // MacAddr is compared as plain text, so its format must match exactly what is stored
            // on the macAddr property.
            get {
                return this.macAddr;
            }
            set {
                this.macAddr = value;
            }
        }

        /// <summary>
        /// RunningVersion Parameter. (Type: System.String)
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string RunningVersion {
            // RunningVersion is matched as text for equality on runningVersion. No version
            // ordering or partial match is done here.
            get {
                return this.runningVersion;
            }
            set {
                this.runningVersion = value;
            }
        }

        /// <summary>
        /// Slot Parameter. (Type: System.String)
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string Slot {
            // Slot is a string, and a bound value is matched for equality on slot.
            get {
                return this.slot;
            }
            set {
                this.slot = value;
            }
        }

        /// <summary>
        /// SubDeviceId Parameter. (Type: System.String)
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string SubDeviceId {
            // SubDeviceId is matched as text on subDeviceId.
            get {
                return this.subDeviceId;
            }
            set {
                this.subDeviceId = value;
            }
        }

        /// <summary>
        /// SubVendorId Parameter. (Type: System.String)
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string SubVendorId {
            // SubVendorId is matched as text on subVendorId.
            get {
                return this.subVendorId;
            }
            set {
                this.subVendorId = value;
            }
        }

        /// <summary>
        /// VendorId Parameter. (Type: System.String)
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string VendorId {
            // VendorId is matched as text on vendorId. It is the last named property filter added
            // before the extra properties.
            get {
                return this.vendorId;
            }
            set {
                this.vendorId = value;
            }
        }

        /// <summary>
        /// Hierarchy Parameter. (Type: System.Management.Automation.SwitchParameter)
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy {
            // This switch never becomes a filter. Whether its bit is set on the first args object
            // becomes the "true" or "false" hierarchy argument.
            get {
                return this.hierarchy;
            }
            set {
                this.hierarchy = value;
            }
        }

        /// <summary>
        /// Filter Parameter. (Type: System.String)
        /// </summary>
        [Parameter]
        public string Filter {
            // This holds a raw filter string. It is converted for huuFirmwareComponent, passed
            // through FixFilter, and added as the last AND child.
            get {
                return this.filter;
            }
            set {
                this.filter = value;
            }
        }

        /// <summary>
        /// XtraProperty Parameter. (Type: Hashtable)
        /// </summary>
        [Parameter]
        public Hashtable XtraProperty {
            // Keys must be strings, because of the cast in the loop. Null or empty keys are
            // skipped, and a null value is matched as "".
            get {
                return this.xtraProperty;
            }
            set {
                this.xtraProperty = value;
            }
        }

        #endregion

        #region Cmdlet Overrides
        /// <summary>
        /// This always returns CombineArgs. ProcessUcsRTask takes an array of args objects and
        /// joins their groups by OR.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs) {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Precondition: cmdletArgs must be non-empty and contain only
        /// GetImcHuuFirmwareComponentArgs. The `as` cast gives null for anything else, and
        /// cmdletArgs[0] is read after the loop.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb) {
            OrFilter orFilter = new OrFilter();
            GetImcHuuFirmwareComponentArgs param = null;
            foreach (UcsRCmdletArgs arg in cmdletArgs) {
                param = arg as GetImcHuuFirmwareComponentArgs;
                AndFilter andFilter = new AndFilter();
                // Property filters
                if (param.IsBound(GetImcHuuFirmwareComponentArgs.ARGS_PARAM_CNTRL_ID)) {
                    // The add order here (cntrlId, component, description, and so on) differs from
                    // the bit order. Because all children are joined by AND, the order does not
                    // affect which objects match.
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareComponent", Property = "cntrlId", Value = param.CntrlId.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareComponentArgs.ARGS_PARAM_COMPONENT)) {
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareComponent", Property = "component", Value = param.Component.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareComponentArgs.ARGS_PARAM_DESCRIPTION)) {
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareComponent", Property = "description", Value = param.Description.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareComponentArgs.ARGS_PARAM_DEVICE_ID)) {
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareComponent", Property = "deviceId", Value = param.DeviceId.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareComponentArgs.ARGS_PARAM_DN)) {
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareComponent", Property = "dn", Value = param.Dn.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareComponentArgs.ARGS_PARAM_ID)) {
                    // The uint Id is turned into decimal text for the EqFilter.
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareComponent", Property = "id", Value = param.Id.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareComponentArgs.ARGS_PARAM_MAC_ADDR)) {
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareComponent", Property = "macAddr", Value = param.MacAddr.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareComponentArgs.ARGS_PARAM_RUNNING_VERSION)) {
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareComponent", Property = "runningVersion", Value = param.RunningVersion.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareComponentArgs.ARGS_PARAM_SLOT)) {
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareComponent", Property = "slot", Value = param.Slot.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareComponentArgs.ARGS_PARAM_SUB_DEVICE_ID)) {
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareComponent", Property = "subDeviceId", Value = param.SubDeviceId.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareComponentArgs.ARGS_PARAM_SUB_VENDOR_ID)) {
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareComponent", Property = "subVendorId", Value = param.SubVendorId.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareComponentArgs.ARGS_PARAM_VENDOR_ID)) {
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareComponent", Property = "vendorId", Value = param.VendorId.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareComponentArgs.ARGS_PARAM_XTRA_PROPERTY)) {
                    foreach (string propType in param.XtraProperty.Keys) {
                        if (!string.IsNullOrEmpty(propType)) {
                            // The property name is the key passed through
                            // CmdletUtils.FirstCharLower.
                            andFilter.AddChild(new EqFilter { Class = "huuFirmwareComponent", Property = CmdletUtils.FirstCharLower(propType),
                            Value = (param.XtraProperty[propType] == null) ? "" : param.XtraProperty[propType].ToString()});
                        }
                    }
                }
                // Raw Filter
                if (param.IsBound(GetImcHuuFirmwareComponentArgs.ARGS_PARAM_FILTER)) {
                    // The raw filter is parsed for this class and passed through FixFilter before
                    // it joins the same AND group as the property filters.
                    AbstractFilter fl = CmdletUtils.ConvertToAbstractFilter(param.Filter, "huuFirmwareComponent");
                    CmdletUtils.FixFilter(fl, "huuFirmwareComponent");
                    andFilter.AddChild(fl);
                }
                // Hook up filters
                if (andFilter.GetChildCount() > 1) {
                    // Worked example: Component, Slot and VendorId bound on one object give an
                    // AndFilter of 3 children. That group passes through
                    // HandleFilterMaxComponentLimit and becomes one OR child.
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
                } else if (andFilter.GetChildCount() == 1) {
                    // With exactly one filter, that filter joins the OR list directly. An object
                    // with nothing bound adds no child.
                    foreach (AbstractFilter fl in andFilter.GetChild<AbstractFilter>()) {
                        orFilter.AddChild(fl);
                    }
                }
            }

            // Worked example: args A yields a limited AND group, and args B yields a lone MacAddr
            // EqFilter. The OR list has 2 children, so the OR itself is limited and placed inside
            // a FilterFilter. With one child, that child goes straight into the FilterFilter. With
            // none, the filter stays null.
            FilterFilter filter = null;
            if (orFilter.GetChildCount() > 1) {
                filter = new FilterFilter();
                filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
            } else if (orFilter.GetChildCount() == 1) {
                filter = new FilterFilter();
                foreach (AbstractFilter fl in orFilter.GetChild<AbstractFilter>()) {
                    filter.AddChild(fl);
                }
            }

            // Only the first args object decides the hierarchy string, and only from its Hierarchy
            // bit, not from the switch value.
            GetImcHuuFirmwareComponentArgs cmdletParam = cmdletArgs[0] as GetImcHuuFirmwareComponentArgs;
            ConfigResolveClass cResolveClass = MethodFactory.ConfigResolveClass(
                hUcs, "huuFirmwareComponent", filter, cmdletParam.IsBound(GetImcHuuFirmwareComponentArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
            // The request is given to HandleConfigResolveClass typed as HuuFirmwareComponent,
            // together with the task and cb.
            CmdletUtils.HandleConfigResolveClass<HuuFirmwareComponent>(task, hUcs, cResolveClass, cb);
        }

        /// <summary>
        /// Process parameters in UCSR.
        /// </summary>
        protected class GetImcHuuFirmwareComponentArgs :UcsRCmdletArgs {
            /// <summary>
            /// The bits are distinct powers of two in declaration order: Component 1, CntrlId 2,
            /// Description 4, DeviceId 8, Dn 16, Id 32, MacAddr 64, RunningVersion 128, Slot 256,
            /// SubDeviceId 512, SubVendorId 1024, VendorId 2048, Hierarchy 4096, Filter 8192,
            /// XtraProperty 16384. A new parameter needs an unused bit below 64.
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            public const ulong ARGS_PARAM_COMPONENT = (ulong)1 << (int)0;
            public const ulong ARGS_PARAM_CNTRL_ID = (ulong)1 << (int)1;
            public const ulong ARGS_PARAM_DESCRIPTION = (ulong)1 << (int)2;
            public const ulong ARGS_PARAM_DEVICE_ID = (ulong)1 << (int)3;
            public const ulong ARGS_PARAM_DN = (ulong)1 << (int)4;
            public const ulong ARGS_PARAM_ID = (ulong)1 << (int)5;
            public const ulong ARGS_PARAM_MAC_ADDR = (ulong)1 << (int)6;
            public const ulong ARGS_PARAM_RUNNING_VERSION = (ulong)1 << (int)7;
            public const ulong ARGS_PARAM_SLOT = (ulong)1 << (int)8;
            public const ulong ARGS_PARAM_SUB_DEVICE_ID = (ulong)1 << (int)9;
            public const ulong ARGS_PARAM_SUB_VENDOR_ID = (ulong)1 << (int)10;
            public const ulong ARGS_PARAM_VENDOR_ID = (ulong)1 << (int)11;
            public const ulong ARGS_PARAM_HIERARCHY = (ulong)1 << (int)12;
            public const ulong ARGS_PARAM_FILTER = (ulong)1 << (int)13;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = (ulong)1 << (int)14;

            /// <summary>
            /// These properties hold copies of the cmdlet's values. Each one counts only when its
            /// bit is set in BoundParameters.
            /// </summary>
            public string Component {
                get;
                set;
            }
            public string CntrlId {
                get;
                set;
            }
            public string Description {
                get;
                set;
            }
            public string DeviceId {
                get;
                set;
            }
            public string Dn {
                get;
                set;
            }
            /// <summary>
            /// Id is the only numeric property here. An unset Id stays 0, but it is ignored unless
            /// bit 32 is set.
            /// </summary>
            public uint Id {
                get;
                set;
            }
            public string MacAddr {
                get;
                set;
            }
            public string RunningVersion {
                get;
                set;
            }
            public string Slot {
                get;
                set;
            }
            public string SubDeviceId {
                get;
                set;
            }
            public string SubVendorId {
                get;
                set;
            }
            public string VendorId {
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
            public Hashtable XtraProperty {
                get;
                set;
            }
        }

        /// <summary>
        /// For example, binding Component and Slot gives BoundParameters = 1 | 256 = 257. Each
        /// IsBound string must name the public property, and the bit set must be the one
        /// ProcessUcsRTask tests for that property.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs) {
            GetImcHuuFirmwareComponentArgs param = new GetImcHuuFirmwareComponentArgs();
            // The parameter set name is copied as well, alongside the values and bits.
            param.ParameterSetName = this.ParameterSetName;
            if (this.IsBound("Component")) {
                param.Component = this.component;
                param.BoundParameters |= GetImcHuuFirmwareComponentArgs.ARGS_PARAM_COMPONENT;
            }
            if (this.IsBound("CntrlId")) {
                param.CntrlId = this.cntrlId;
                param.BoundParameters |= GetImcHuuFirmwareComponentArgs.ARGS_PARAM_CNTRL_ID;
            }
            if (this.IsBound("Description")) {
                param.Description = this.description;
                param.BoundParameters |= GetImcHuuFirmwareComponentArgs.ARGS_PARAM_DESCRIPTION;
            }
            if (this.IsBound("DeviceId")) {
                param.DeviceId = this.deviceId;
                param.BoundParameters |= GetImcHuuFirmwareComponentArgs.ARGS_PARAM_DEVICE_ID;
            }
            if (this.IsBound("Dn")) {
                param.Dn = this.dn;
                param.BoundParameters |= GetImcHuuFirmwareComponentArgs.ARGS_PARAM_DN;
            }
            if (this.IsBound("Id")) {
                param.Id = this.id;
                param.BoundParameters |= GetImcHuuFirmwareComponentArgs.ARGS_PARAM_ID;
            }
            if (this.IsBound("MacAddr")) {
                param.MacAddr = this.macAddr;
                param.BoundParameters |= GetImcHuuFirmwareComponentArgs.ARGS_PARAM_MAC_ADDR;
            }
            if (this.IsBound("RunningVersion")) {
                param.RunningVersion = this.runningVersion;
                param.BoundParameters |= GetImcHuuFirmwareComponentArgs.ARGS_PARAM_RUNNING_VERSION;
            }
            if (this.IsBound("Slot")) {
                param.Slot = this.slot;
                param.BoundParameters |= GetImcHuuFirmwareComponentArgs.ARGS_PARAM_SLOT;
            }
            if (this.IsBound("SubDeviceId")) {
                param.SubDeviceId = this.subDeviceId;
                param.BoundParameters |= GetImcHuuFirmwareComponentArgs.ARGS_PARAM_SUB_DEVICE_ID;
            }
            if (this.IsBound("SubVendorId")) {
                param.SubVendorId = this.subVendorId;
                param.BoundParameters |= GetImcHuuFirmwareComponentArgs.ARGS_PARAM_SUB_VENDOR_ID;
            }
            if (this.IsBound("VendorId")) {
                param.VendorId = this.vendorId;
                param.BoundParameters |= GetImcHuuFirmwareComponentArgs.ARGS_PARAM_VENDOR_ID;
            }
            // Only the Hierarchy bit matters downstream. The copied switch value is stored but is
            // not read by ProcessUcsRTask.
            if (this.IsBound("Hierarchy")) {
                param.Hierarchy = this.hierarchy;
                param.BoundParameters |= GetImcHuuFirmwareComponentArgs.ARGS_PARAM_HIERARCHY;
            }
            if (this.IsBound("Filter")) {
                param.Filter = this.filter;
                param.BoundParameters |= GetImcHuuFirmwareComponentArgs.ARGS_PARAM_FILTER;
            }
            if (this.IsBound("XtraProperty")) {
                param.XtraProperty = this.xtraProperty;
                param.BoundParameters |= GetImcHuuFirmwareComponentArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return param;
        }

        /// <summary>
        /// Returns null, so this cmdlet derives no handles from its parameters.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle() {
            return null;
        }

        /// <summary>
        /// This forwards to the static ProcessUcsRTask with the inherited control block cb, whose
        /// DumpXml flag reaches ConfigResolveClass.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs) {
            GetImcHuuFirmwareComponent.ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }

        #endregion
    }
}
