/*
 * Queries an IMC connection for biosBootDevPrecision objects as a PowerShell Get command.
 * GetCmdletArgs copies each parameter the user bound into an argument object and marks it in the
 * BoundParameters bit mask. ProcessUcsRTask turns each argument object into an AND of equality,
 * parent and user filters, ORs those across all argument objects, and sends a single
 * ConfigResolveClass request. A piped BiosBOT object limits results to its children and also
 * supplies the connection handle through DeductImcHandle. Hierarchy is read from the first
 * argument object only.
 */
using System;
using System.Management.Automation;
using System.Collections;
using Calranex.Imc;
using Calranex.Imc.Cmdlets;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// The All set needs no parent object; the BiosBOT set is chosen when a BiosBOT object is
    /// supplied, and in that set the object is mandatory.
    /// </summary>
    [Cmdlet("Get","ImcBiosBootDevPrecision", DefaultParameterSetName = "All")]
    [OutputType(typeof(BiosBootDevPrecision), typeof(ManagedObject))]
    public class GetImcBiosBootDevPrecision : UcsRConnCmdlet
    {
        #region Constant Definitions
        /// <summary>
        /// These repeat the verb and noun already given in the Cmdlet attribute.
        /// </summary>
        private const string VERB = "Get";
        private const string NOUN = "ImcBiosBootDevPrecision";
        #endregion
        #region Parameter Data Members
        /// <summary>
        /// Backing fields for the cmdlet parameters; PowerShell fills them through the property
        /// setters, and GetCmdletArgs copies only the ones the user bound.
        /// </summary>
        private BiosBOT biosBOT;
        private uint order;
        private string descr;
        private string dn;
        private string lun;
        private string name;
        private string port;
        private string slot;
        private string subtype;
        private string type;
        private SwitchParameter hierarchy;
        private string filter;
        private System.Collections.Hashtable xtraProperty;
        #endregion
        #region Argument Definitions
        /// <summary>
        /// Holds one invocation's bound parameters. Each ARGS_PARAM_* value is a distinct power of
        /// two, so BoundParameters can hold any mix of them. GetCmdletArgs sets these bits and
        /// ProcessUcsRTask tests them with IsBound, so a new parameter needs the next free bit,
        /// here 0x2000, in both places.
        /// </summary>
        protected class GetImcBiosBootDevPrecisionArgs : UcsRCmdletArgs
        {
           /// <summary>
           /// ARGS_PARAM_SET_BIOS_BOT is the set name that the BiosBOT parameter attribute refers
           /// to.
           /// </summary>
           public const string ARGS_PARAM_SET_ALL = "All";
           public const string ARGS_PARAM_SET_BIOS_BOT = "BiosBOT";
           public const ulong ARGS_PARAM_BIOS_BOT = 0x1UL;
           public const ulong ARGS_PARAM_ORDER = 0x2UL;
           public const ulong ARGS_PARAM_DESCR = 0x4UL;
           public const ulong ARGS_PARAM_DN = 0x8UL;
           public const ulong ARGS_PARAM_LUN = 0x10UL;
           public const ulong ARGS_PARAM_NAME = 0x20UL;
           public const ulong ARGS_PARAM_PORT = 0x40UL;
           public const ulong ARGS_PARAM_SLOT = 0x80UL;
           public const ulong ARGS_PARAM_SUBTYPE = 0x100UL;
           public const ulong ARGS_PARAM_TYPE = 0x200UL;
           public const ulong ARGS_PARAM_HIERARCHY = 0x400UL;
           public const ulong ARGS_PARAM_FILTER = 0x800UL;
           public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x1000UL;
           public BiosBOT BiosBOT { get; set; }
           public uint Order { get; set; }
           public string Descr { get; set; }
           public string Dn { get; set; }
           public string Lun { get; set; }
           public string Name { get; set; }
           public string Port { get; set; }
           public string Slot { get; set; }
           public string Subtype { get; set; }
           public string Type { get; set; }
           public SwitchParameter Hierarchy { get; set; }
           public string Filter { get; set; }
           public System.Collections.Hashtable XtraProperty { get; set; }
        }
        #endregion
        #region Functional Overrides
        /// <summary>
        /// Requests CombineArgs for every handle and argument object without looking at the values;
        /// ProcessUcsRTask takes an array of argument objects and folds them into one query.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }
        /// <summary>
        /// Builds one filter tree from all argument objects and issues one ConfigResolveClass for
        /// biosBootDevPrecision. For example, one argument object with Type USB and Subtype usb-cd,
        /// plus another with only Order 3, gives an OR. Its children are the two-condition AND,
        /// after HandleFilterMaxComponentLimit, and the lone order=3 condition.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Holds one alternative per argument object; the alternatives are ORed, so a result
            // need only satisfy one argument set.
            OrFilter filterList = new OrFilter();
            foreach (UcsRCmdletArgs cmdletArg in cmdletArgs)
            {
               GetImcBiosBootDevPrecisionArgs args = cmdletArg as GetImcBiosBootDevPrecisionArgs;
               // Stays null unless a parent object was bound, and then no parent restriction is
               // added below.
               string parentMo = null;
               if (args.IsBound(GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_BIOS_BOT))
               {
                  // The parent is cast to ManagedObject to read its Dn.
                  parentMo = ((ManagedObject)args.BiosBOT).Dn;
               }
               // Collects the conditions of a single argument object, all of which must hold
               // together.
               AndFilter condFilter = new AndFilter();
              
               // Each bound property becomes an exact-match filter on the lowercase attribute
               // name; unbound properties add nothing.
               if (args.IsBound(GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_DESCR))
               {
                  condFilter.AddChild(new EqFilter
                  {
                     Class = "biosBootDevPrecision",
                     Property = "descr",
                     Value = args.Descr.ToString()
                  });
               }
               if (args.IsBound(GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_DN))
               {
                  condFilter.AddChild(new EqFilter
                  {
                     Class = "biosBootDevPrecision",
                     Property = "dn",
                     Value = args.Dn.ToString()
                  });
               }
               if (args.IsBound(GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_LUN))
               {
                  condFilter.AddChild(new EqFilter
                  {
                     Class = "biosBootDevPrecision",
                     Property = "lun",
                     Value = args.Lun.ToString()
                  });
               }
               if (args.IsBound(GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_NAME))
               {
                  condFilter.AddChild(new EqFilter
                  {
                     Class = "biosBootDevPrecision",
                     Property = "name",
                     Value = args.Name.ToString()
                  });
               }
               // Order is a uint, so ToString yields its decimal digits, for example 3 becomes
               // "3"; PowerShell already limited it to 1 through 255.
               if (args.IsBound(GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_ORDER))
               {
                  condFilter.AddChild(new EqFilter
                  {
                     Class = "biosBootDevPrecision",
                     Property = "order",
                     Value = args.Order.ToString()
                  });
               }
               if (args.IsBound(GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_PORT))
               {
                  condFilter.AddChild(new EqFilter
                  {
                     Class = "biosBootDevPrecision",
                     Property = "port",
                     Value = args.Port.ToString()
                  });
               }
               if (args.IsBound(GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_SLOT))
               {
                  condFilter.AddChild(new EqFilter
                  {
                     Class = "biosBootDevPrecision",
                     Property = "slot",
                     Value = args.Slot.ToString()
                  });
               }
               if (args.IsBound(GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_SUBTYPE))
               {
                  condFilter.AddChild(new EqFilter
                  {
                     Class = "biosBootDevPrecision",
                     Property = "subtype",
                     Value = args.Subtype.ToString()
                  });
               }
               if (args.IsBound(GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_TYPE))
               {
                  condFilter.AddChild(new EqFilter
                  {
                     Class = "biosBootDevPrecision",
                     Property = "type",
                     Value = args.Type.ToString()
                  });
               }
               // Extra key/value pairs match attributes that have no dedicated parameter. Null or
               // empty keys are skipped, and each key passes through FirstCharLower to form the
               // property name. A null value is matched as the empty string.
               if(args.IsBound(GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_XTRA_PROPERTY))
               {
                  foreach(string name in args.XtraProperty.Keys)
                  {
                     if(!string.IsNullOrEmpty(name))
                     {
                        condFilter.AddChild(new EqFilter 
                        { 
                           Class = "biosBootDevPrecision", 
                           Property = CmdletUtils.FirstCharLower(name), 
                           Value = (args.XtraProperty[name] == null) ? "" : args.XtraProperty[name].ToString()
                        });
                     }
                  }
               }
               // Restricts results to descendants of the parent. The parent Dn is escaped with
               // Regex.Escape so characters such as dots match literally, then anchored with ^ and
               // followed by a slash. For a parent Dn of sys/rack-unit-1/bios/bdgep the value is
               // ^sys/rack-unit-1/bios/bdgep/, which needs the trailing slash and so does not
               // match the parent's own Dn.
               if (!string.IsNullOrEmpty(parentMo))
               {
                  condFilter.AddChild(new WcardFilter { Class = "biosBootDevPrecision", Property = "dn", Value = "^" + System.Text.RegularExpressions.Regex.Escape(parentMo) + "/" });
               }
               // The Filter string is parsed into a filter for this class and passed through
               // FixFilter. It is then ANDed with the other conditions rather than replacing them.
               if (args.IsBound(GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_FILTER))
               {
                  AbstractFilter filter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "biosBootDevPrecision");
                  CmdletUtils.FixFilter(filter, "biosBootDevPrecision");
                  condFilter.AddChild(filter);
               }
               // Two or more conditions stay an AND and go through HandleFilterMaxComponentLimit
               // with the handle. A single condition is added bare, avoiding a one-child AND. With
               // no conditions, this argument object adds nothing to the OR.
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
            // Stays null when no argument object produced any condition, and null is then what
            // ConfigResolveClass receives.
            FilterFilter filters = null;
            // Applies the same one-versus-many handling to the OR: several alternatives go through
            // HandleFilterMaxComponentLimit, while a single one goes into the FilterFilter
            // directly.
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
            // Hierarchy comes from the first argument object only, so values in later ones have no
            // effect. The bit is tested rather than the switch value, so any binding of Hierarchy
            // sends the string true.
            GetImcBiosBootDevPrecisionArgs singleArg = cmdletArgs[0] as GetImcBiosBootDevPrecisionArgs;
            ConfigResolveClass configResolveClassCmd = MethodFactory.ConfigResolveClass(hUcs, "biosBootDevPrecision", filters, singleArg.IsBound(GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_HIERARCHY)? "true" : "false", cb.DumpXml);
            // Runs the request and handles the reply typed as BiosBootDevPrecision, passing task
            // and cb through.
            CmdletUtils.HandleConfigResolveClass<BiosBootDevPrecision>(task, hUcs, configResolveClassCmd, cb);
        }
       #endregion
        #region Cmdlet Parameters
        /// <summary>
        /// The attribute pairs the class name biosBOT with the capture ([^/]+) and the template
        /// sys/rack-unit-$1/bios/bdgep, where $1 is that one slash-free segment. The parameter is
        /// mandatory only in the BiosBOT set and can arrive from the pipeline.
        /// </summary>
        [MoPattern("biosBOT", "([^/]+)", "sys/rack-unit-$1/bios/bdgep")]
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_SET_BIOS_BOT)]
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
        /// Order is positional at index 1; PowerShell rejects values outside 1 through 255 before
        /// the setter runs.
        /// </summary>
        [Parameter(Position=1)]
        [ValidateRange(1, 255)]
        public uint Order
        {
          get
          {
            return order;
          }

          set
          {
            order = value;
          }
        }
        /// <summary>
        /// An empty string is allowed, up to 256 characters.
        /// </summary>
        [ValidateLength(0, 256)]
        [Parameter]
        public string Descr
        {
          get
          {
            return descr;
          }

          set
          {
            descr = value;
          }
        }
        /// <summary>
        /// An empty string is allowed, up to 255 characters; the value is matched exactly against
        /// the dn attribute.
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
        /// <summary>
        /// Lun, Port and Slot have no validation and are compared exactly as given.
        /// </summary>
        [Parameter]
        public string Lun
        {
          get
          {
            return lun;
          }

          set
          {
            lun = value;
          }
        }
        [ValidateLength(0, 256)]
        [Parameter]
        public string Name
        {
          get
          {
            return name;
          }

          set
          {
            name = value;
          }
        }
        [Parameter]
        public string Port
        {
          get
          {
            return port;
          }

          set
          {
            port = value;
          }
        }
        [Parameter]
        public string Slot
        {
          get
          {
            return slot;
          }

          set
          {
            slot = value;
          }
        }
        /// <summary>
        /// Case-sensitive because IgnoreCase is false: usb-cd is accepted but USB-CD is rejected.
        /// </summary>
        [ValidateSet(
           "cimc-mapped-dvd",
           "cimc-mapped-hdd",
           "kvm-mapped-dvd",
           "kvm-mapped-fdd",
           "kvm-mapped-hdd",
           "usb-cd",
           "usb-fdd",
           "usb-hdd",
           IgnoreCase = false
        )]
        [Parameter]
        public string Subtype
        {
          get
          {
            return subtype;
          }

          set
          {
            subtype = value;
          }
        }
        /// <summary>
        /// Also case-sensitive, so USB is accepted but usb is not.
        /// </summary>
        [ValidateSet(
           "EFI",
           "HDD",
           "ISCSI",
           "PCHSTORAGE",
           "PXE",
           "SAN",
           "SDCARD",
           "USB",
           "VMEDIA",
           IgnoreCase = false
        )]
        [Parameter]
        public string Type
        {
          get
          {
            return type;
          }

          set
          {
            type = value;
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
        /// <summary>
        /// A filter expression whose parsing is left to CmdletUtils.ConvertToAbstractFilter.
        /// </summary>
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

        /// <summary>
        /// Keys name extra attributes and values give the required match; empty keys are ignored
        /// during filtering.
        /// </summary>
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
        /// Builds the argument object for this invocation. IsBound checks whether the user supplied
        /// each parameter, so a parameter left at its default, such as Order 0, sets no bit and
        /// adds no filter.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
           GetImcBiosBootDevPrecisionArgs args = new GetImcBiosBootDevPrecisionArgs();
           // Recorded with the values, although ProcessUcsRTask relies on the BiosBOT bit rather
           // than on this name.
           args.ParameterSetName = ParameterSetName;
           if (IsBound("BiosBOT"))
           {
              args.BiosBOT = biosBOT;
              args.BoundParameters |= GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_BIOS_BOT;
           }
           if (IsBound("Order"))
           {
              args.Order = order;
              args.BoundParameters |= GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_ORDER;
           }
           if (IsBound("Descr"))
           {
              args.Descr = descr;
              args.BoundParameters |= GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_DESCR;
           }
           if (IsBound("Dn"))
           {
              args.Dn = dn;
              args.BoundParameters |= GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_DN;
           }
           if (IsBound("Lun"))
           {
              args.Lun = lun;
              args.BoundParameters |= GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_LUN;
           }
           if (IsBound("Name"))
           {
              args.Name = name;
              args.BoundParameters |= GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_NAME;
           }
           if (IsBound("Port"))
           {
              args.Port = port;
              args.BoundParameters |= GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_PORT;
           }
           if (IsBound("Slot"))
           {
              args.Slot = slot;
              args.BoundParameters |= GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_SLOT;
           }
           if (IsBound("Subtype"))
           {
              args.Subtype = subtype;
              args.BoundParameters |= GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_SUBTYPE;
           }
           if (IsBound("Type"))
           {
              args.Type = type;
              args.BoundParameters |= GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_TYPE;
           }
           if (IsBound("Hierarchy"))
           {
              args.Hierarchy = hierarchy;
              args.BoundParameters |= GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_HIERARCHY;
           }
           if (IsBound("Filter"))
           {
              args.Filter = filter;
              args.BoundParameters |= GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_FILTER;
           }
           if(IsBound("XtraProperty")) 
           { 
               args.XtraProperty = xtraProperty;
               args.BoundParameters |= GetImcBiosBootDevPrecisionArgs.ARGS_PARAM_XTRA_PROPERTY; 
           }
           
           return args;
        }
        #endregion
        #region Abstract Method Overrides
        /// <summary>
        /// Uses the piped BiosBOT's handle as the only connection when it has one; otherwise
        /// returns null.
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
        /// Forwards to the static worker together with the cb control block, whose DumpXml flag
        /// reaches ConfigResolveClass.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
        #endregion
    }
}
