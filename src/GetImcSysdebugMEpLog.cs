/*
 * Queries sysdebugMEpLog objects from the connected server. GetCmdletArgs records bound parameters
 * as bits in BoundParameters. ProcessUcsRTask turns each args object into an AND of conditions,
 * ORs the args objects together, and sends one class-resolve request. A piped MgmtController both
 * supplies the connection handle and limits results to objects whose dn lies beneath its own.
 * Type, AdminState and Capacity accept only fixed, case-sensitive values, so PowerShell rejects
 * other values before any filter is built.
 */
using System.Management.Automation;
using System;
using System.Collections;

namespace Calranex.Imc.Cmdlets
{
    ///<summary>
    ///<para> The Get-ImcSysdebugMEpLog is a powershell cmdlet that is used to get sysdebugMEpLog managed objects from UCS Server.</para>
    ///</summary>
    ///<remarks>
    ///<para> To invoke a powershell cmdlet, the user will have to open a secure session with UCS server</para>
    ///</remarks>
    [Cmdlet(VerbsCommon.Get, "ImcSysdebugMEpLog", DefaultParameterSetName = "All")]
    [OutputType(typeof(ManagedObject))]
    [OutputType(typeof(SysdebugMEpLog))]
    public class GetImcSysdebugMEpLog : UcsRConnCmdlet
    {
        #region Cmdlet Parameters
        private const string VERB = "Get";
        private const string NOUN = "ImcSysdebugMEpLog";

        /// <summary>
        /// Mandatory only in the MgmtController parameter set and accepted from the pipeline. In
        /// the default All set it is absent, and results are not limited to one controller.
        /// </summary>
        [Parameter(ParameterSetName = "MgmtController", Mandatory = true, ValueFromPipeline = true)]
        public MgmtController MgmtController
        {
            get { return mgmtController; }
            set { this.mgmtController = value; }
        }
        private MgmtController mgmtController;

        /// <summary>
        /// Position 1 allows the id to be passed without its name. It is compared as text in an
        /// equality condition.
        /// </summary>
        [Parameter(Position = 1)]
        [ValidateRange(0, 8)]
        public string Id
        {
            get { return id; }
            set { this.id = value; }
        }
        private string id;

        /// <summary>
        /// IgnoreCase = false means only the exact spellings OBFL, SEL and Syslog pass validation.
        /// Position 2 lets it follow the id without a name.
        /// </summary>
        [Parameter(Position = 2)]
        [ValidateSet(new string[] { "OBFL", "SEL", "Syslog" }, IgnoreCase = false)]
        public string Type
        {
            get { return type; }
            set { this.type = value; }
        }
        private string type;

        /// <summary>
        /// The chosen value only becomes an equality condition on adminState; this cmdlet reads and
        /// changes nothing on the object.
        /// </summary>
        [Parameter]
        [ValidateSet(new string[] { "backup", "clear", "policy" }, IgnoreCase = false)]
        public string AdminState
        {
            get { return adminState; }
            set { this.adminState = value; }
        }
        private string adminState;

        /// <summary>
        /// The set is case-sensitive, so very-low must be written in lower case with its hyphen.
        /// </summary>
        [Parameter]
        [ValidateSet(new string[] { "available", "full", "low", "unknown", "very-low" }, IgnoreCase = false)]
        public string Capacity
        {
            get { return capacity; }
            set { this.capacity = value; }
        }
        private string capacity;

        /// <summary>
        /// Exact match on the object's own dn, separate from the beneath-the-controller match built
        /// from MgmtController.
        /// </summary>
        [Parameter]
        [Dn]
        [ValidateLengthAttribute(0, 255)]
        public string Dn
        {
            get { return dn; }
            set { this.dn = value; }
        }
        private string dn;

        /// <summary>
        /// Only whether this switch is bound is checked; its value is never read.
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get { return hierarchy; }
            set { this.hierarchy = value; }
        }
        private SwitchParameter hierarchy;

        [Parameter]
        public string Filter
        {
            get { return filter; }
            set { this.filter = value; }
        }
        private string filter;

        /// <summary>
        /// Extra equality conditions, keyed by property name with the first letter lower-cased when
        /// the filter is built.
        /// </summary>
        [Parameter]
        public Hashtable XtraProperty
        {
            get { return xtraProperty; }
            set { this.xtraProperty = value; }
        }
        private Hashtable xtraProperty;

        #endregion Cmdlet Parameters

        #region Cmdlet Parameter Used to Implement Process Inteface
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }
        /// <summary>
        /// Example: a single args object with Type SEL and Capacity full yields And(capacity=full,
        /// type=SEL), passed through the component-limit helper. That And is the Or's only child,
        /// so it goes straight into the FilterFilter.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            OrFilter oFilter = new OrFilter();

            for (int i = 0; i < cmdletArgs.Length; ++i)
            {
                GetImcSysdebugMEpLogArgs args = cmdletArgs[i] as GetImcSysdebugMEpLogArgs;
                string parentDn = null;
                // Set only when a controller was bound; its Dn feeds the wildcard condition below.
                if (args.IsBound(GetImcSysdebugMEpLogArgs.ARGS_PARAM_MGMT_CONTROLLER))
                {
                    parentDn = args.MgmtController.Dn;
                }
                AndFilter andFilter = new AndFilter();
                if (args.IsBound(GetImcSysdebugMEpLog.GetImcSysdebugMEpLogArgs.ARGS_PARAM_ADMIN_STATE))
                {
                    andFilter.AddChild(new EqFilter() { Class = "sysdebugMEpLog", Property = "adminState", Value = args.AdminState.ToString() });
                }
                if (args.IsBound(GetImcSysdebugMEpLog.GetImcSysdebugMEpLogArgs.ARGS_PARAM_CAPACITY))
                {
                    andFilter.AddChild(new EqFilter() { Class = "sysdebugMEpLog", Property = "capacity", Value = args.Capacity.ToString() });
                }
                if (args.IsBound(GetImcSysdebugMEpLog.GetImcSysdebugMEpLogArgs.ARGS_PARAM_DN))
                {
                    andFilter.AddChild(new EqFilter() { Class = "sysdebugMEpLog", Property = "dn", Value = args.Dn.ToString() });
                }
                if (args.IsBound(GetImcSysdebugMEpLog.GetImcSysdebugMEpLogArgs.ARGS_PARAM_ID))
                {
                    andFilter.AddChild(new EqFilter() { Class = "sysdebugMEpLog", Property = "id", Value = args.Id.ToString() });
                }
                if (args.IsBound(GetImcSysdebugMEpLog.GetImcSysdebugMEpLogArgs.ARGS_PARAM_TYPE))
                {
                    andFilter.AddChild(new EqFilter() { Class = "sysdebugMEpLog", Property = "type", Value = args.Type.ToString() });
                }
                if (args.IsBound(GetImcSysdebugMEpLog.GetImcSysdebugMEpLogArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // Empty keys are skipped, a null value is compared as the empty string, and
                    // the key's first letter is lower-cased to form the property name.
                    foreach (string key in args.XtraProperty.Keys)
                    {
                        if (!string.IsNullOrEmpty(key))
                        {
                            andFilter.AddChild(new EqFilter()
                            {
                                Class = "sysdebugMEpLog",
                                Property = CmdletUtils.FirstCharLower(key),
                                Value = (args.XtraProperty[key] == null) ? "" : args.XtraProperty[key].ToString()
                            });
                        }
                    }
                }
                // An anchored, escaped prefix with a trailing slash: only objects strictly beneath
                // the controller's dn match, not the controller itself.
                if (!string.IsNullOrEmpty(parentDn))
                {
                    andFilter.AddChild(new WcardFilter()
                    {
                        Class = "sysdebugMEpLog",
                        Property = "dn",
                        Value = "^" + System.Text.RegularExpressions.Regex.Escape(parentDn) + "/"
                    });
                }
                if (args.IsBound(GetImcSysdebugMEpLog.GetImcSysdebugMEpLogArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter filter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "sysdebugMEpLog");
                    CmdletUtils.FixFilter(filter, "sysdebugMEpLog");
                    andFilter.AddChild(filter);
                }
                // More than one condition goes through the component-limit helper. A lone
                // condition is added bare, and none at all leaves this args object out of the Or.
                if (andFilter.GetChildCount() > 1)
                {
                    oFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
                }
                else if (andFilter.GetChildCount() == 1)
                {
                    foreach (AbstractFilter childFilter in andFilter.GetChild<AbstractFilter>())
                    {
                        oFilter.AddChild(childFilter);
                    }
                }
            }
            {
                // Null when no args object produced a condition, and is passed on as null.
                FilterFilter filter = null;
                if (oFilter.GetChildCount() > 1)
                {
                    filter = new FilterFilter();
                    filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, oFilter));
                }
                else if (oFilter.GetChildCount() == 1)
                {
                    filter = new FilterFilter();
                    foreach (AbstractFilter childFilter in oFilter.GetChild<AbstractFilter>())
                    {
                        filter.AddChild(childFilter);
                    }
                }
                // Hierarchy comes from the first args object only and applies to the whole
                // request.
                GetImcSysdebugMEpLogArgs commandArgs = cmdletArgs[0] as GetImcSysdebugMEpLogArgs;
                ConfigResolveClass cfgResolveClass = MethodFactory.ConfigResolveClass(
                    hUcs,
                    "sysdebugMEpLog",
                    filter, 
                    (commandArgs.IsBound(GetImcSysdebugMEpLogArgs.ARGS_PARAM_HIERARCHY)) ? "true" : "false",
                    cb.DumpXml);
                CmdletUtils.HandleConfigResolveClass<SysdebugMEpLog>(task, hUcs, cfgResolveClass, cb);
            }
        }
        #endregion
        #region Cmdlet parameter used to marshal code
        /// <summary>
        /// Each ARGS_PARAM constant is a distinct power of two, so testing one bit in
        /// BoundParameters never matches another parameter. The string constants name the two
        /// parameter sets.
        /// </summary>
        protected class GetImcSysdebugMEpLogArgs : UcsRConnCmdlet.UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_MGMT_CONTROLLER = "MgmtController";
            public const ulong ARGS_PARAM_MGMT_CONTROLLER = 0x00000001;
            public const ulong ARGS_PARAM_ID = 0x00000002;
            public const ulong ARGS_PARAM_TYPE = 0x00000004;
            public const ulong ARGS_PARAM_ADMIN_STATE = 0x00000008;
            public const ulong ARGS_PARAM_CAPACITY = 0x00000010;
            public const ulong ARGS_PARAM_DN = 0x00000020;
            public const ulong ARGS_PARAM_HIERARCHY = 0x00000040;
            public const ulong ARGS_PARAM_FILTER = 0x00000080;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x00000100;
            public MgmtController MgmtController { get; set; }
            public string Id { get; set; }
            public string Type { get; set; }
            public string AdminState { get; set; }
            public string Capacity { get; set; }
            public string Dn { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }
        #endregion Cmdlet parameter used to marshal code
        #region Cmdlet Overrides
        /// <summary>
        /// Used to process parameter that do not belong to a parameter set and their value
        /// came from pipe line by propert name.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            // Copies each bound parameter and sets its bit. A parameter left unbound keeps its
            // default and adds no condition later.
            GetImcSysdebugMEpLogArgs args = new GetImcSysdebugMEpLogArgs();
            args.ParameterSetName = this.ParameterSetName;
            if (IsBound("MgmtController"))
            {
                args.MgmtController = mgmtController;
                args.BoundParameters |= GetImcSysdebugMEpLogArgs.ARGS_PARAM_MGMT_CONTROLLER;
            }
            if (IsBound("Id"))
            {
                args.Id = this.id;
                args.BoundParameters |= GetImcSysdebugMEpLogArgs.ARGS_PARAM_ID;
            }
            if (IsBound("Type"))
            {
                args.Type = this.type;
                args.BoundParameters |= GetImcSysdebugMEpLogArgs.ARGS_PARAM_TYPE;
            }
            if (IsBound("AdminState"))
            {
                args.AdminState = this.adminState;
                args.BoundParameters |= GetImcSysdebugMEpLogArgs.ARGS_PARAM_ADMIN_STATE;
            }
            if (IsBound("Capacity"))
            {
                args.Capacity = this.capacity;
                args.BoundParameters |= GetImcSysdebugMEpLogArgs.ARGS_PARAM_CAPACITY;
            }
            if (IsBound("Dn"))
            {
                args.Dn = this.dn;
                args.BoundParameters |= GetImcSysdebugMEpLogArgs.ARGS_PARAM_DN;
            }
            if (IsBound("Hierarchy"))
            {
                args.Hierarchy = this.hierarchy;
                args.BoundParameters |= GetImcSysdebugMEpLogArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                args.Filter = this.filter;
                args.BoundParameters |= GetImcSysdebugMEpLogArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                args.XtraProperty = this.XtraProperty;
                args.BoundParameters |= GetImcSysdebugMEpLogArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return args;
        }

        /// <summary>
        /// Used to derive UCS instance from MO's passed as value for parameters e.g. -MO
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            // Prefers the piped controller's handle so the request targets that controller's
            // server; null means no handle is derived here.
            if (mgmtController != null && mgmtController.GetHandle() != null)
                return new ImcHandle[] { mgmtController.GetHandle() };
            return null;
        }
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            // cb also supplies the DumpXml setting used when the request is built.
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }

        #endregion Cmdlet Overrides
    }
}
