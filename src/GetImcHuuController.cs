/*
 * A PowerShell cmdlet that looks up huuController managed objects on a connected server.
 * GetCmdletArgs copies each bound parameter into an args object and sets a bit for it.
 * ProcessUcsRCheck asks for all args to be combined, so ProcessUcsR hands the whole batch to
 * ProcessUcsRTask. That method builds one AND filter per args object, ORs them together, and sends
 * a single class-resolve query. The results go to a shared helper.
 */
using System;
using System.Management.Automation;

namespace Calranex.Imc.Cmdlets
{
    [Cmdlet(VerbsCommon.Get, "ImcHuuController", DefaultParameterSetName = "All")]
    [OutputType(typeof(HuuController), typeof(ManagedObject))]
    public class GetImcHuuController : UcsRConnCmdlet
    {
        private const string VERB = "Get";
        private const string NOUN = "ImcHuuController";

        #region Cmdlet Parameters

        private string description;
        [Parameter]
        public string Description { get { return description; } set { description = value; } }

        private string dn;
        [Parameter]
        [DnAttribute]
        [ValidateLength(0, 255)]
        public string Dn { get { return dn; } set { dn = value; } }

        /// <summary>
        /// Only whether this switch is bound matters later. An explicit false still makes the query
        /// request the hierarchy.
        /// </summary>
        private SwitchParameter hierarchy;
        [Parameter]
        public SwitchParameter Hierarchy { get { return hierarchy; } set { hierarchy = value; } }

        private string filter;
        [Parameter]
        public string Filter { get { return filter; } set { filter = value; } }

        private System.Collections.Hashtable xtraProperty;
        [Parameter]
        public System.Collections.Hashtable XtraProperty { get { return xtraProperty; } set { xtraProperty = value; } }

        #endregion Cmdlet Parameters

        #region class GetImcHuuControllerArgs

        /// <summary>
        /// Holds one invocation's parameter values together with the BoundParameters bitmask.
        /// Combined processing reads the mask to tell supplied values from defaults.
        /// </summary>
        protected class GetImcHuuControllerArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            /// <summary>
            /// Each flag is a separate bit, so they can be ORed together. For example, binding
            /// Description and Filter gives 1 | 8 = 9.
            /// </summary>
            public const ulong ARGS_PARAM_DESCRIPTION = (ulong)1L << 0;
            public const ulong ARGS_PARAM_DN = (ulong)1L << 1;
            public const ulong ARGS_PARAM_HIERARCHY = (ulong)1L << 2;
            public const ulong ARGS_PARAM_FILTER = (ulong)1L << 3;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = (ulong)1L << 4;

            public string Description { get; set; }

            public string Dn { get; set; }

            public SwitchParameter Hierarchy { get; set; }

            public string Filter { get; set; }

            public System.Collections.Hashtable XtraProperty { get; set; }
        }

        #endregion class GetImcHuuControllerArgs

        #region Cmdlet Overrides

        protected override ImcHandle[] DeductImcHandle()
        {
            return null;
        }

        protected override UcsRConnCmdlet.UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcHuuControllerArgs args = new GetImcHuuControllerArgs();
            // Passing an empty value still counts as bound, so an empty Description or Dn turns
            // into an equality filter on the empty string.
            args.ParameterSetName = this.ParameterSetName;
            if (IsBound("Description"))
            {
                args.Description = description;
                args.BoundParameters |= GetImcHuuControllerArgs.ARGS_PARAM_DESCRIPTION;
            }
            if (IsBound("Dn"))
            {
                args.Dn = dn;
                args.BoundParameters |= GetImcHuuControllerArgs.ARGS_PARAM_DN;
            }
            if (IsBound("Hierarchy"))
            {
                args.Hierarchy = hierarchy;
                args.BoundParameters |= GetImcHuuControllerArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                args.Filter = filter;
                args.BoundParameters |= GetImcHuuControllerArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                args.XtraProperty = xtraProperty;
                args.BoundParameters |= GetImcHuuControllerArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return args;
        }

        protected override UcsRConnCmdlet.UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRConnCmdlet.UcsRCmdletArgs cmdletArgs)
        {
            // All the cmdletArgs can be processed together in a single query.
            return UcsRConnCmdlet.UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Resolves the huuController objects matching the combined cmdlet arguments.
        /// </summary>
        /// <param name="task">used to update progress, check user interruption, etc.'</param>
        /// <param name="hUcs">Handle to the server to which connection has been established.</param>
        /// <param name="cmdletArgs">Arguments supplied to this cmdlet.</param>
        /// <param name="cb">Control block for the request.</param>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRConnCmdlet.UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Every args object adds at most one term here: its AND filter, or its single child.
            // The matched objects are then the union of what each invocation asked for.
            OrFilter orFilter = new OrFilter();

            // evaluate Or-Filter
            foreach (UcsRCmdletArgs args in cmdletArgs)
            {
                // This cast assumes every args object in the batch came from this cmdlet's
                // GetCmdletArgs. Any other type would give null here.
                GetImcHuuControllerArgs _args = args as GetImcHuuControllerArgs;
                AndFilter andFilter = new AndFilter();

                // evaluate And-Filter
                if (_args.IsBound(GetImcHuuControllerArgs.ARGS_PARAM_DESCRIPTION))
                {
                    andFilter.AddChild(new EqFilter() { Class = "huuController", Property = "description", Value = _args.Description.ToString() });
                }
                if (_args.IsBound(GetImcHuuControllerArgs.ARGS_PARAM_DN))
                {
                    andFilter.AddChild(new EqFilter() { Class = "huuController", Property = "dn", Value = _args.Dn.ToString() });
                }
                if (_args.IsBound(GetImcHuuControllerArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    foreach (String key in _args.XtraProperty.Keys)
                    {
                        // Null and empty keys are skipped. Each other key goes through
                        // CmdletUtils.FirstCharLower to become the property name.
                        if (!String.IsNullOrEmpty(key))
                        {
                            andFilter.AddChild(new EqFilter()
                            {
                                Class = "huuController",
                                Property = CmdletUtils.FirstCharLower(key),
                                Value = (_args.XtraProperty[key] == null) ? "" : _args.XtraProperty[key].ToString()
                            });
                        }
                    }
                }
                if (_args.IsBound(GetImcHuuControllerArgs.ARGS_PARAM_FILTER))
                {
                    // The user's filter string is parsed against the huuController class, adjusted
                    // by FixFilter, and added as one more AND term.
                    AbstractFilter _Filter = CmdletUtils.ConvertToAbstractFilter(_args.Filter, "huuController");
                    CmdletUtils.FixFilter(_Filter, "huuController");
                    andFilter.AddChild(_Filter);
                }

                // Two or more terms go through the component-limit helper as a real AND. Exactly
                // one term is added bare, avoiding a one-child AND. An args object with no
                // filtering parameters adds nothing.
                if (andFilter.GetChildCount() > 1)
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
                else if (andFilter.GetChildCount() == 1)
                {
                    foreach (AbstractFilter child in andFilter.GetChild<AbstractFilter>())
                        orFilter.AddChild(child);
                }
            }

            // The filter stays null when no args object contributed a term, and it is passed to
            // the query as null. The OR gets the same one-versus-many handling as the AND above.
            FilterFilter filter = null;
            if (orFilter.GetChildCount() > 1)
            {
                filter = new FilterFilter();
                filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
            }
            else if (orFilter.GetChildCount() == 1)
            {
                filter = new FilterFilter();
                foreach (AbstractFilter child in orFilter.GetChild<AbstractFilter>())
                    filter.AddChild(child);
            }

            // pull in any parameters that make sense for this cmdlet (use the 
            // first element since every element in the list should contain 
            // identical params
            GetImcHuuControllerArgs firstArgs = cmdletArgs[0] as GetImcHuuControllerArgs;

            {
                // Hierarchy is sent as the string "true" or "false". The control block's DumpXml
                // setting is passed through with the request.
                ConfigResolveClass tmo = MethodFactory.ConfigResolveClass(hUcs, "huuController", filter, firstArgs.IsBound(GetImcHuuControllerArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
                CmdletUtils.HandleConfigResolveClass<HuuController>(task, hUcs, tmo, cb);
            }
        }

        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            // The static worker needs the instance's control block, so it is passed in explicitly.
            GetImcHuuController.ProcessUcsRTask(task, hUcs, cmdletArgs, this.cb);
        }

        #endregion
    }
}
