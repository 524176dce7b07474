// Code GetImcIodController.cs from template cmdlet_get.tt

namespace Calranex.Imc.Cmdlets
{
    using System.Management.Automation;
    using Calranex.Imc;

    /// <summary> 
    /// <para> 
    /// The Ucs Manager Powershell cmdlet for getting ImcIodController.
    /// </para>
    /// </summary>
    /// 
    /// <example>
    /// <code>Get-ImcIodController</code>
    /// <para> This command will gets one ImcIodController managed object according to its parameters </para>
    /// </example>
    /// 
    [Cmdlet(VerbsCommon.Get, "ImcIodController", DefaultParameterSetName = "All")]
    [OutputType(typeof(IodController),
                typeof(ManagedObject))]
    public class GetImcIodController : UcsRConnCmdlet
    {
        /// <summary>
        /// Carries one input's bound values into the static ProcessUcsRTask. Only five bits are
        /// used: Description at 0, Dn at 1, then Hierarchy, Filter and XtraProperty at 2 to 4.
        /// Binding Dn and Filter, for example, gives 2 + 8 = 10.
        /// </summary>
        protected class GetImcIodControllerArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const ulong ARGS_PARAM_DESCRIPTION = 1uL << 0;
            public const ulong ARGS_PARAM_DN = 1uL << 1;
            public const ulong ARGS_PARAM_HIERARCHY = 1uL << 2;
            public const ulong ARGS_PARAM_FILTER = 1uL << 3;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 1uL << 4;

            /// <summary>
            /// The Description of the ImcIodController.
            /// </summary>
            public string Description { get; set; }

			/// <summary>
            /// The Dn of the ImcIodController.
            /// </summary>
            public string Dn { get; set; }

            /// <summary>
            /// The Hierarchy parameter of GetUcsManagedObject.
            /// </summary>
            public SwitchParameter Hierarchy { get; set; }

            /// <summary>
            /// The filter of the ImcIodController.
            /// </summary>
            public string Filter { get; set; }

            /// <summary>
            /// The Xtra properties of the ImcIodController.
            /// </summary>
            public System.Collections.Hashtable XtraProperty { get; set; }
        }

        // constants
        private const string VERB = "Get";
        private const string NOUN = "ImcIodController";

        // data in member
		string description;
		string dn;

        /// <summary>
        /// Use the Hierarchy switch to deep search the child objects of matching ManagedObjects
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get { return hierarchy; }
            set { hierarchy = value; }
        }

        /// <summary>
        /// The filter of the ImcIodController.
        /// </summary>
        [Parameter]
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// The Xtra properties of the ImcIodController.
        /// </summary>
        [Parameter]
        public System.Collections.Hashtable XtraProperty
        {
            get { return xtraProperty; }
            set { xtraProperty = value; }
        }

        // extra data in member
        System.Management.Automation.SwitchParameter hierarchy;
        string filter;
        System.Collections.Hashtable xtraProperty;
        /// <summary>
        /// Returns CombineArgs; ProcessUcsRTask receives every args object in one array and issues
        /// one query for all of them.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }
        /// <summary>
        /// Uses the same filter scheme for the iodController class. Each args object's bound
        /// Description, Dn, extra properties and filter text are ANDed, the per-args groups are
        /// ORed, and single-child groups are unwrapped before the result is sent in one
        /// ConfigResolveClass call. Two inputs giving Dn "a" and Dn "b" become dn = "a" OR dn =
        /// "b".
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            OrFilter filters = new OrFilter();
            foreach (GetImcIodControllerArgs args in cmdletArgs)
            {
                // Starts an empty AND for this args object; if it gets no children, this args
                // object contributes no condition to the OR.
                AndFilter filter = new AndFilter();
                if (args.IsBound(GetImcIodControllerArgs.ARGS_PARAM_DESCRIPTION))
                {
                    filter.AddChild(new EqFilter { Class="iodController", Property = "description", Value = args.Description.ToString() });
                }
                if (args.IsBound(GetImcIodControllerArgs.ARGS_PARAM_DN))
                {
                    filter.AddChild(new EqFilter { Class="iodController", Property = "dn", Value = args.Dn.ToString() });
                }
                // Each non-empty hashtable key becomes an extra equality condition on the property
                // named through FirstCharLower. A null value is compared as the empty string.
                if ( args.IsBound(GetImcIodControllerArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    foreach (string k in args.XtraProperty.Keys)
                    {
                        if (!string.IsNullOrEmpty(k))
                        {
                            filter.AddChild(new EqFilter { Class = "iodController", 
                                Property = CmdletUtils.FirstCharLower(k), 
                                Value = (args.XtraProperty[k] == null? "" : args.XtraProperty[k].ToString()) });
                        }
                    }
                }
                // The filter text is converted and fixed against iodController, then joins the AND
                // as a single child.
                if (args.IsBound(GetImcIodControllerArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter f = CmdletUtils.ConvertToAbstractFilter(args.Filter, "iodController");
                    CmdletUtils.FixFilter(f, "iodController");
                    filter.AddChild(f);
                }
                // With two or more conditions, the AND is kept and passed through
                // HandleFilterMaxComponentLimit. With one condition, that condition goes straight
                // into the OR. With none, nothing is added for this args object.
                if(filter.GetChildCount() > 1)
                {
                    filters.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, filter));
                }
                else if (filter.GetChildCount() == 1)
                {
                    foreach( AbstractFilter child in filter.GetChild<AbstractFilter>())
                    {
                        filters.AddChild (child);
                    }
                }
            }
            

            // f1 remains null when no args object contributed a condition, and that null is passed
            // on as the filter.
            FilterFilter f1 = null;

            // Several alternatives stay wrapped in the limited OR inside the FilterFilter, while a
            // single one is placed in it directly.
            if (filters.GetChildCount() > 1)
            {
                f1 = new FilterFilter();
                f1.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, filters));
            }
            else if (filters.GetChildCount() == 1)
            {
                f1 = new FilterFilter();
                foreach (AbstractFilter child in filters.GetChild<AbstractFilter>())
                {
                    f1.AddChild(child);
                }
            }
            // Only the first args object's Hierarchy bit sets the "true" or "false" flag for the
            // combined query.
            GetImcIodControllerArgs getImcIodControllerArgs = cmdletArgs[0] as GetImcIodControllerArgs;
            var r = MethodFactory.ConfigResolveClass(hUcs, "iodController", f1, getImcIodControllerArgs.IsBound(GetImcIodControllerArgs.ARGS_PARAM_HIERARCHY)? "true" : "false", cb.DumpXml);
           
            // The response is handed, with the task, handle and cb, to HandleConfigResolveClass
            // typed as IodController, which produces the output.
            CmdletUtils.HandleConfigResolveClass<IodController>(task, hUcs, r, cb);
		}
        // Parameters member
        [Parameter]
		public string Description
        {
            // Description has no ValidateLength, so text of any length is accepted at binding
            // time.
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Dn is limited to 255 characters by ValidateLength.
        /// </summary>
        [Parameter]
        [ValidateLength(0, 255)]
        [DnAttribute]
		public string Dn
        {
            get { return dn; }
            set { dn = value; }
        }


        
        // creates a new UcsRCmdletArgs object
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            // The static ProcessUcsRTask cannot read this instance's fields, so only bound
            // parameters are copied into a new args object, each with its bit set. Anything left
            // unbound keeps its bit clear and is skipped later.
            GetImcIodControllerArgs cmdletArgs = new GetImcIodControllerArgs();
            cmdletArgs.ParameterSetName = ParameterSetName;
            if (IsBound("Description"))
            {
                cmdletArgs.Description = this.description;
                cmdletArgs.BoundParameters |= GetImcIodControllerArgs.ARGS_PARAM_DESCRIPTION;
            }
            if (IsBound("Dn"))
            {
                cmdletArgs.Dn = this.dn;
                cmdletArgs.BoundParameters |= GetImcIodControllerArgs.ARGS_PARAM_DN;
            }            
            if (IsBound("Hierarchy"))
            {
                cmdletArgs.Hierarchy = this.hierarchy;
                cmdletArgs.BoundParameters |= GetImcIodControllerArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                cmdletArgs.Filter = this.filter;
                cmdletArgs.BoundParameters |= GetImcIodControllerArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                cmdletArgs.XtraProperty = this.xtraProperty;
                cmdletArgs.BoundParameters |= GetImcIodControllerArgs.ARGS_PARAM_XTRA_PROPERTY;
            }

            return cmdletArgs;
        }

        // specify the target ImcHandle
        protected override ImcHandle[] DeductImcHandle()
        {
            return null;
        }

        // executed in a separate thread
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            // Hands the whole args array and the inherited cb to ProcessUcsRTask, which builds and
            // sends the query.
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
