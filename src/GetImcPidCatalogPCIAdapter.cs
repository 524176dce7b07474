/*
 * Implements the PowerShell Get-ImcPidCatalogPCIAdapter cmdlet, which requests objects of class
 * pidCatalogPCIAdapter from a connection. Results can be narrowed by slot, device and vendor
 * identifiers, description, dn, a parent catalog, filter text and extra key/value pairs.
 * GetCmdletArgs records every bound parameter in a GetImcPidCatalogPCIAdapterArgs object together
 * with a bit per parameter. ProcessUcsRTask builds one AND of equality, wildcard and custom
 * conditions per args object, ORs all of them together, and sends a single ConfigResolveClass
 * request; CmdletUtils.HandleConfigResolveClass processes the reply. DeductImcHandle supplies the
 * connection of a bound catalog object.
 */
using System;
using System.Management.Automation;
using System.ComponentModel;
using Calranex.Imc;
using Calranex.Imc.Cmdlets;
using System.Collections;

namespace Calranex.Imc.Cmdlets
{
    [Cmdlet("Get", "ImcPidCatalogPCIAdapter", DefaultParameterSetName = "All")]    
    [OutputType(typeof(PidCatalogPCIAdapter), typeof(ManagedObject))]
    public class GetImcPidCatalogPCIAdapter : UcsRConnCmdlet
    {
        private const string VERB = "Get";
        private const string NOUN = "ImcPidCatalogPCIAdapter";

        /// <summary>
        /// Parameter storage; GetCmdletArgs copies a field into the args object only when its
        /// parameter was bound, so a leftover value here is otherwise ignored.
        /// </summary>
        private PidCatalog pidCatalog;
        private string slot;
        private string description;
        private string device;
        private string dn;
        private string pid;
        private string subdevice;
        private string subvendor;
        private string vendor;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;

        #region Cmdlet Parameters


        /// <summary>
        /// The only parameter of the PidCatalog set, mandatory there and taken from the pipeline;
        /// its Dn limits results to objects beneath it and its handle feeds DeductImcHandle.
        /// </summary>
        [MoPattern("pidCatalog", "([^/]+)", "sys/rack-unit-$1/board/pid")]
        [Parameter(ParameterSetName = "PidCatalog", Mandatory = true, ValueFromPipeline = true)]
        public PidCatalog PidCatalog
        {
            get { return pidCatalog; }
            set { pidCatalog = value; }
        }
        /// <summary>
        /// Slot is the positional parameter; every string criterion accepts 0 to 510 characters, so
        /// an empty value is valid and filters for an empty property.
        /// </summary>
        [Parameter(Position = 1)]
        [ValidateLength(0, 510)]
        public string Slot
        {
            get { return slot; }
            set { slot = value; }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string Device
        {
            get { return device; }
            set { device = value; }
        }

        /// <summary>
        /// Limited to 255 characters and compared for exact equality on dn, independent of the
        /// parent-prefix test derived from PidCatalog.
        /// </summary>
        [Dn]
        [Parameter]
        [ValidateLength(0, 255)]
        public string Dn
        {
            get { return dn; }
            set { dn = value; }
        }

        [Parameter]
        [ValidateLength(0, 510)]
        public string Pid
        {
            get { return pid; }
            set { pid = value; }
        }

        [Parameter]
        [ValidateLength(0, 510)]
        public string Subdevice
        {
            get { return subdevice; }
            set { subdevice = value; }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string Subvendor
        {
            get { return subvendor; }
            set { subvendor = value; }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string Vendor
        {
            get { return vendor; }
            set { vendor = value; }
        }

        /// <summary>
        /// Only the first args object's bound bit for this switch is consulted, becoming "true" or
        /// "false" in the request.
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get { return hierarchy; }
            set { hierarchy = value; }
        }

        /// <summary>
        /// Converted by CmdletUtils.ConvertToAbstractFilter for class pidCatalogPCIAdapter and
        /// ANDed with the other criteria of the same invocation.
        /// </summary>
        [Parameter]
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// Every non-empty key becomes an equality condition and a null value compares against the
        /// empty string; because keys are enumerated as string, a non-string key throws
        /// InvalidCastException.
        /// </summary>
        [Parameter]
        public Hashtable XtraProperty
        {
            get { return xtraProperty; }
            set { xtraProperty = value; }
        }

        #endregion Cmdlet Parameters


        #region Task methods

        /// <summary>
        /// Requests CombineArgs, so ProcessUcsR is given several args objects at once and
        /// ProcessUcsRTask answers them with one query.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// For one args object binding Slot and Pid and another binding only Subvendor, the request
        /// carries Filter(OR(AND(pid, slot), subvendor)); multi-child ANDs and ORs go through
        /// CmdletUtils.HandleFilterMaxComponentLimit, while a lone condition is attached unwrapped.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Receives one branch for each args object that contributed a condition; objects that
            // contributed none leave no trace here.
            OrFilter orFilter = new OrFilter();

            foreach (UcsRCmdletArgs args in cmdletArgs)
            {
                GetImcPidCatalogPCIAdapterArgs castedArgs = args as GetImcPidCatalogPCIAdapterArgs;

                string parentMoDn = null;
                // PidCatalog belongs only to its own parameter set, so in the All set parentMoDn
                // remains null and no wildcard is built.
                if (castedArgs.IsBound(GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_PID_CATALOG))
                {
                    parentMoDn = castedArgs.PidCatalog.Dn;
                }

                // Conditions are added in a fixed order: description, device, dn, pid, slot,
                // subdevice, subvendor, vendor; each bound one must match.
                AndFilter andFilter = new AndFilter();
                
                if (castedArgs.IsBound(GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_DESCRIPTION))
                {
                    andFilter.AddChild(new EqFilter() { Class = "pidCatalogPCIAdapter", Property = "description", Value = castedArgs.Description.ToString() }); 
                }
                if (castedArgs.IsBound(GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_DEVICE))
                {
                    andFilter.AddChild(new EqFilter() { Class = "pidCatalogPCIAdapter", Property = "device", Value = castedArgs.Device.ToString() }); 
                }
                if (castedArgs.IsBound(GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_DN))
                {
                    andFilter.AddChild(new EqFilter() { Class = "pidCatalogPCIAdapter", Property = "dn", Value = castedArgs.Dn.ToString() }); 
                }
                if (castedArgs.IsBound(GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_PID))
                {
                    andFilter.AddChild(new EqFilter() { Class = "pidCatalogPCIAdapter", Property = "pid", Value = castedArgs.Pid.ToString() }); 
                }
                if (castedArgs.IsBound(GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_SLOT))
                {
                    andFilter.AddChild(new EqFilter() { Class = "pidCatalogPCIAdapter", Property = "slot", Value = castedArgs.Slot.ToString() }); 
                }
                if (castedArgs.IsBound(GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_SUBDEVICE))
                {
                    andFilter.AddChild(new EqFilter() { Class = "pidCatalogPCIAdapter", Property = "subdevice", Value = castedArgs.Subdevice.ToString() }); 
                }
                if (castedArgs.IsBound(GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_SUBVENDOR))
                {
                    andFilter.AddChild(new EqFilter() { Class = "pidCatalogPCIAdapter", Property = "subvendor", Value = castedArgs.Subvendor.ToString() }); 
                }
                if (castedArgs.IsBound(GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_VENDOR))
                {
                    andFilter.AddChild(new EqFilter() { Class = "pidCatalogPCIAdapter", Property = "vendor", Value = castedArgs.Vendor.ToString() }); 
                }
                if (castedArgs.IsBound(GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // Null and empty keys are skipped and add no condition.
                    foreach (string propertyKey in castedArgs.XtraProperty.Keys)
                    {
                        if (!String.IsNullOrEmpty(propertyKey))
                        {
                            // CmdletUtils.FirstCharLower turns the key into the property name; the
                            // fixed conditions above use lower-case-initial names.
                            andFilter.AddChild(new EqFilter() { Class = "pidCatalogPCIAdapter", Property = CmdletUtils.FirstCharLower(propertyKey), Value = castedArgs.XtraProperty[propertyKey] == null ? "" : castedArgs.XtraProperty[propertyKey].ToString() });
                        }
                    }
                }


                if (!String.IsNullOrEmpty(parentMoDn))
                {
                    // Regex.Escape keeps characters such as "." in the parent dn literal, "^"
                    // anchors at the start, and the closing "/" excludes the catalog itself; a
                    // parent dn of sys/rack-unit-2/board/pid yields ^sys/rack-unit-2/board/pid/.
                    andFilter.AddChild(new WcardFilter() { Class = "pidCatalogPCIAdapter", Property = "dn", Value = "^" + System.Text.RegularExpressions.Regex.Escape(parentMoDn) + "/" });
                }
               

                if (castedArgs.IsBound(GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_FILTER))
                {
                    // FixFilter is applied to the parsed tree before it joins the AND, where it
                    // counts as a single child.
                    AbstractFilter customFilter = CmdletUtils.ConvertToAbstractFilter(castedArgs.Filter, "pidCatalogPCIAdapter");
                    CmdletUtils.FixFilter(customFilter, "pidCatalogPCIAdapter");
                    andFilter.AddChild(customFilter);
                }

                // With two or more conditions the AND is handed, along with the handle, to
                // CmdletUtils.HandleFilterMaxComponentLimit, and whatever that returns is added to
                // the OR.
                if (andFilter.GetChildCount() > 1)
                {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
                }
                else if (andFilter.GetChildCount() == 1)
                {
                    // Exactly one condition is moved straight into the OR; zero conditions add
                    // nothing.
                    foreach (AbstractFilter child in andFilter.GetChild<AbstractFilter>())
                    {
                        orFilter.AddChild(child);
                    }
                }
            } // end for loop

            // Left null when the OR ended up empty, and passed to ConfigResolveClass as null.
            FilterFilter filterFilter = null;
            // Several OR branches are wrapped after the limit check; a single branch goes directly
            // into the FilterFilter.
            if (orFilter.GetChildCount() > 1)
            {
                filterFilter = new FilterFilter();
                filterFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
            }
            else if (orFilter.GetChildCount() == 1)
            {
                filterFilter = new FilterFilter();
                foreach (AbstractFilter child in orFilter.GetChild<AbstractFilter>())
                {
                    filterFilter.AddChild(child);
                }
            }

            // Use first arg for hierarchy info. All will use the same hierarchy.
            GetImcPidCatalogPCIAdapterArgs firstArg = cmdletArgs[0] as GetImcPidCatalogPCIAdapterArgs;
            // firstArg needs cmdletArgs to be non-empty; the call carries the class name
            // pidCatalogPCIAdapter, the filter, the hierarchy string and cb.DumpXml.
            ConfigResolveClass configResolveMo = MethodFactory.ConfigResolveClass(hUcs, "pidCatalogPCIAdapter", filterFilter, firstArg.IsBound(GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
            CmdletUtils.HandleConfigResolveClass<PidCatalogPCIAdapter>(task, hUcs, configResolveMo, cb);
        }

        /// <summary>
        /// Builds a fresh args object per invocation, copying each bound parameter and setting its
        /// bit; unbound parameters keep their bit clear.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcPidCatalogPCIAdapterArgs args = new GetImcPidCatalogPCIAdapterArgs();
            // Keeps the parameter set name so the args object shows whether All or PidCatalog was
            // chosen.
            args.ParameterSetName = ParameterSetName;
            if (IsBound("PidCatalog"))
            {
                args.PidCatalog = pidCatalog;
                args.BoundParameters |= GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_PID_CATALOG;
            }
            if (IsBound("Slot"))
            {
                args.Slot = slot;
                args.BoundParameters |= GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_SLOT;
            }
            if (IsBound("Description"))
            {
                args.Description = description;
                args.BoundParameters |= GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_DESCRIPTION;
            }
            if (IsBound("Device"))
            {
                args.Device = device;
                // Flags accumulate with OR; binding Device and Subvendor sets 1 << 3 and 1 << 7,
                // together 136.
                args.BoundParameters |= GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_DEVICE;
            }
            if (IsBound("Dn"))
            {
                args.Dn = dn;
                args.BoundParameters |= GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_DN;
            }
            if (IsBound("Pid"))
            {
                args.Pid = pid;
                args.BoundParameters |= GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_PID;
            }
            if (IsBound("Subdevice"))
            {
                args.Subdevice = subdevice;
                args.BoundParameters |= GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_SUBDEVICE;
            }
            if (IsBound("Subvendor"))
            {
                args.Subvendor = subvendor;
                args.BoundParameters |= GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_SUBVENDOR;
            }
            if (IsBound("Vendor"))
            {
                args.Vendor = vendor;
                args.BoundParameters |= GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_VENDOR;
            }
            if (IsBound("Hierarchy"))
            {
                args.Hierarchy = hierarchy;
                args.BoundParameters |= GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                args.Filter = filter;
                args.BoundParameters |= GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                args.XtraProperty = xtraProperty;
                args.BoundParameters |= GetImcPidCatalogPCIAdapterArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return args;
        }
        /// <summary>
        /// Yields a one-element array with the bound catalog's handle when neither the object nor
        /// its handle is null, and null in every other case.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()  
        {
            if (((ManagedObject)pidCatalog) != null && ((ManagedObject)pidCatalog).GetHandle() != null)
            {
                return new ImcHandle[] { ((ManagedObject)pidCatalog).GetHandle() };
            }
            return null;
        }

        /// <summary>
        /// Hands the inherited control block cb to the static task, which therefore depends only on
        /// the args array and cb.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }

        #endregion Task methods

        #region Internal Class

        /// <summary>
        /// Carries one invocation's values and the inherited BoundParameters mask; IsBound with a
        /// bit decides whether ProcessUcsRTask uses a value.
        /// </summary>
        protected class GetImcPidCatalogPCIAdapterArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_PID_CATALOG = "PidCatalog";

            /// <summary>
            /// Twelve distinct single bits from 1 &lt;&lt; 0 to 1 &lt;&lt; 11 (1 to 2048), one per
            /// parameter, so any combination fits without collision.
            /// </summary>
            public const ulong ARGS_PARAM_PID_CATALOG = 1 << 0;
            public const ulong ARGS_PARAM_SLOT = 1 << 1;
            public const ulong ARGS_PARAM_DESCRIPTION = 1 << 2;
            public const ulong ARGS_PARAM_DEVICE = 1 << 3;
            public const ulong ARGS_PARAM_DN = 1 << 4;
            public const ulong ARGS_PARAM_PID = 1 << 5;
            public const ulong ARGS_PARAM_SUBDEVICE = 1 << 6;
            public const ulong ARGS_PARAM_SUBVENDOR = 1 << 7;
            public const ulong ARGS_PARAM_VENDOR = 1 << 8;
            public const ulong ARGS_PARAM_HIERARCHY = 1 << 9;
            public const ulong ARGS_PARAM_FILTER = 1 << 10;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 1 << 11;

            public PidCatalog PidCatalog
            {
                get;
                set;
            }
            public string Slot
            {
                get;
                set;
            }
            public string Description
            {
                get;
                set;
            }
            public string Device
            {
                get;
                set;
            }
            public string Dn
            {
                get;
                set;
            }
            public string Pid
            {
                get;
                set;
            }
            public string Subdevice
            {
                get;
                set;
            }
            public string Subvendor
            {
                get;
                set;
            }
            public string Vendor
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

        #endregion Internal Class

    }
}
