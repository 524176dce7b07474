/*
 * Queries an IMC connection for biosPlatformDefaults objects as a PowerShell Get command. Bound
 * parameters are collected by GetCmdletArgs into a bit-flagged argument object. ProcessUcsRTask
 * ANDs the conditions of each argument object, ORs the results, and sends one ConfigResolveClass
 * request handled as BiosPlatformDefaults. Unlike the boot-order lookups, the parent here is a
 * BiosUnit, whose Dn and handle scope the query.
 */
using System.Management.Automation;
using System.Collections;
using Calranex.Imc;
using Calranex.Imc.Cmdlets;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// The BiosUnit set applies when a parent unit is supplied; otherwise the All set is used.
    /// </summary>
    [Cmdlet("Get","ImcBiosPlatformDefaults", DefaultParameterSetName = "All")]
    [OutputType(typeof(BiosPlatformDefaults), typeof(ManagedObject))]
    public class GetImcBiosPlatformDefaults : UcsRConnCmdlet
    {
        #region Constant Definitions
        private const string VERB = "Get";
        private const string NOUN = "ImcBiosPlatformDefaults";
        #endregion
        #region Parameter Data Members
        /// <summary>
        /// Backing fields for the parameters; GetCmdletArgs copies only the bound ones.
        /// </summary>
        private BiosUnit biosUnit;
        private string dn;
        private SwitchParameter hierarchy;
        private string filter;
        private System.Collections.Hashtable xtraProperty;
        #endregion
        #region Argument Definitions
        /// <summary>
        /// Bits run from 0x1 to 0x10, one per parameter, and GetCmdletArgs and ProcessUcsRTask must
        /// use the same constant for each.
        /// </summary>
        protected class GetImcBiosPlatformDefaultsArgs : UcsRCmdletArgs
        {
           public const string ARGS_PARAM_SET_ALL = "All";
           public const string ARGS_PARAM_SET_BIOS_UNIT = "BiosUnit";
           public const ulong ARGS_PARAM_BIOS_UNIT = 0x1UL;
           public const ulong ARGS_PARAM_DN = 0x2UL;
           public const ulong ARGS_PARAM_HIERARCHY = 0x4UL;
           public const ulong ARGS_PARAM_FILTER = 0x8UL;
           public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x10UL;
           public BiosUnit BiosUnit { get; set; }
           public string Dn { get; set; }
           public SwitchParameter Hierarchy { get; set; }
           public string Filter { get; set; }
           public System.Collections.Hashtable XtraProperty { get; set; }
        }
        #endregion
        #region Functional Overrides
        /// <summary>
        /// Always requests CombineArgs, so multiple argument objects are merged into a single
        /// query.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }
        /// <summary>
        /// Builds one filter tree for all argument objects. For example, two piped BiosUnit objects
        /// give an OR of two descendant filters, one per unit Dn, sent in one request.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            OrFilter filterList = new OrFilter();
            foreach (UcsRCmdletArgs cmdletArg in cmdletArgs)
            {
               GetImcBiosPlatformDefaultsArgs args = cmdletArg as GetImcBiosPlatformDefaultsArgs;
               string parentMo = null;
               // Without a bound BiosUnit, parentMo stays null and no descendant filter is added.
               if (args.IsBound(GetImcBiosPlatformDefaultsArgs.ARGS_PARAM_BIOS_UNIT))
               {
                  parentMo = ((ManagedObject)args.BiosUnit).Dn;
               }
               AndFilter condFilter = new AndFilter();
              
               // Exact match on dn, using the string as given.
               if (args.IsBound(GetImcBiosPlatformDefaultsArgs.ARGS_PARAM_DN))
               {
                  condFilter.AddChild(new EqFilter
                  {
                     Class = "biosPlatformDefaults",
                     Property = "dn",
                     Value = args.Dn.ToString()
                  });
               }
               // Nonempty keys become extra equality conditions named through FirstCharLower, with
               // a null value treated as the empty string.
               if(args.IsBound(GetImcBiosPlatformDefaultsArgs.ARGS_PARAM_XTRA_PROPERTY))
               {
                  foreach(string name in args.XtraProperty.Keys)
                  {
                     if(!string.IsNullOrEmpty(name))
                     {
                        condFilter.AddChild(new EqFilter 
                        { 
                           Class = "biosPlatformDefaults", 
                           Property = CmdletUtils.FirstCharLower(name), 
                           Value = (args.XtraProperty[name] == null) ? "" : args.XtraProperty[name].ToString()
                        });
                     }
                  }
               }
               // Restricts results to objects under the unit. For example, sys/rack-unit-1/bios
               // becomes ^sys/rack-unit-1/bios/ after Regex.Escape, so dots or other regex
               // characters in a Dn match literally.
               if (!string.IsNullOrEmpty(parentMo))
               {
                  condFilter.AddChild(new WcardFilter { Class = "biosPlatformDefaults", Property = "dn", Value = "^" + System.Text.RegularExpressions.Regex.Escape(parentMo) + "/" });
               }
               if (args.IsBound(GetImcBiosPlatformDefaultsArgs.ARGS_PARAM_FILTER))
               {
                  AbstractFilter filter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "biosPlatformDefaults");
                  CmdletUtils.FixFilter(filter, "biosPlatformDefaults");
                  condFilter.AddChild(filter);
               }
               // Several conditions form an AND passed through HandleFilterMaxComponentLimit, a
               // single one is added as is, and an empty set adds nothing.
               if (condFilter.GetChildCount() > 1)
               {
                  filterList.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, condFilter));
               }
               else if (condFilter.GetChildCount() == 1)
               {
                  foreach (AbstractFilter filter in condFilter.GetChild<AbstractFilter>())
                  {
                     filterList.AddChild(filter);
                  }
               }
            }
            // Null here means the request carries no filter.
            FilterFilter filters = null;
            if (filterList.GetChildCount() > 1)
            {
               filters = new FilterFilter();
               filters.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs,filterList));
            }
            else if (filterList.GetChildCount() == 1)
            {
               filters = new FilterFilter();
               foreach (AbstractFilter filter in filterList.GetChild<AbstractFilter>())
               {
                  filters.AddChild(filter);
               }
            }
            // Hierarchy is read only from the first argument object, and its bound bit, not its
            // value, yields true.
            GetImcBiosPlatformDefaultsArgs singleArg = cmdletArgs[0] as GetImcBiosPlatformDefaultsArgs;
            ConfigResolveClass configResolveClassCmd = MethodFactory.ConfigResolveClass(hUcs, "biosPlatformDefaults", filters, singleArg.IsBound(GetImcBiosPlatformDefaultsArgs.ARGS_PARAM_HIERARCHY)? "true" : "false", cb.DumpXml);
            CmdletUtils.HandleConfigResolveClass<BiosPlatformDefaults>(task, hUcs, configResolveClassCmd, cb);
        }
       #endregion
        #region Cmdlet Parameters
        /// <summary>
        /// The attribute pairs biosUnit with the capture ([^/]+) and the template
        /// sys/rack-unit-$1/bios. The parameter is mandatory only in the BiosUnit set and accepted
        /// from the pipeline.
        /// </summary>
        [MoPattern("biosUnit", "([^/]+)", "sys/rack-unit-$1/bios")]
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = GetImcBiosPlatformDefaultsArgs.ARGS_PARAM_SET_BIOS_UNIT)]
        public BiosUnit BiosUnit
        {
          get
          {
            return biosUnit;
          }

          set
          {
            biosUnit = value;
          }
        }
        /// <summary>
        /// An empty string is allowed, up to 255 characters.
        /// </summary>
        [Dn]
        [ValidateLength(0, 255)]
        [Parameter]
        public string Dn
        {
          get
          {
            return dn;
          }

          set
          {
            dn = value;
          }
        }
        [Parameter]
        public SwitchParameter Hierarchy
        {
          get
          {
            return hierarchy;
          }

          set
          {
            hierarchy = value;
          }
        }
        [Parameter]
        public string Filter
        {
          get
          {
            return filter;
          }

          set
          {
            filter = value;
          }
        }

        [Parameter]
        public System.Collections.Hashtable XtraProperty
        {
          get
          {
            return xtraProperty;
          }

          set
          {
              xtraProperty = value;
          }
        }
        #endregion
        #region ConnCmdLetDataMgr
        /// <summary>
        /// Builds the argument object; a parameter the user did not supply sets no bit, so it adds
        /// no filter.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
           GetImcBiosPlatformDefaultsArgs args = new GetImcBiosPlatformDefaultsArgs();
           args.ParameterSetName = ParameterSetName;
           if (IsBound("BiosUnit"))
           {
              args.BiosUnit = biosUnit;
              args.BoundParameters |= GetImcBiosPlatformDefaultsArgs.ARGS_PARAM_BIOS_UNIT;
           }
           if (IsBound("Dn"))
           {
              args.Dn = dn;
              args.BoundParameters |= GetImcBiosPlatformDefaultsArgs.ARGS_PARAM_DN;
           }
           if (IsBound("Hierarchy"))
           {
              args.Hierarchy = hierarchy;
              args.BoundParameters |= GetImcBiosPlatformDefaultsArgs.ARGS_PARAM_HIERARCHY;
           }
           if (IsBound("Filter"))
           {
              args.Filter = filter;
              args.BoundParameters |= GetImcBiosPlatformDefaultsArgs.ARGS_PARAM_FILTER;
           }
           if(IsBound("XtraProperty")) 
           { 
               args.XtraProperty = xtraProperty;
               args.BoundParameters |= GetImcBiosPlatformDefaultsArgs.ARGS_PARAM_XTRA_PROPERTY; 
           }
           
           return args;
        }
        #endregion
        #region Abstract Method Overrides
        /// <summary>
        /// Takes the connection from the piped BiosUnit when it has a handle; otherwise returns
        /// null.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
           if(biosUnit != null && biosUnit.GetHandle() != null) 
           {
             return new ImcHandle[] { biosUnit.GetHandle() };
           }
           return null;
        }
        /// <summary>
        /// Forwards to the static worker together with the cb control block used for DumpXml.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
        #endregion
    }
}
