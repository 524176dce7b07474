/*
 * Implements the PowerShell Get-ImcPidCatalogHdd cmdlet, which asks a connection for objects of
 * class pidCatalogHdd. Results can be narrowed by property values, a parent catalog, free-form
 * filter text and extra key/value pairs. GetCmdletArgs copies each bound parameter into a
 * GetImcPidCatalogHddArgs object and sets a bit for it, so later steps can tell an unset parameter
 * from one set to an empty value. ProcessUcsRTask turns each args object into an AND of
 * conditions, joins those under one OR inside a FilterFilter, and issues a single
 * ConfigResolveClass request whose reply goes to CmdletUtils.HandleConfigResolveClass.
 * DeductImcHandle takes the handle from a bound catalog object.
 */
using System;
using System.Management.Automation;
using System.ComponentModel;
using Calranex.Imc;
using Calranex.Imc.Cmdlets;
using System.Collections;

namespace Calranex.Imc.Cmdlets
{
    [Cmdlet("Get", "ImcPidCatalogHdd", DefaultParameterSetName = "All")]    
    [OutputType(typeof(PidCatalogHdd), typeof(ManagedObject))]
    public class GetImcPidCatalogHdd : UcsRConnCmdlet
    {
        private const string VERB = "Get";
        private const string NOUN = "ImcPidCatalogHdd";

        /// <summary>
        /// Backing fields for the parameters below; a value here is used only when GetCmdletArgs
        /// finds the parameter bound and copies it into the args object.
        /// </summary>
        private PidCatalog pidCatalog;
        private string disk;
        private string controller;
        private string description;
        private string dn;
        private string model;
        private string pid;
        private string serialnumber;
        private string vendor;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;

        #region Cmdlet Parameters


        /// <summary>
        /// Mandatory only in the PidCatalog parameter set and accepted from the pipeline; the
        /// object's Dn becomes the prefix that results must lie under, and its handle is what
        /// DeductImcHandle returns.
        /// </summary>
        [MoPattern("pidCatalog", "([^/]+)", "sys/rack-unit-$1/board/pid")]
        [Parameter(ParameterSetName = "PidCatalog", Mandatory = true, ValueFromPipeline = true)]
        public PidCatalog PidCatalog
        {
            get { return pidCatalog; }
            set { pidCatalog = value; }
        }
        /// <summary>
        /// Position 1 lets Disk be passed without its name; like the other string criteria it
        /// allows 0 to 510 characters, so an empty string passes validation and becomes an equality
        /// test against an empty value.
        /// </summary>
        [Parameter(Position = 1)]
        [ValidateLength(0, 510)]
        public string Disk
        {
            get { return disk; }
            set { disk = value; }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Dn is capped at 255 characters rather than 510 and is matched exactly on the dn
        /// property, separately from the descendant test built from PidCatalog.
        /// </summary>
        [Dn]
        [Parameter]
        [ValidateLength(0, 255)]
        public string Dn
        {
            get { return dn; }
            set { dn = value; }
        }

        [ValidateLength(0, 510)]
        [Parameter]
        public string Model
        {
            get { return model; }
            set { model = value; }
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
        public string Serialnumber
        {
            get { return serialnumber; }
            set { serialnumber = value; }
        }

        [Parameter]
        [ValidateLength(0, 510)]
        public string Vendor
        {
            get { return vendor; }
            set { vendor = value; }
        }

        /// <summary>
        /// ProcessUcsRTask reads this switch only from the first args object, turning its bound bit
        /// into the string "true" or "false".
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get { return hierarchy; }
            set { hierarchy = value; }
        }

        /// <summary>
        /// Text parsed by CmdletUtils.ConvertToAbstractFilter for class pidCatalogHdd and joined by
        /// AND to the other conditions of the same invocation.
        /// </summary>
        [Parameter]
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// Each key with a non-empty name adds one more equality condition, and a null value is
        /// matched as the empty string; keys are enumerated as string, so a key of another type
        /// throws InvalidCastException.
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
        /// Asks for the CombineArgs task type; ProcessUcsR then receives an array of args objects,
        /// which ProcessUcsRTask merges into one request.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// With two args objects, one binding Vendor and Model and the other only Disk, the tree
        /// sent is Filter(OR(AND(vendor, model), disk)), where the AND and the OR each pass through
        /// CmdletUtils.HandleFilterMaxComponentLimit and the lone disk condition is added bare.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Gets one entry per args object that produced at least one condition; an args object
            // with none adds nothing here.
            OrFilter orFilter = new OrFilter();

            foreach (UcsRCmdletArgs args in cmdletArgs)
            {
                GetImcPidCatalogHddArgs castedArgs = args as GetImcPidCatalogHddArgs;

                string parentMoDn = null;
                // PidCatalog exists only in its own parameter set; in the All set parentMoDn stays
                // null and no descendant condition is added.
                if (castedArgs.IsBound(GetImcPidCatalogHddArgs.ARGS_PARAM_PID_CATALOG))
                {
                    parentMoDn = castedArgs.PidCatalog.Dn;
                }

                // Each bound criterion adds one EqFilter on class pidCatalogHdd, so all bound
                // criteria of one invocation must hold together.
                AndFilter andFilter = new AndFilter();
                
                if (castedArgs.IsBound(GetImcPidCatalogHddArgs.ARGS_PARAM_CONTROLLER))
                {
                    andFilter.AddChild(new EqFilter() { Class = "pidCatalogHdd", Property = "controller", Value = castedArgs.Controller.ToString() }); 
                }
                if (castedArgs.IsBound(GetImcPidCatalogHddArgs.ARGS_PARAM_DESCRIPTION))
                {
                    andFilter.AddChild(new EqFilter() { Class = "pidCatalogHdd", Property = "description", Value = castedArgs.Description.ToString() }); 
                }
                if (castedArgs.IsBound(GetImcPidCatalogHddArgs.ARGS_PARAM_DISK))
                {
                    andFilter.AddChild(new EqFilter() { Class = "pidCatalogHdd", Property = "disk", Value = castedArgs.Disk.ToString() }); 
                }
                if (castedArgs.IsBound(GetImcPidCatalogHddArgs.ARGS_PARAM_DN))
                {
                    andFilter.AddChild(new EqFilter() { Class = "pidCatalogHdd", Property = "dn", Value = castedArgs.Dn.ToString() }); 
                }
                if (castedArgs.IsBound(GetImcPidCatalogHddArgs.ARGS_PARAM_MODEL))
                {
                    andFilter.AddChild(new EqFilter() { Class = "pidCatalogHdd", Property = "model", Value = castedArgs.Model.ToString() }); 
                }
                if (castedArgs.IsBound(GetImcPidCatalogHddArgs.ARGS_PARAM_PID))
                {
                    andFilter.AddChild(new EqFilter() { Class = "pidCatalogHdd", Property = "pid", Value = castedArgs.Pid.ToString() }); 
                }
                if (castedArgs.IsBound(GetImcPidCatalogHddArgs.ARGS_PARAM_SERIALNUMBER))
                {
                    andFilter.AddChild(new EqFilter() { Class = "pidCatalogHdd", Property = "serialnumber", Value = castedArgs.Serialnumber.ToString() }); 
                }
                if (castedArgs.IsBound(GetImcPidCatalogHddArgs.ARGS_PARAM_VENDOR))
                {
                    andFilter.AddChild(new EqFilter() { Class = "pidCatalogHdd", Property = "vendor", Value = castedArgs.Vendor.ToString() }); 
                }
                if (castedArgs.IsBound(GetImcPidCatalogHddArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    foreach (string propertyKey in castedArgs.XtraProperty.Keys)
                    {
                        if (!String.IsNullOrEmpty(propertyKey))
                        {
                            // The property name is the key passed through
                            // CmdletUtils.FirstCharLower; the fixed conditions above use names
                            // starting with a lower-case letter.
                            andFilter.AddChild(new EqFilter() { Class = "pidCatalogHdd", Property = CmdletUtils.FirstCharLower(propertyKey), Value = castedArgs.XtraProperty[propertyKey] == null ? "" : castedArgs.XtraProperty[propertyKey].ToString() });
                        }
                    }
                }


                if (!String.IsNullOrEmpty(parentMoDn))
                {
                    // The value is a regular expression: "^" anchors it at the start, Regex.Escape
                    // makes characters such as "." literal, and the trailing "/" admits only
                    // objects below the catalog, not the catalog itself; a catalog with dn
                    // sys/rack-unit-1/board/pid gives ^sys/rack-unit-1/board/pid/.
                    andFilter.AddChild(new WcardFilter() { Class = "pidCatalogHdd", Property = "dn", Value = "^" + System.Text.RegularExpressions.Regex.Escape(parentMoDn) + "/" });
                }
               

                if (castedArgs.IsBound(GetImcPidCatalogHddArgs.ARGS_PARAM_FILTER))
                {
                    // The parsed filter goes through CmdletUtils.FixFilter before it is added, and
                    // enters the AND as one child however many conditions its text holds.
                    AbstractFilter customFilter = CmdletUtils.ConvertToAbstractFilter(castedArgs.Filter, "pidCatalogHdd");
                    CmdletUtils.FixFilter(customFilter, "pidCatalogHdd");
                    andFilter.AddChild(customFilter);
                }

                // Two or more conditions stay an AND, which is passed with the handle through
                // CmdletUtils.HandleFilterMaxComponentLimit; its return value is what joins the
                // OR.
                if (andFilter.GetChildCount() > 1)
                {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
                }
                else if (andFilter.GetChildCount() == 1)
                {
                    // A single condition joins the OR directly, without an AND wrapper; an empty
                    // AND is dropped.
                    foreach (AbstractFilter child in andFilter.GetChild<AbstractFilter>())
                    {
                        orFilter.AddChild(child);
                    }
                }
            } // end for loop

            // Stays null when no args object produced any condition, and that null is what
            // ConfigResolveClass receives.
            FilterFilter filterFilter = null;
            // The OR follows the same rule as the AND: several branches are wrapped after the
            // limit check, a single one sits directly under the FilterFilter.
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
            GetImcPidCatalogHddArgs firstArg = cmdletArgs[0] as GetImcPidCatalogHddArgs;
            // cmdletArgs must hold at least one element; the request names class pidCatalogHdd and
            // carries the filter, the hierarchy string and cb.DumpXml.
            ConfigResolveClass configResolveMo = MethodFactory.ConfigResolveClass(hUcs, "pidCatalogHdd", filterFilter, firstArg.IsBound(GetImcPidCatalogHddArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
            CmdletUtils.HandleConfigResolveClass<PidCatalogHdd>(task, hUcs, configResolveMo, cb);
        }

        /// <summary>
        /// Copies a value and sets its bit only for parameters the caller bound, so an unbound
        /// parameter leaves its bit clear even if its field holds a value.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcPidCatalogHddArgs args = new GetImcPidCatalogHddArgs();
            // Each args object records whether its invocation used the All or the PidCatalog set.
            args.ParameterSetName = ParameterSetName;
            if (IsBound("PidCatalog"))
            {
                args.PidCatalog = pidCatalog;
                // Bits are combined with OR; binding Disk and Vendor, for example, sets 1 << 1 and
                // 1 << 8, together 258.
                args.BoundParameters |= GetImcPidCatalogHddArgs.ARGS_PARAM_PID_CATALOG;
            }
            if (IsBound("Disk"))
            {
                args.Disk = disk;
                args.BoundParameters |= GetImcPidCatalogHddArgs.ARGS_PARAM_DISK;
            }
            if (IsBound("Controller"))
            {
                args.Controller = controller;
                args.BoundParameters |= GetImcPidCatalogHddArgs.ARGS_PARAM_CONTROLLER;
            }
            if (IsBound("Description"))
            {
                args.Description = description;
                args.BoundParameters |= GetImcPidCatalogHddArgs.ARGS_PARAM_DESCRIPTION;
            }
            if (IsBound("Dn"))
            {
                args.Dn = dn;
                args.BoundParameters |= GetImcPidCatalogHddArgs.ARGS_PARAM_DN;
            }
            if (IsBound("Model"))
            {
                args.Model = model;
                args.BoundParameters |= GetImcPidCatalogHddArgs.ARGS_PARAM_MODEL;
            }
            if (IsBound("Pid"))
            {
                args.Pid = pid;
                args.BoundParameters |= GetImcPidCatalogHddArgs.ARGS_PARAM_PID;
            }
            if (IsBound("Serialnumber"))
            {
                args.Serialnumber = serialnumber;
                args.BoundParameters |= GetImcPidCatalogHddArgs.ARGS_PARAM_SERIALNUMBER;
            }
            if (IsBound("Vendor"))
            {
                args.Vendor = vendor;
                args.BoundParameters |= GetImcPidCatalogHddArgs.ARGS_PARAM_VENDOR;
            }
            if (IsBound("Hierarchy"))
            {
                args.Hierarchy = hierarchy;
                args.BoundParameters |= GetImcPidCatalogHddArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                args.Filter = filter;
                args.BoundParameters |= GetImcPidCatalogHddArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                args.XtraProperty = xtraProperty;
                args.BoundParameters |= GetImcPidCatalogHddArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return args;
        }
        /// <summary>
        /// Returns the bound catalog object's handle as a one-element array when both the object
        /// and its handle are non-null, otherwise null.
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
        /// Passes the inherited control block cb, so the static task works only from the args array
        /// and cb, not from this cmdlet's fields.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }

        #endregion Task methods

        #region Internal Class

        /// <summary>
        /// Holds one invocation's parameter values plus the inherited BoundParameters mask;
        /// ProcessUcsRTask reads a value only when IsBound reports its bit.
        /// </summary>
        protected class GetImcPidCatalogHddArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_PID_CATALOG = "PidCatalog";

            /// <summary>
            /// Each parameter owns one distinct bit, 1 &lt;&lt; 0 through 1 &lt;&lt; 11 (values 1
            /// to 2048), so flags combine without overlap.
            /// </summary>
            public const ulong ARGS_PARAM_PID_CATALOG = 1 << 0;
            public const ulong ARGS_PARAM_DISK = 1 << 1;
            public const ulong ARGS_PARAM_CONTROLLER = 1 << 2;
            public const ulong ARGS_PARAM_DESCRIPTION = 1 << 3;
            public const ulong ARGS_PARAM_DN = 1 << 4;
            public const ulong ARGS_PARAM_MODEL = 1 << 5;
            public const ulong ARGS_PARAM_PID = 1 << 6;
            public const ulong ARGS_PARAM_SERIALNUMBER = 1 << 7;
            public const ulong ARGS_PARAM_VENDOR = 1 << 8;
            public const ulong ARGS_PARAM_HIERARCHY = 1 << 9;
            public const ulong ARGS_PARAM_FILTER = 1 << 10;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 1 << 11;

            public PidCatalog PidCatalog
            {
                get;
                set;
            }
            public string Disk
            {
                get;
                set;
            }
            public string Controller
            {
                get;
                set;
            }
            public string Description
            {
                get;
                set;
            }
            public string Dn
            {
                get;
                set;
            }
            public string Model
            {
                get;
                set;
            }
            public string Pid
            {
                get;
                set;
            }
            public string Serialnumber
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
