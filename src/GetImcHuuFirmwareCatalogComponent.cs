/*
 * Implements a PowerShell Get cmdlet that queries objects of class huuFirmwareCatalogComponent
 * through an IMC handle. Parameters bound by the caller are copied by GetCmdletArgs into a
 * GetImcHuuFirmwareCatalogComponentArgs object, with one bit per parameter recorded in
 * BoundParameters. ProcessUcsRTask then reads those bits for every args object it receives. It
 * builds equality filters for the bound properties, joins them by AND within one object and by OR
 * across objects, and wraps the result in a FilterFilter. Finally it sends a ConfigResolveClass
 * request for the class, with a hierarchy flag taken from the first object.
 */
namespace Calranex.Imc.Cmdlets {
    using System.Management.Automation;
    using System.Collections;
    using System;

    /// <summary>
    /// Get-ImcHuuFirmwareCatalogComponent Cmdlet.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcHuuFirmwareCatalogComponent", DefaultParameterSetName = "All")]
    [OutputType(typeof(HuuFirmwareCatalogComponent), typeof(ManagedObject))]
    public class GetImcHuuFirmwareCatalogComponent : UcsRConnCmdlet {

        /// <summary>
        /// These repeat the verb and noun given in the Cmdlet attribute.
        /// </summary>
        private const string VERB = "Get";
        private const string NOUN = "ImcHuuFirmwareCatalogComponent";

        #region Params
        /// <summary>
        /// Id is a uint, so its unbound default is 0. It only takes part in the filter when its bit
        /// shows it was bound, so 0 is never matched by accident.
        /// </summary>
        private uint id;
        private string componentName;
        private string description;
        private string dn;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;
        #endregion

        #region Cmdlet Parameters

        /// <summary>
        /// Id Parameter. (Type: System.UInt32)
        /// </summary>
        [Parameter(Position = 1)]
        public uint Id {
            // Position = 1 lets Id be given without its name. A bound Id is sent as its decimal
            // text, so 42 becomes "42".
            get {
                return this.id;
            }
            set {
                this.id = value;
            }
        }

        /// <summary>
        /// ComponentName Parameter. (Type: System.String)
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string ComponentName {
            // ValidateLength(0, 510) rejects longer names before the setter runs. A bound value is
            // matched for equality on componentName.
            get {
                return this.componentName;
            }
            set {
                this.componentName = value;
            }
        }

        /// <summary>
        /// Description Parameter. (Type: System.String)
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string Description {
            // A bound Description is matched for equality on the description property, with the
            // same 510-character limit.
            get {
                return this.description;
            }
            set {
                this.description = value;
            }
        }

        /// <summary>
        /// Dn Parameter. (Type: System.String)
        /// </summary>
        [Dn]
        [Parameter]
        [ValidateLength(0, 255)]
        public string Dn {
            // Dn allows at most 255 characters and is matched for equality on the dn property.
            get {
                return this.dn;
            }
            set {
                this.dn = value;
            }
        }

        /// <summary>
        /// Hierarchy Parameter. (Type: System.Management.Automation.SwitchParameter)
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy {
            // This switch does not filter. Only whether its bit is set on the first args object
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
            // This holds a raw filter string. It is converted for huuFirmwareCatalogComponent,
            // passed through FixFilter, and added as one more AND child.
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
            // Keys must be strings, because the loop casts each key. Null or empty keys are
            // dropped, and a null value is sent as "".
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
        /// This always asks for CombineArgs. ProcessUcsRTask accepts several args objects and joins
        /// their groups by OR.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs) {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Precondition: cmdletArgs must be non-empty and contain only
        /// GetImcHuuFirmwareCatalogComponentArgs. Any other type becomes null after the `as` cast,
        /// and element 0 is read after the loop.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb) {
            OrFilter orFilter = new OrFilter();
            GetImcHuuFirmwareCatalogComponentArgs param = null;
            foreach (UcsRCmdletArgs arg in cmdletArgs) {
                param = arg as GetImcHuuFirmwareCatalogComponentArgs;
                AndFilter andFilter = new AndFilter();
                // Property filters
                if (param.IsBound(GetImcHuuFirmwareCatalogComponentArgs.ARGS_PARAM_COMPONENT_NAME)) {
                    // Filters are added in a fixed order: componentName, description, dn, id,
                    // extra properties, then the raw filter. This order differs from the bit
                    // numbering, but all children are joined by AND, so the order does not change
                    // which objects match.
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareCatalogComponent", Property = "componentName", Value = param.ComponentName.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareCatalogComponentArgs.ARGS_PARAM_DESCRIPTION)) {
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareCatalogComponent", Property = "description", Value = param.Description.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareCatalogComponentArgs.ARGS_PARAM_DN)) {
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareCatalogComponent", Property = "dn", Value = param.Dn.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareCatalogComponentArgs.ARGS_PARAM_ID)) {
                    // Id.ToString() produces decimal text, for example 7 gives "7".
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareCatalogComponent", Property = "id", Value = param.Id.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareCatalogComponentArgs.ARGS_PARAM_XTRA_PROPERTY)) {
                    foreach (string propType in param.XtraProperty.Keys) {
                        if (!string.IsNullOrEmpty(propType)) {
                            // The property name is the key after CmdletUtils.FirstCharLower.
                            andFilter.AddChild(new EqFilter { Class = "huuFirmwareCatalogComponent", Property = CmdletUtils.FirstCharLower(propType),
                            Value = (param.XtraProperty[propType] == null) ? "" : param.XtraProperty[propType].ToString()});
                        }
                    }
                }
                // Raw Filter
                if (param.IsBound(GetImcHuuFirmwareCatalogComponentArgs.ARGS_PARAM_FILTER)) {
                    AbstractFilter fl = CmdletUtils.ConvertToAbstractFilter(param.Filter, "huuFirmwareCatalogComponent");
                    CmdletUtils.FixFilter(fl, "huuFirmwareCatalogComponent");
                    andFilter.AddChild(fl);
                }
                // Hook up filters
                if (andFilter.GetChildCount() > 1) {
                    // With two or more children, for example ComponentName and Id, the AND group
                    // passes through HandleFilterMaxComponentLimit before joining the OR list.
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
                } else if (andFilter.GetChildCount() == 1) {
                    // A lone filter is added to the OR list as it is. An object that bound nothing
                    // contributes nothing.
                    foreach (AbstractFilter fl in andFilter.GetChild<AbstractFilter>()) {
                        orFilter.AddChild(fl);
                    }
                }
            }

            // Worked example: args A binds Id, and args B binds nothing. The OR list has 1 child,
            // so the FilterFilter holds A's Id EqFilter directly. If no object bound anything, the
            // filter stays null.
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

            // The hierarchy flag comes from the first args object only. Whether the switch was set
            // true or false is not read, only whether it was bound.
            GetImcHuuFirmwareCatalogComponentArgs cmdletParam = cmdletArgs[0] as GetImcHuuFirmwareCatalogComponentArgs;
            ConfigResolveClass cResolveClass = MethodFactory.ConfigResolveClass(
                hUcs, "huuFirmwareCatalogComponent", filter, cmdletParam.IsBound(GetImcHuuFirmwareCatalogComponentArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
            // The request is typed so that results are handled as HuuFirmwareCatalogComponent,
            // with cb passed along.
            CmdletUtils.HandleConfigResolveClass<HuuFirmwareCatalogComponent>(task, hUcs, cResolveClass, cb);
        }

        /// <summary>
        /// Process parameters in UCSR.
        /// </summary>
        protected class GetImcHuuFirmwareCatalogComponentArgs :UcsRCmdletArgs {
            /// <summary>
            /// The bits are distinct powers of two: Id 1, ComponentName 2, Description 4, Dn 8,
            /// Hierarchy 16, Filter 32, XtraProperty 64. A new parameter needs an unused bit below
            /// 64.
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            public const ulong ARGS_PARAM_ID = (ulong)1 << (int)0;
            public const ulong ARGS_PARAM_COMPONENT_NAME = (ulong)1 << (int)1;
            public const ulong ARGS_PARAM_DESCRIPTION = (ulong)1 << (int)2;
            public const ulong ARGS_PARAM_DN = (ulong)1 << (int)3;
            public const ulong ARGS_PARAM_HIERARCHY = (ulong)1 << (int)4;
            public const ulong ARGS_PARAM_FILTER = (ulong)1 << (int)5;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = (ulong)1 << (int)6;

            /// <summary>
            /// These properties carry the cmdlet's values and count only when their bit is set in
            /// BoundParameters.
            /// </summary>
            public uint Id {
                get;
                set;
            }
            public string ComponentName {
                get;
                set;
            }
            public string Description {
                get;
                set;
            }
            public string Dn {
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
        /// For example, binding Id and Dn gives BoundParameters = 1 | 8 = 9. Each IsBound string
        /// must name the public property, and the bit must be the one ProcessUcsRTask tests.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs) {
            GetImcHuuFirmwareCatalogComponentArgs param = new GetImcHuuFirmwareCatalogComponentArgs();
            param.ParameterSetName = this.ParameterSetName;
            if (this.IsBound("Id")) {
                param.Id = this.id;
                param.BoundParameters |= GetImcHuuFirmwareCatalogComponentArgs.ARGS_PARAM_ID;
            }
            if (this.IsBound("ComponentName")) {
                param.ComponentName = this.componentName;
                param.BoundParameters |= GetImcHuuFirmwareCatalogComponentArgs.ARGS_PARAM_COMPONENT_NAME;
            }
            if (this.IsBound("Description")) {
                param.Description = this.description;
                param.BoundParameters |= GetImcHuuFirmwareCatalogComponentArgs.ARGS_PARAM_DESCRIPTION;
            }
            if (this.IsBound("Dn")) {
                param.Dn = this.dn;
                param.BoundParameters |= GetImcHuuFirmwareCatalogComponentArgs.ARGS_PARAM_DN;
            }
            if (this.IsBound("Hierarchy")) {
                param.Hierarchy = this.hierarchy;
                param.BoundParameters |= GetImcHuuFirmwareCatalogComponentArgs.ARGS_PARAM_HIERARCHY;
            }
            if (this.IsBound("Filter")) {
                param.Filter = this.filter;
                param.BoundParameters |= GetImcHuuFirmwareCatalogComponentArgs.ARGS_PARAM_FILTER;
            }
            if (this.IsBound("XtraProperty")) {
                param.XtraProperty = this.xtraProperty;
                param.BoundParameters |= GetImcHuuFirmwareCatalogComponentArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return param;
        }

        /// <summary>
        /// Returns null, so no handles are derived here.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle() {
            return null;
        }

        /// <summary>
        /// This forwards to the static ProcessUcsRTask together with the inherited control block
        /// cb.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs) {
            GetImcHuuFirmwareCatalogComponent.ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }

        #endregion
    }
}
