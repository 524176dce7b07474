using Calranex.Imc;
using System.Management.Automation;
using System.Text.RegularExpressions;

namespace Calranex.Imc.Cmdlets
{
    /// <summary> 
    /// Gets one or more instances of the EquipmentPsuColdRedundancy MO.
    /// </summary>
    [Cmdlet("Get", "ImcEquipmentPsuColdRedundancy", DefaultParameterSetName="All")]
    [OutputType(typeof(EquipmentPsuColdRedundancy), typeof(ManagedObject))]
    public class GetImcEquipmentPsuColdRedundancy : UcsRConnCmdlet
    {
        #region cmdlet info
        private const string VERB = "Get";
        private const string NOUN = "ImcEquipmentPsuColdRedundancy";
        #endregion

        #region Parameters

        /// <summary>
        /// The RackUnit or connection object
        /// </summary>
        [MoPattern("computeRackUnit", "([^/]+)", "sys/rack-unit-$1")]
        [Parameter(ParameterSetName = GetImcEquipmentPsuColdRedundancy.GetImcEquipmentPsuColdRedundancyArgs.ARGS_PARAM_SET_RACK_UNIT, Mandatory = true, ValueFromPipeline = true)]
        public ComputeRackUnit RackUnit
        {
            get { return this.rackUnit; }
            set { this.rackUnit = value; }
        }
        
        /// <summary>
        /// Distinguished Name
        /// </summary>
        [Parameter]
        [ValidateLength(0, 255)]
        [DnAttribute]
        public string Dn
        {
            get { return this.dn; }
            set { this.dn = value; }
        }
        
        [Parameter]
        [BooleanAttribute(true, true, false, false)]
        [ValidateSet("No", "Yes", "false", "no", "true", "yes", IgnoreCase = false)]
        public string Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }
        
        [Parameter]
        [ValidateLength(0, 510)]
        public string OverallStatus
        {
            get { return this.overallStatus; }
            set { this.overallStatus = value; }
        }
        
        /// <summary>
        /// 
        /// Returns all child objects
        /// 
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get { return this.hierarchy; }
            set { this.hierarchy = value; }
        }
        
        /// <summary>
        /// One or more comma separated filter conditions. Allowed filter operators are ',' and '-'.
        /// ',' delimited list means AND.  '-' delimited list means OR.  '-' is stronger than ','.
        /// Operator #1 \"-\": eq,ne,gt,ge,lt,le,re,nnre,dw,ndw,cont,ncont,bit,nbit,anybit,nanybit,allbits,nallbits,eq_any,ne_any,gt_any,ge_any,lt_any,le_any
        /// Operator #2 \",\": eq,ne,gt,ge,lt,le,re,nnre,dw,ndw,cont,ncont,and,nand,anybit,nanybit,allbits,nallbits,eq_any,ne_any,gt_any,ge_any,lt_any,le_any
        /// The following examples illustrate the syntax:
        /// (uid&amp;le&amp;1000) --&gt; all the Managednodes with uid &lt; 1000 
        /// (role,eq,storage),(usr,eq,flexadmin),(usr,eq,admin) --&gt; all the managednodes with those roles
        /// (usr,eq,flexadmin)-(usr,eq,admin) --&gt; all the managednodes with flexraid or flexadmin
        /// (dn,re,1/1) all the managedNodes with id = x.1.y       
        /// </summary>
        [Parameter]
        public string Filter
        {
            get { return this.filter; }
            set { this.filter = value; }
        }
        
        /// <summary>
        /// Extended properties of network element
        /// Invisible properties will not be returned in query results even when set.
        /// Example: 
        /// -XtraProperty @{"Visibility"="invisible"}
        /// 
        /// -XtraProperty @{"Context"="blade:10-2"}
        /// </summary>
        [Parameter]
        public System.Collections.Hashtable XtraProperty
        {
            get { return this.xtraProperty; }
            set { this.xtraProperty = value; }
        }


        #endregion

        #region class variables

        private ComputeRackUnit rackUnit;
        private string dn;
        private string enabled;
        private string overallStatus;
        private SwitchParameter hierarchy;
        private string filter; 
        private System.Collections.Hashtable xtraProperty;

        #endregion

        /// <summary> 
        /// Allow subclasses to perform additional checks through this virtual method to see 
        /// whether the cmdlet process can continue with the new parameter set.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            // CombineArgs merges the args of all pipeline inputs into one call of ProcessUcsRTask,
            // which sends a single query for all of them.
            return UcsRConnCmdlet.UcsRTaskType.CombineArgs;  
        }


        /// <summary>
        /// Process the parameter and options against the UCS system.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Each input's conditions form one AND group, and the groups are ORed, so an object
            // matching any input is returned once.
            OrFilter managedOrFilter = new OrFilter();
            foreach (UcsRCmdletArgs cbArgs in cmdletArgs)
            {
                GetImcEquipmentPsuColdRedundancyArgs args = cbArgs as GetImcEquipmentPsuColdRedundancyArgs;
                string parentDn = null;
                
                // Process parent and filter
                if (args.IsBound(GetImcEquipmentPsuColdRedundancy.GetImcEquipmentPsuColdRedundancyArgs.ARGS_PARAM_RACK_UNIT))
                {    
                    // Parent
                    parentDn = args.RackUnit.Dn;
                }

                AndFilter managedAndFilter = new AndFilter();
                if (args.IsBound(GetImcEquipmentPsuColdRedundancy.GetImcEquipmentPsuColdRedundancyArgs.ARGS_PARAM_DN))
                {
                    managedAndFilter.AddChild(new EqFilter() { Class="equipmentPsuColdRedundancy", Property="dn", Value=((object)args.Dn).ToString() });
                }
                if (args.IsBound(GetImcEquipmentPsuColdRedundancy.GetImcEquipmentPsuColdRedundancyArgs.ARGS_PARAM_ENABLED))
                {
                    // Enabled passed a case-sensitive ValidateSet, and the text is sent exactly as
                    // typed, so "Yes" and "true" are sent as different values.
                    managedAndFilter.AddChild(new EqFilter() { Class="equipmentPsuColdRedundancy", Property="enabled", Value=((object)args.Enabled).ToString() });
                }
                if (args.IsBound(GetImcEquipmentPsuColdRedundancy.GetImcEquipmentPsuColdRedundancyArgs.ARGS_PARAM_OVERALL_STATUS))
                {
                    managedAndFilter.AddChild(new EqFilter() { Class="equipmentPsuColdRedundancy", Property="overallStatus", Value=((object)args.OverallStatus).ToString() });
                }
                if (args.IsBound(GetImcEquipmentPsuColdRedundancy.GetImcEquipmentPsuColdRedundancyArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // Keys are sent with their first letter lowered and null values become an
                    // empty string, so @{"Context"="x"} becomes context eq "x". Null or empty keys
                    // are skipped.
                    foreach (string property in args.XtraProperty.Keys)
                    {
                        if (!string.IsNullOrEmpty(property))
                        {
                            managedAndFilter.AddChild(new EqFilter() { 
                                Class="equipmentPsuColdRedundancy", 
                                Property=CmdletUtils.FirstCharLower(property), 
                                Value= args.XtraProperty[property] == null ? "" : args.XtraProperty[property].ToString() 
                            });
                        }
                    }
                }
                
                // parent check
                if (!string.IsNullOrEmpty(parentDn))
                {
                    // The pattern is anchored and ends in a slash, so sys/rack-unit-1 matches
                    // sys/rack-unit-1/... but not sys/rack-unit-10/...; Regex.Escape makes the dn
                    // match literally.
                    managedAndFilter.AddChild(new WcardFilter() { Class="equipmentPsuColdRedundancy", Property="dn", Value="^" + Regex.Escape(parentDn) + "/"});
                }
                
                // additional filter
                if (args.IsBound(GetImcEquipmentPsuColdRedundancy.GetImcEquipmentPsuColdRedundancyArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter filterFilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "equipmentPsuColdRedundancy");                
                    CmdletUtils.FixFilter(filterFilter, "equipmentPsuColdRedundancy");                
                    managedAndFilter.AddChild(filterFilter);
                }

                // handle filter levels
                if (managedAndFilter.GetChildCount() > 1)
                {
                    // Only groups with two or more conditions go through
                    // HandleFilterMaxComponentLimit; a single condition is moved up without a
                    // wrapper.
                    managedOrFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, managedAndFilter));
                }
                else if (managedAndFilter.GetChildCount() == 1)
                {
                    // one filter, no need to add additional AndFilter wrapper
                    foreach (AbstractFilter f in managedAndFilter.GetChild<AbstractFilter>())
                    {
                        managedOrFilter.AddChild(f);
                    }
                }
            }

            // construct final filter
            FilterFilter filter = null;
            // When no input bound any condition, filter stays null and every
            // equipmentPsuColdRedundancy object is returned.
            if (managedOrFilter.GetChildCount() > 1)
            {
                filter = new FilterFilter();
                filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, managedOrFilter));
            }
            else if (managedOrFilter.GetChildCount() == 1)
            {
                // one filter, no need to add additional OrFilter wrapper
                filter = new FilterFilter();
                foreach (AbstractFilter f in managedOrFilter.GetChild<AbstractFilter>())
                {
                    filter.AddChild(f);
                }
            }
            
            // Hierarchy is taken from the first args only, so with combined pipeline input the
            // value on the first input applies to the whole query.
            GetImcEquipmentPsuColdRedundancyArgs retrieveArg = cmdletArgs[0] as GetImcEquipmentPsuColdRedundancyArgs;
            ConfigResolveClass crc = 
                MethodFactory.ConfigResolveClass(hUcs, "equipmentPsuColdRedundancy", filter, retrieveArg.IsBound(GetImcEquipmentPsuColdRedundancy.GetImcEquipmentPsuColdRedundancyArgs.ARGS_PARAM_HIERARCHY)?"true":"false", cb.DumpXml);
            CmdletUtils.HandleConfigResolveClass<EquipmentPsuColdRedundancy>(task, hUcs, crc, cb);
        }

        protected class GetImcEquipmentPsuColdRedundancyArgs : UcsRConnCmdlet.UcsRCmdletArgs
        {
            /// <summary>
            /// cmdlet param sets
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_RACK_UNIT = "RackUnit";
            
            /// <summary>
            /// cmdlet parameters
            /// </summary>
            public const ulong ARGS_PARAM_RACK_UNIT = 1UL << 0;        // 0x1
            /// <summary>
            /// The bit numbers are local to this class and differ from other cmdlets. Here Dn is
            /// 0x2, so flags must never be compared across args types.
            /// </summary>
            public const ulong ARGS_PARAM_DN = 1UL << 1;               // 0x2
            public const ulong ARGS_PARAM_ENABLED = 1UL << 2;          // 0x4
            public const ulong ARGS_PARAM_OVERALL_STATUS = 1UL << 3;   // 0x8
            public const ulong ARGS_PARAM_HIERARCHY = 1UL << 4;        // 0x10
            public const ulong ARGS_PARAM_FILTER = 1UL << 5;           // 0x20
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 1UL << 6;    // 0x40
            
            /// <summary>Gets the the RackUnit or connection object</summary>
            public ComputeRackUnit RackUnit { get; set; }
            
            /// <summary>Gets the Distinguished name</summary>
            public string Dn { get; set; }
            
            public string Enabled { get; set; }
            
            public string OverallStatus { get; set; }
            
            /// <summary>Gets the 
            /// 
            /// Returns all child objects
            /// 
            /// </summary>
            public SwitchParameter Hierarchy { get; set; }
            
            /// <summary>Gets the One or more comma separated filter conditions. Allowed filter operators are ',' and '-'.
            /// ',' delimited list means AND.  '-' delimited list means OR.  '-' is stronger than ','.
            /// Operator #1 \"-\": eq,ne,gt,ge,lt,le,re,nnre,dw,ndw,cont,ncont,bit,nbit,anybit,nanybit,allbits,nallbits,eq_any,ne_any,gt_any,ge_any,lt_any,le_any
            /// Operator #2 \",\": eq,ne,gt,ge,lt,le,re,nnre,dw,ndw,cont,ncont,and,nand,anybit,nanybit,allbits,nallbits,eq_any,ne_any,gt_any,ge_any,lt_any,le_any
            /// The following examples illustrate the syntax:
            /// (uid&amp;le&amp;1000) --&gt; all the Managednodes with uid &lt; 1000 
            /// (role,eq,storage),(usr,eq,flexadmin),(usr,eq,admin) --&gt; all the managednodes with those roles
            /// (usr,eq,flexadmin)-(usr,eq,admin) --&gt; all the managednodes with flexraid or flexadmin
            /// (dn,re,1/1) all the managedNodes with id = x.1.y       
            /// </summary>
            public string Filter { get; set; }
            
            /// <summary>Gets the Extended properties of network element
            /// Invisible properties will not be returned in query results even when set.
            /// Example: 
            /// -XtraProperty @{"Visibility"="invisible"}
            /// 
            /// -XtraProperty @{"Context"="blade:10-2"}
            /// </summary>
            public System.Collections.Hashtable XtraProperty { get; set; }
        }
        
        /// <summary>
        /// Method used to retrieve an array of ImcHandles
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            // This uses the connection handle of the piped rack unit; returning null makes the
            // base class pick its default handles.
            if (rackUnit != null && ((ManagedObject)rackUnit).GetHandle() != null)
            {
                return new ImcHandle[] { ((ManagedObject)rackUnit).GetHandle() };
            }
            return null;
        }
        
        /// <summary> 
        /// Process the parameter and options against the UCS system.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
        
        /// <summary>
        /// Method used to get cmdlet arguements and populates all the defaults values.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcEquipmentPsuColdRedundancyArgs retrieveArgs = new GetImcEquipmentPsuColdRedundancyArgs();
            retrieveArgs.ParameterSetName = this.ParameterSetName;
            // Only bound parameters are copied and flagged, so unset fields never become
            // conditions. For example, binding Dn and Enabled gives BoundParameters = 0x2 | 0x4 =
            // 0x6.
            if (base.IsBound("RackUnit"))
            {
                retrieveArgs.RackUnit = this.rackUnit;
                retrieveArgs.BoundParameters |= GetImcEquipmentPsuColdRedundancyArgs.ARGS_PARAM_RACK_UNIT;
            }
            if (base.IsBound("Dn"))
            {
                retrieveArgs.Dn = this.dn;
                retrieveArgs.BoundParameters |= GetImcEquipmentPsuColdRedundancyArgs.ARGS_PARAM_DN;
            }
            if (base.IsBound("Enabled"))
            {
                retrieveArgs.Enabled = this.enabled;
                retrieveArgs.BoundParameters |= GetImcEquipmentPsuColdRedundancyArgs.ARGS_PARAM_ENABLED;
            }
            if (base.IsBound("OverallStatus"))
            {
                retrieveArgs.OverallStatus = this.overallStatus;
                retrieveArgs.BoundParameters |= GetImcEquipmentPsuColdRedundancyArgs.ARGS_PARAM_OVERALL_STATUS;
            }
            if (base.IsBound("Hierarchy"))
            {
                retrieveArgs.Hierarchy = this.hierarchy;
                retrieveArgs.BoundParameters |= GetImcEquipmentPsuColdRedundancyArgs.ARGS_PARAM_HIERARCHY;
            }
            if (base.IsBound("Filter"))
            {
                retrieveArgs.Filter = this.filter;
                retrieveArgs.BoundParameters |= GetImcEquipmentPsuColdRedundancyArgs.ARGS_PARAM_FILTER;
            }
            if (base.IsBound("XtraProperty"))
            {
                retrieveArgs.XtraProperty = this.xtraProperty;
                retrieveArgs.BoundParameters |= GetImcEquipmentPsuColdRedundancyArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return retrieveArgs;
        }
    }
}
