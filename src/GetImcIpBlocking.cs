/*
 * Retrieves ipBlocking managed objects as a PowerShell Get cmdlet, optionally limited to those
 * under a MgmtIf object given by parameter or from the pipeline. GetCmdletArgs records the bound
 * parameters in a GetImcIpBlockingArgs object with a bit mask. ProcessUcsRTask turns each args
 * object into an AND of equality predicates, a dn prefix match on the parent and the parsed Filter
 * text. It ORs these ANDs together and sends one ConfigResolveClass request. DeductImcHandle lets
 * a bound MgmtIf supply its own handle.
 */
namespace Calranex.Imc.Cmdlets
{
    using System;
    using System.Collections;
    using System.Management.Automation;
    using System.Xml.Serialization;
    using System.Text.RegularExpressions;
    using Calranex.Imc;

    /// <summary>
    ///	<para>The Get-ImcIpBlocking cmdlet returns one or more managed objects of class ipBlocking. </para>
    ///	<para>The managed object is either displayed to the PowerShell console, or to an XML file specified by parameter. </para>
    ///	<para>ipBlocking managed object properties</para>
    ///	<para>     description</para>
    ///	<para>     dn</para>
    ///	<para>     enable</para>
    ///	<para>     failCount</para>
    ///	<para>     failWindow</para>
    ///	<para>     penaltyTime</para>
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcIpBlocking", DefaultParameterSetName = "All")]
    [OutputType(typeof (IpBlocking), typeof (ManagedObject))]
    public class GetImcIpBlocking : UcsRConnCmdlet
    {
        private const string VERB = VerbsCommon.Get;
        private const string NOUN = "ImcIpBlocking";

        /// <summary>
        /// Set only in the MgmtIf parameter set, where it is mandatory. Its Dn scopes the query and
        /// its handle can be deduced.
        /// </summary>
        private MgmtIf mgmtIf;
        private string description;
        private string dn;
        private string enable;
        /// <summary>
        /// Unsigned numeric parameters. Their default of 0 lies outside the validated ranges, but
        /// it is never queried unless the parameter is bound.
        /// </summary>
        private uint failCount;
        private uint failWindow;
        private uint penaltyTime;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;

        protected class GetImcIpBlockingArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            /// <summary>
            /// Second parameter set, chosen by binding MgmtIf; "All" is the default set.
            /// </summary>
            public const string ARGS_PARAM_SET_MGMT_IF = "MgmtIf";
            /// <summary>
            /// Distinct bits from 1 &lt;&lt; 0 = 1 to 1 &lt;&lt; 9 = 512, one per parameter, so
            /// OR-ing them into BoundParameters keeps parameters apart.
            /// </summary>
            public const UInt64 ARGS_PARAM_MGMT_IF = 1 << 0;
            public const UInt64 ARGS_PARAM_DESCRIPTION = 1 << 1;
            public const UInt64 ARGS_PARAM_DN = 1 << 2;
            public const UInt64 ARGS_PARAM_ENABLE = 1 << 3;
            public const UInt64 ARGS_PARAM_FAIL_COUNT = 1 << 4;
            public const UInt64 ARGS_PARAM_FAIL_WINDOW = 1 << 5;
            public const UInt64 ARGS_PARAM_PENALTY_TIME = 1 << 6;
            public const UInt64 ARGS_PARAM_HIERARCHY = 1 << 7;
            public const UInt64 ARGS_PARAM_FILTER = 1 << 8;
            public const UInt64 ARGS_PARAM_XTRA_PROPERTY = 1 << 9;

            public MgmtIf MgmtIf { get; set; }
            public String Description { get; set; }
            public String Dn { get; set; }
            public String Enable { get; set; }
            public UInt32 FailCount { get; set; }
            public UInt32 FailWindow { get; set; }
            public UInt32 PenaltyTime { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public String Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }

        /// <summary>
        /// Every connection and args object gets the CombineArgs task type, and ProcessUcsRTask
        /// accepts the resulting array.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Builds one filter for all args: each args object's bound properties, parent scope and
        /// Filter text are ANDed, and the ANDs are ORed. Two piped MgmtIf objects with no other
        /// parameters give two one-child ANDs, which unwrap to OR(scope under first, scope under
        /// second).
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            OrFilter orFilter = new OrFilter();
            foreach (UcsRCmdletArgs cmdletArg in cmdletArgs)
            {
                GetImcIpBlockingArgs args = cmdletArg as GetImcIpBlockingArgs;

                String parentDn = null;

                // Only the MgmtIf set binds this. Its Dn becomes the scope prefix below, and a
                // null or empty Dn leaves this invocation unscoped.
                if (args.IsBound(GetImcIpBlockingArgs.ARGS_PARAM_MGMT_IF))
                {
                    parentDn = args.MgmtIf.Dn;
                }

                AndFilter andFilter = new AndFilter();

                if (args.IsBound(GetImcIpBlockingArgs.ARGS_PARAM_DESCRIPTION))
                {
                    andFilter.AddChild(new EqFilter() { Class = "ipBlocking", Property = "description", Value = args.Description.ToString() });
                }
                if (args.IsBound(GetImcIpBlockingArgs.ARGS_PARAM_DN))
                {
                    andFilter.AddChild(new EqFilter() { Class = "ipBlocking", Property = "dn", Value = args.Dn.ToString() });
                }
                // The spelling that passed the case-sensitive ValidateSet is sent unchanged.
                if (args.IsBound(GetImcIpBlockingArgs.ARGS_PARAM_ENABLE))
                {
                    andFilter.AddChild(new EqFilter() { Class = "ipBlocking", Property = "enable", Value = args.Enable.ToString() });
                }
                // Numeric parameters are sent as decimal text, so a FailCount of 5 becomes "5".
                if (args.IsBound(GetImcIpBlockingArgs.ARGS_PARAM_FAIL_COUNT))
                {
                    andFilter.AddChild(new EqFilter() { Class = "ipBlocking", Property = "failCount", Value = args.FailCount.ToString() });
                }
                if (args.IsBound(GetImcIpBlockingArgs.ARGS_PARAM_FAIL_WINDOW))
                {
                    andFilter.AddChild(new EqFilter() { Class = "ipBlocking", Property = "failWindow", Value = args.FailWindow.ToString() });
                }
                if (args.IsBound(GetImcIpBlockingArgs.ARGS_PARAM_PENALTY_TIME))
                {
                    andFilter.AddChild(new EqFilter() { Class = "ipBlocking", Property = "penaltyTime", Value = args.PenaltyTime.ToString() });
                }
                // One EqFilter per entry. Null or empty keys are skipped, a non-string key fails
                // the cast, and a null value is sent as an empty string.
                if (args.IsBound(GetImcIpBlockingArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    foreach (string key in args.XtraProperty.Keys)
                    {
                        if (String.IsNullOrEmpty(key))
                        {
                            continue;
                        }
                        andFilter.AddChild(new EqFilter()
                        {
                            Class = "ipBlocking",
                            Property = CmdletUtils.FirstCharLower(key),
                            Value = (args.XtraProperty[key] == null) ? "" : args.XtraProperty[key].ToString()
                        });
                    }
                }
                // Restricts dn to children of the parent with a wildcard pattern. Regex.Escape
                // neutralises regex characters in the parent dn, and the trailing slash excludes
                // the parent itself and any sibling that shares a prefix. For parentDn p.1 the
                // pattern is ^p\.1/, which matches p.1/x but not p.10/x.
                if (!String.IsNullOrEmpty(parentDn))
                {
                    andFilter.AddChild(new WcardFilter()
                    {
                        Class = "ipBlocking",
                        Property = "dn",
                        Value = "^" + Regex.Escape(parentDn) + "/"
                    });
                }
                // The parsed Filter expression is added as one child, so it is ANDed with the
                // scope and property predicates.
                if (args.IsBound(GetImcIpBlockingArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter abstractFilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "ipBlocking");
                    CmdletUtils.FixFilter(abstractFilter, "ipBlocking");
                    andFilter.AddChild(abstractFilter);
                }
                // An AND with several children is kept after the component-limit check, a single
                // child moves up unwrapped, and an empty AND contributes nothing.
                if (andFilter.GetChildCount() > 1)
                {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
                }
                else if (andFilter.GetChildCount() == 1)
                {
                    foreach (AbstractFilter f in andFilter.GetChild<AbstractFilter>())
                    {
                        orFilter.AddChild(f);
                    }
                }
            }

            // A null filterFilter sends the request with no filter. A single OR branch is placed
            // directly inside the FilterFilter.
            FilterFilter filterFilter = null;
            if (orFilter.GetChildCount() > 1)
            {
                filterFilter = new FilterFilter();
                filterFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
            }
            else if (orFilter.GetChildCount() == 1)
            {
                filterFilter = new FilterFilter();
                foreach (AbstractFilter f in orFilter.GetChild<AbstractFilter>())
                {
                    filterFilter.AddChild(f);
                }
            }

            // Hierarchy comes from the first args object only, and binding counts rather than the
            // switch value.
            GetImcIpBlockingArgs _args = cmdletArgs[0] as GetImcIpBlockingArgs;
            ConfigResolveClass cmd = MethodFactory.ConfigResolveClass(
                hUcs,
                "ipBlocking",
                filterFilter,
                (_args.IsBound(GetImcIpBlockingArgs.ARGS_PARAM_HIERARCHY)) ? "true" : "false",
                cb.DumpXml);

            // The response is handled as IpBlocking objects.
            CmdletUtils.HandleConfigResolveClass<IpBlocking>(task, hUcs, cmd, cb);
        }

        /// <summary>
        ///<para>Type: Calranex.Imc.MgmtIf</para> 
        /// </summary>
        [Parameter(ParameterSetName = "MgmtIf", Mandatory = true, ValueFromPipeline = true)]
        public MgmtIf MgmtIf
        {
            // Accepted from the pipeline, so each piped object is bound here in turn, and each
            // produces its own args object through GetCmdletArgs.
            get { return mgmtIf; }
            set { mgmtIf = value; }
        }
        ///<summary>
        ///<para>Available filter operators for the string fields :</para>
        ///<para>         ==, !=, contains, cont, and co</para> 
        ///</summary>
        [Parameter]
        public String Description
        {
            get { return description; }
            set { description = value; }
        }
        ///<summary>
        ///<para>Available filter operators for the string fields :</para>
        ///<para>         ==, !=, contains, cont, and co</para> 
        ///</summary>
        [Parameter]
        [ValidateLength(0, 255)]
        [Dn]
        public String Dn
        {
            get { return dn; }
            set { dn = value; }
        }
        ///<summary>
        ///<para>Available filter operators for the string fields :</para>
        ///<para>         ==, !=, contains, cont, and co</para> 
        ///</summary>
        [Boolean(true, true, false, false)]
        [Parameter]
        [ValidateSet(new String[] { "No", "Yes", "false", "no", "true", "yes" }, IgnoreCase = false)]
        public String Enable
        {
            get { return enable; }
            set { enable = value; }
        }
        ///<summary>
        ///<para>Available filter operators for the uint fields :</para>
        ///<para>         ==, !=, &gt;, &lt;, &gt;=, and &lt;=</para> 
        ///</summary>
        [Parameter]
        [ValidateRange(3, 10)]
        public uint FailCount
        {
            // ValidateRange rejects values outside 3 to 10 before the setter runs, so a FailCount
            // filter can only ask for that range.
            get { return failCount; }
            set { failCount = value; }
        }
        ///<summary>
        ///<para>Available filter operators for the uint fields :</para>
        ///<para>         ==, !=, &gt;, &lt;, &gt;=, and &lt;=</para> 
        ///</summary>
        [Parameter]
        [ValidateRange(60, 120)]
        public uint FailWindow
        {
            // Only 60 to 120 passes validation.
            get { return failWindow; }
            set { failWindow = value; }
        }
        ///<summary>
        ///<para>Available filter operators for the uint fields :</para>
        ///<para>         ==, !=, &gt;, &lt;, &gt;=, and &lt;=</para> 
        ///</summary>
        [Parameter]
        [ValidateRange(300, 900)]
        public uint PenaltyTime
        {
            // Only 300 to 900 passes validation.
            get { return penaltyTime; }
            set { penaltyTime = value; }
        }
        /// <summary>
        /// Returns the managed objects together with their child objects.
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get { return hierarchy; }
            set { hierarchy = value; }
        }
        /// <summary>
        /// A String list of filter predicates separated by and, or. It enables you to select managed objects on the basis of properties.
        /// </summary>
        [Parameter]
        public String Filter
        {
            get { return filter; }
            set { filter = value; }
        }
        /// <summary>
        /// A Hashtable in which the Key is a named property of managed objects of this managed object class.You can enter the name in either the Calranex.Imc.IpBlocking or the XML file format.       You can use the same named property multiple times in one hashtable. All named properties are ANDed to each other. 
        /// </summary>
        [Parameter]
        public Hashtable XtraProperty
        {
            get { return xtraProperty; }
            set { xtraProperty = value; }
        }

        /// <summary>
        /// Copies each parameter bound by name into a fresh args object and sets its bit;
        /// ProcessUcsRTask later reads only the Dn of MgmtIf.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcIpBlockingArgs args = new GetImcIpBlockingArgs();
            // The parameter set name travels with the args, so "MgmtIf" or "All" is known later.
            args.ParameterSetName = ParameterSetName;
            if (IsBound("MgmtIf"))
            {
                args.MgmtIf = mgmtIf;
                args.BoundParameters |= GetImcIpBlockingArgs.ARGS_PARAM_MGMT_IF;
            }
            if (IsBound("Description"))
            {
                args.Description = description;
                args.BoundParameters |= GetImcIpBlockingArgs.ARGS_PARAM_DESCRIPTION;
            }
            if (IsBound("Dn"))
            {
                args.Dn = dn;
                args.BoundParameters |= GetImcIpBlockingArgs.ARGS_PARAM_DN;
            }
            if (IsBound("Enable"))
            {
                args.Enable = enable;
                args.BoundParameters |= GetImcIpBlockingArgs.ARGS_PARAM_ENABLE;
            }
            if (IsBound("FailCount"))
            {
                args.FailCount = failCount;
                args.BoundParameters |= GetImcIpBlockingArgs.ARGS_PARAM_FAIL_COUNT;
            }
            if (IsBound("FailWindow"))
            {
                args.FailWindow = failWindow;
                args.BoundParameters |= GetImcIpBlockingArgs.ARGS_PARAM_FAIL_WINDOW;
            }
            if (IsBound("PenaltyTime"))
            {
                args.PenaltyTime = penaltyTime;
                args.BoundParameters |= GetImcIpBlockingArgs.ARGS_PARAM_PENALTY_TIME;
            }
            if (IsBound("Hierarchy"))
            {
                args.Hierarchy = hierarchy;
                args.BoundParameters |= GetImcIpBlockingArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                args.Filter = filter;
                args.BoundParameters |= GetImcIpBlockingArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                args.XtraProperty = xtraProperty;
                args.BoundParameters |= GetImcIpBlockingArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return args;
        }

        /// <summary>
        /// When a bound MgmtIf carries a handle, that handle is returned as a one-element array.
        /// Otherwise the method returns null, for example when MgmtIf is unbound or has no handle.
        /// GetHandle is called twice: once to test and once to return.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if (mgmtIf != null && mgmtIf.GetHandle() != null)
            {
                return new ImcHandle[] { mgmtIf.GetHandle() };
            }
            return null;
        }

        /// <summary>
        /// Forwards to the static worker with this cmdlet's control block cb.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
