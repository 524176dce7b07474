/*
 * Queries an IMC connection for biosBootMode objects as a PowerShell Get command. GetCmdletArgs
 * records the bound parameters in an argument object and bit mask. ProcessUcsRTask builds
 * per-argument AND filters, ORs them, and issues one ConfigResolveClass request whose results are
 * handled as BiosBootMode. A piped BiosBOT object restricts results to its children and provides
 * the connection handle.
 */
using System.Management.Automation;
using System.Collections;
using Calranex.Imc;
using Calranex.Imc.Cmdlets;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// The BiosBOT set is used when a parent object is given; otherwise the default All set
    /// applies.
    /// </summary>
    [Cmdlet("Get","ImcBiosBootMode", DefaultParameterSetName = "All")]
    [OutputType(typeof(BiosBootMode), typeof(ManagedObject))]
    public class GetImcBiosBootMode : UcsRConnCmdlet
    {
        #region Constant Definitions
        private const string VERB = "Get";
        private const string NOUN = "ImcBiosBootMode";
        #endregion
        #region Parameter Data Members
        /// <summary>
        /// Backing fields filled by PowerShell; only bound ones are copied into the argument
        /// object.
        /// </summary>
        private BiosBOT biosBOT;
        private string actualBootMode;
        private string dn;
        private SwitchParameter hierarchy;
        private string filter;
        private System.Collections.Hashtable xtraProperty;
        #endregion
        #region Argument Definitions
        /// <summary>
        /// Each ARGS_PARAM_* constant is a separate bit, from 0x1 to 0x20, so the next new
        /// parameter would take 0x40; the same constant must be used when setting and testing it.
        /// </summary>
        protected class GetImcBiosBootModeArgs : UcsRCmdletArgs
        {
           public const string ARGS_PARAM_SET_ALL = "All";
           public const string ARGS_PARAM_SET_BIOS_BOT = "BiosBOT";
           public const ulong ARGS_PARAM_BIOS_BOT = 0x1UL;
           public const ulong ARGS_PARAM_ACTUAL_BOOT_MODE = 0x2UL;
           public const ulong ARGS_PARAM_DN = 0x4UL;
           public const ulong ARGS_PARAM_HIERARCHY = 0x8UL;
           public const ulong ARGS_PARAM_FILTER = 0x10UL;
           public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x20UL;
           public BiosBOT BiosBOT { get; set; }
           public string ActualBootMode { get; set; }
           public string Dn { get; set; }
           public SwitchParameter Hierarchy { get; set; }
           public string Filter { get; set; }
           public System.Collections.Hashtable XtraProperty { get; set; }
        }
        #endregion
        #region Functional Overrides
        /// <summary>
        /// Requests CombineArgs for every call, letting one query cover several argument objects.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }
        /// <summary>
        /// Combines all argument objects into one query. For example, ActualBootMode Uefi in one
        /// argument object and ActualBootMode Legacy in another give an OR of two equality
        /// conditions, so both modes are returned.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            OrFilter filterList = new OrFilter();
            foreach (UcsRCmdletArgs cmdletArg in cmdletArgs)
            {
               GetImcBiosBootModeArgs args = cmdletArg as GetImcBiosBootModeArgs;
               // Remains null without a parent, in which case no descendant filter is added.
               string parentMo = null;
               if (args.IsBound(GetImcBiosBootModeArgs.ARGS_PARAM_BIOS_BOT))
               {
                  parentMo = ((ManagedObject)args.BiosBOT).Dn;
               }
               AndFilter condFilter = new AndFilter();
              
               // Exact match on actualBootMode; the value was already restricted to Legacy, Uefi
               // or Unknown.
               if (args.IsBound(GetImcBiosBootModeArgs.ARGS_PARAM_ACTUAL_BOOT_MODE))
               {
                  condFilter.AddChild(new EqFilter
                  {
                     Class = "biosBootMode",
                     Property = "actualBootMode",
                     Value = args.ActualBootMode.ToString()
                  });
               }
               if (args.IsBound(GetImcBiosBootModeArgs.ARGS_PARAM_DN))
               {
                  condFilter.AddChild(new EqFilter
                  {
                     Class = "biosBootMode",
                     Property = "dn",
                     Value = args.Dn.ToString()
                  });
               }
               // Null or empty keys are skipped, and key names pass through FirstCharLower; a null
               // value matches the empty string.
               if(args.IsBound(GetImcBiosBootModeArgs.ARGS_PARAM_XTRA_PROPERTY))
               {
                  foreach(string name in args.XtraProperty.Keys)
                  {
                     if(!string.IsNullOrEmpty(name))
                     {
                        condFilter.AddChild(new EqFilter 
                        { 
                           Class = "biosBootMode", 
                           Property = CmdletUtils.FirstCharLower(name), 
                           Value = (args.XtraProperty[name] == null) ? "" : args.XtraProperty[name].ToString()
                        });
                     }
                  }
               }
               // The escaped parent Dn anchored with ^ and ending in a slash matches only objects
               // below it. For example, sys/rack-unit-1/bios/bdgep becomes
               // ^sys/rack-unit-1/bios/bdgep/.
               if (!string.IsNullOrEmpty(parentMo))
               {
                  condFilter.AddChild(new WcardFilter { Class = "biosBootMode", Property = "dn", Value = "^" + System.Text.RegularExpressions.Regex.Escape(parentMo) + "/" });
               }
               // The parsed and fixed user filter is ANDed with the other conditions.
               if (args.IsBound(GetImcBiosBootModeArgs.ARGS_PARAM_FILTER))
               {
                  AbstractFilter filter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "biosBootMode");
                  CmdletUtils.FixFilter(filter, "biosBootMode");
                  condFilter.AddChild(filter);
               }
               // More than one condition is sent as an AND through HandleFilterMaxComponentLimit,
               // one is added alone, and none contributes nothing.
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
            // Remains null if no argument object yielded a condition.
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
            // Only the first argument object decides Hierarchy, and any binding of the switch
            // sends true.
            GetImcBiosBootModeArgs singleArg = cmdletArgs[0] as GetImcBiosBootModeArgs;
            ConfigResolveClass configResolveClassCmd = MethodFactory.ConfigResolveClass(hUcs, "biosBootMode", filters, singleArg.IsBound(GetImcBiosBootModeArgs.ARGS_PARAM_HIERARCHY)? "true" : "false", cb.DumpXml);
            CmdletUtils.HandleConfigResolveClass<BiosBootMode>(task, hUcs, configResolveClassCmd, cb);
        }
       #endregion
        #region Cmdlet Parameters
        /// <summary>
        /// Mandatory in the BiosBOT set and accepted from the pipeline; its Dn becomes the parent
        /// restriction.
        /// </summary>
        [MoPattern("biosBOT", "([^/]+)", "sys/rack-unit-$1/bios/bdgep")]
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = GetImcBiosBootModeArgs.ARGS_PARAM_SET_BIOS_BOT)]
        public BiosBOT BiosBOT
        {
          get
          {
            return biosBOT;
          }

          set
          {
            biosBOT = value;
          }
        }
        /// <summary>
        /// Case-sensitive set, so Uefi is valid but UEFI is rejected.
        /// </summary>
        [ValidateSet(
           "Legacy",
           "Uefi",
           "Unknown",
           IgnoreCase = false
        )]
        [Parameter]
        public string ActualBootMode
        {
          get
          {
            return actualBootMode;
          }

          set
          {
            actualBootMode = value;
          }
        }
        /// <summary>
        /// Allows an empty string up to 255 characters and is compared exactly with the dn
        /// attribute.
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
        /// Copies each bound parameter and sets its bit; unbound parameters leave both the value
        /// and the bit unset.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
           GetImcBiosBootModeArgs args = new GetImcBiosBootModeArgs();
           args.ParameterSetName = ParameterSetName;
           if (IsBound("BiosBOT"))
           {
              args.BiosBOT = biosBOT;
              args.BoundParameters |= GetImcBiosBootModeArgs.ARGS_PARAM_BIOS_BOT;
           }
           if (IsBound("ActualBootMode"))
           {
              args.ActualBootMode = actualBootMode;
              args.BoundParameters |= GetImcBiosBootModeArgs.ARGS_PARAM_ACTUAL_BOOT_MODE;
           }
           if (IsBound("Dn"))
           {
              args.Dn = dn;
              args.BoundParameters |= GetImcBiosBootModeArgs.ARGS_PARAM_DN;
           }
           if (IsBound("Hierarchy"))
           {
              args.Hierarchy = hierarchy;
              args.BoundParameters |= GetImcBiosBootModeArgs.ARGS_PARAM_HIERARCHY;
           }
           if (IsBound("Filter"))
           {
              args.Filter = filter;
              args.BoundParameters |= GetImcBiosBootModeArgs.ARGS_PARAM_FILTER;
           }
           if(IsBound("XtraProperty")) 
           { 
               args.XtraProperty = xtraProperty;
               args.BoundParameters |= GetImcBiosBootModeArgs.ARGS_PARAM_XTRA_PROPERTY; 
           }
           
           return args;
        }
        #endregion
        #region Abstract Method Overrides
        /// <summary>
        /// Returns the piped BiosBOT's handle when present; otherwise returns null.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
           if(biosBOT != null && biosBOT.GetHandle() != null) 
           {
             return new ImcHandle[] { biosBOT.GetHandle() };
           }
           return null;
        }
        /// <summary>
        /// Passes the cb control block along so its DumpXml flag reaches the request.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
        #endregion
    }
}
