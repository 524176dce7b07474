/*
 * Implements a PowerShell Get cmdlet that queries objects of class huuFirmwareCatalog through an
 * IMC handle. GetCmdletArgs copies each parameter the caller bound into a
 * GetImcHuuFirmwareCatalogArgs object and records it as a bit in BoundParameters. ProcessUcsR
 * passes one or more such objects to ProcessUcsRTask. That method turns each object's bound values
 * into equality filters joined by AND, joins the groups from all objects by OR, and wraps the
 * result in a FilterFilter. It then builds a ConfigResolveClass request and hands it to
 * CmdletUtils.HandleConfigResolveClass. Parameters that were never bound never reach the filter.
 */
namespace Calranex.Imc.Cmdlets {
    using System.Management.Automation;
    using System.Collections;
    using System;

    /// <summary>
    /// Get-ImcHuuFirmwareCatalog Cmdlet.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcHuuFirmwareCatalog", DefaultParameterSetName = "All")]
    [OutputType(typeof(HuuFirmwareCatalog), typeof(ManagedObject))]
    public class GetImcHuuFirmwareCatalog : UcsRConnCmdlet {

        /// <summary>
        /// These repeat the verb and noun given in the Cmdlet attribute above.
        /// </summary>
        private const string VERB = "Get";
        private const string NOUN = "ImcHuuFirmwareCatalog";

        #region Params
        /// <summary>
        /// PowerShell writes these through the property setters. GetCmdletArgs copies only the ones
        /// whose parameter was bound, so a null default here is never sent as a filter value.
        /// </summary>
        private string description;
        private string dn;
        private string numOfComponents;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;
        #endregion

        #region Cmdlet Parameters

        /// <summary>
        /// Description Parameter. (Type: System.String)
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string Description {
            // ValidateLength(0, 510) makes PowerShell reject a longer Description before the
            // setter runs. When the parameter is bound, its value becomes an equality match on the
            // description property.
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
            // The limit for Dn is 255 characters rather than 510. A bound value is matched for
            // equality on the dn property.
            get {
                return this.dn;
            }
            set {
                this.dn = value;
            }
        }

        /// <summary>
        /// NumOfComponents Parameter. (Type: System.String)
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string NumOfComponents {
            // This parameter is a string, not a number, so its text is placed into the EqFilter
            // exactly as the caller gave it.
            get {
                return this.numOfComponents;
            }
            set {
                this.numOfComponents = value;
            }
        }

        
        /// <summary>
        /// Hierarchy Parameter. (Type: System.Management.Automation.SwitchParameter)
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy {
            // This switch never becomes a filter. ProcessUcsRTask checks only whether its bit is
            // set on the first args object, and turns that into the hierarchy string "true" or
            // "false".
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
            // This holds a raw filter expression. ProcessUcsRTask converts it against
            // huuFirmwareCatalog and joins it by AND with the property filters from the same args
            // object.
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
            // Each key names one more property to match for equality. The loop casts every key to
            // string, so keys must be strings. Null or empty keys are skipped, and a null value is
            // matched as "".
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
        /// This returns CombineArgs for every handle and args object. ProcessUcsRTask is written to
        /// take an array of args objects and join their filter groups by OR.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs) {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Precondition: cmdletArgs must hold at least one element, and every element must be a
        /// GetImcHuuFirmwareCatalogArgs. The `as` cast gives null for any other type, and
        /// cmdletArgs[0] is indexed further down.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb) {
            OrFilter orFilter = new OrFilter();
            GetImcHuuFirmwareCatalogArgs param = null;
            foreach (UcsRCmdletArgs arg in cmdletArgs) {
                param = arg as GetImcHuuFirmwareCatalogArgs;
                AndFilter andFilter = new AndFilter();
                // Property filters
                if (param.IsBound(GetImcHuuFirmwareCatalogArgs.ARGS_PARAM_DESCRIPTION)) {
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareCatalog", Property = "description", Value = param.Description.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareCatalogArgs.ARGS_PARAM_DN)) {
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareCatalog", Property = "dn", Value = param.Dn.ToString() });
                }
                if (param.IsBound(GetImcHuuFirmwareCatalogArgs.ARGS_PARAM_NUM_OF_COMPONENTS)) {
                    andFilter.AddChild(new EqFilter { Class = "huuFirmwareCatalog", Property = "numOfComponents", Value = param.NumOfComponents.ToString() });
                }
                // The key is passed through CmdletUtils.FirstCharLower to form the property name.
                if (param.IsBound(GetImcHuuFirmwareCatalogArgs.ARGS_PARAM_XTRA_PROPERTY)) {
                    foreach (string propType in param.XtraProperty.Keys) {
                        if (!string.IsNullOrEmpty(propType)) {
                            andFilter.AddChild(new EqFilter { Class = "huuFirmwareCatalog", Property = CmdletUtils.FirstCharLower(propType),
                            Value = (param.XtraProperty[propType] == null) ? "" : param.XtraProperty[propType].ToString()});
                        }
                    }
                }
                // Raw Filter
                if (param.IsBound(GetImcHuuFirmwareCatalogArgs.ARGS_PARAM_FILTER)) {
                    // The parsed raw filter is passed through FixFilter for this class before it
                    // is added as one more AND child.
                    AbstractFilter fl = CmdletUtils.ConvertToAbstractFilter(param.Filter, "huuFirmwareCatalog");
                    CmdletUtils.FixFilter(fl, "huuFirmwareCatalog");
                    andFilter.AddChild(fl);
                }
                // Hook up filters
                if (andFilter.GetChildCount() > 1) {
                    // A group with two or more children, such as Description plus Dn giving two
                    // EqFilters, goes through HandleFilterMaxComponentLimit before it joins the OR
                    // list.
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
                } else if (andFilter.GetChildCount() == 1) {
                    // A single filter joins the OR list on its own, without an AndFilter wrapper.
                    // An args object with nothing bound adds nothing here.
                    foreach (AbstractFilter fl in andFilter.GetChild<AbstractFilter>()) {
                        orFilter.AddChild(fl);
                    }
                }
            }

            // The filter stays null when no args object bound any filtering parameter. Worked
            // example: args A binds Dn and Description, and args B binds only Dn. The OR list then
            // has 2 children, the limited AND group and B's Dn EqFilter. Because the count is
            // above 1, the OR is limited and placed inside a FilterFilter.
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

            // Only the first args object decides the hierarchy string. The value of the switch
            // itself is not read, only whether its bit is set.
            GetImcHuuFirmwareCatalogArgs cmdletParam = cmdletArgs[0] as GetImcHuuFirmwareCatalogArgs;
            ConfigResolveClass cResolveClass = MethodFactory.ConfigResolveClass(
                hUcs, "huuFirmwareCatalog", filter, cmdletParam.IsBound(GetImcHuuFirmwareCatalogArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
            CmdletUtils.HandleConfigResolveClass<HuuFirmwareCatalog>(task, hUcs, cResolveClass, cb);
        }

        /// <summary>
        /// Process parameters in UCSR.
        /// </summary>
        protected class GetImcHuuFirmwareCatalogArgs :UcsRCmdletArgs {
            /// <summary>
            /// ARGS_PARAM_SET_ALL matches DefaultParameterSetName. Each bit is a distinct power of
            /// two: Description 1, Dn 2, NumOfComponents 4, Hierarchy 8, Filter 16, XtraProperty
            /// 32. A new parameter needs an unused bit below 64, because BoundParameters is a
            /// ulong.
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            public const ulong ARGS_PARAM_DESCRIPTION = (ulong)1 << (int)0;
            public const ulong ARGS_PARAM_DN = (ulong)1 << (int)1;
            public const ulong ARGS_PARAM_NUM_OF_COMPONENTS = (ulong)1 << (int)2;
            public const ulong ARGS_PARAM_HIERARCHY = (ulong)1 << (int)3;
            public const ulong ARGS_PARAM_FILTER = (ulong)1 << (int)4;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = (ulong)1 << (int)5;

            /// <summary>
            /// These values count only when their bit is set in BoundParameters.
            /// </summary>
            public string Description {
                get;
                set;
            }
            public string Dn {
                get;
                set;
            }
            public string NumOfComponents {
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
        /// For example, binding Description and Dn gives BoundParameters = 1 | 2 = 3. Each IsBound
        /// string names the public property, and the bit set here must be the one ProcessUcsRTask
        /// tests for that property.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs) {
            GetImcHuuFirmwareCatalogArgs param = new GetImcHuuFirmwareCatalogArgs();
            param.ParameterSetName = this.ParameterSetName;
            if (this.IsBound("Description")) {
                param.Description = this.description;
                param.BoundParameters |= GetImcHuuFirmwareCatalogArgs.ARGS_PARAM_DESCRIPTION;
            }
            if (this.IsBound("Dn")) {
                param.Dn = this.dn;
                param.BoundParameters |= GetImcHuuFirmwareCatalogArgs.ARGS_PARAM_DN;
            }
            if (this.IsBound("NumOfComponents")) {
                param.NumOfComponents = this.numOfComponents;
                param.BoundParameters |= GetImcHuuFirmwareCatalogArgs.ARGS_PARAM_NUM_OF_COMPONENTS;
            }
            if (this.IsBound("Hierarchy")) {
                param.Hierarchy = this.hierarchy;
                param.BoundParameters |= GetImcHuuFirmwareCatalogArgs.ARGS_PARAM_HIERARCHY;
            }
            if (this.IsBound("Filter")) {
                param.Filter = this.filter;
                param.BoundParameters |= GetImcHuuFirmwareCatalogArgs.ARGS_PARAM_FILTER;
            }
            if (this.IsBound("XtraProperty")) {
                param.XtraProperty = this.xtraProperty;
                param.BoundParameters |= GetImcHuuFirmwareCatalogArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return param;
        }

        /// <summary>
        /// Returns null, so this cmdlet derives no handles of its own.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle() {
            return null;
        }

        /// <summary>
        /// This passes the inherited control block cb along, so its DumpXml flag reaches
        /// ConfigResolveClass.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs) {
            GetImcHuuFirmwareCatalog.ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }

        #endregion
    }
}
