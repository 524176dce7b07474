/*
 * Retrieves iodSnapshotStatus managed objects as a PowerShell Get cmdlet and turns the bound
 * parameters into one server-side query filter. GetCmdletArgs copies each bound parameter into a
 * GetImcIodSnapshotStatusArgs object and sets that parameter's bit in a mask. ProcessUcsRTask then
 * takes an array of these args objects. For each args object it ANDs equality predicates,
 * extra-property predicates and the parsed Filter text, then ORs these ANDs together. It wraps the
 * result in a FilterFilter, sends it in one ConfigResolveClass request and passes the response to
 * HandleConfigResolveClass.
 */
namespace Calranex.Imc.Cmdlets
{
    using System;
    using System.Collections;
    using System.Management.Automation;
    using System.Xml.Serialization;
    using Calranex.Imc;

    /// <summary>
    ///	<para>The Get-ImcIodSnapshotStatus cmdlet returns one or more managed objects of class iodSnapshotStatus. </para>
    ///	<para>The managed object is either displayed to the PowerShell console, or to an XML file specified by parameter. </para>
    ///	<para>iodSnapshotStatus managed object properties</para>
    ///	<para>     currentStatus</para>
    ///	<para>     currentTime</para>
    ///	<para>     dn</para>
    ///	<para>     iodImageVersion</para>
    ///	<para>     remoteShareFile</para>
    ///	<para>     remoteShareIp</para>
    ///	<para>     remoteSharePath</para>
    ///	<para>     runningTime</para>
    ///	<para>     snapshotCancelOp</para>
    ///	<para>     snapshotReport</para>
    ///	<para>     startTime</para>
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcIodSnapshotStatus", DefaultParameterSetName = "All")]
    [OutputType(typeof (IodSnapshotStatus), typeof (ManagedObject))]
    public class GetImcIodSnapshotStatus : UcsRConnCmdlet
    {
        /// <summary>
        /// Verb and noun from the Cmdlet attribute, kept as constants.
        /// </summary>
        private const string VERB = VerbsCommon.Get;
        private const string NOUN = "ImcIodSnapshotStatus";

        /// <summary>
        /// Backing fields for the parameter properties below. GetCmdletArgs copies a field only
        /// when its parameter was bound, so an unbound field keeps its default and never reaches a
        /// query.
        /// </summary>
        private string currentStatus;
        private string currentTime;
        private string dn;
        private string iodImageVersion;
        private string remoteShareFile;
        private string remoteShareIp;
        private string remoteSharePath;
        private string runningTime;
        private string snapshotCancelOp;
        private string snapshotReport;
        private string startTime;
        private SwitchParameter hierarchy;
        /// <summary>
        /// Raw predicate text, parsed only later in ProcessUcsRTask by
        /// CmdletUtils.ConvertToAbstractFilter against this class.
        /// </summary>
        private string filter;
        /// <summary>
        /// Pairs of property name and value; each entry with a non-empty key becomes one more
        /// equality predicate.
        /// </summary>
        private Hashtable xtraProperty;

        /// <summary>
        /// Carries one invocation's bound values from GetCmdletArgs to ProcessUcsRTask.
        /// BoundParameters holds one bit per parameter, so a parameter that was never given can be
        /// told apart from one bound to a default value.
        /// </summary>
        protected class GetImcIodSnapshotStatusArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            /// <summary>
            /// Each flag is a distinct bit, from 1 &lt;&lt; 0 = 1 up to 1 &lt;&lt; 13 = 8192, so
            /// OR-ing flags into BoundParameters never mixes two parameters. A new parameter needs
            /// the next unused shift.
            /// </summary>
            public const UInt64 ARGS_PARAM_CURRENT_STATUS = 1 << 0;
            public const UInt64 ARGS_PARAM_CURRENT_TIME = 1 << 1;
            public const UInt64 ARGS_PARAM_DN = 1 << 2;
            public const UInt64 ARGS_PARAM_IOD_IMAGE_VERSION = 1 << 3;
            public const UInt64 ARGS_PARAM_REMOTE_SHARE_FILE = 1 << 4;
            public const UInt64 ARGS_PARAM_REMOTE_SHARE_IP = 1 << 5;
            public const UInt64 ARGS_PARAM_REMOTE_SHARE_PATH = 1 << 6;
            public const UInt64 ARGS_PARAM_RUNNING_TIME = 1 << 7;
            public const UInt64 ARGS_PARAM_SNAPSHOT_CANCEL_OP = 1 << 8;
            public const UInt64 ARGS_PARAM_SNAPSHOT_REPORT = 1 << 9;
            public const UInt64 ARGS_PARAM_START_TIME = 1 << 10;
            /// <summary>
            /// These three share the bit space with the attribute parameters but are handled on
            /// their own: Hierarchy only sets the request flag, while Filter and XtraProperty add
            /// predicates.
            /// </summary>
            public const UInt64 ARGS_PARAM_HIERARCHY = 1 << 11;
            public const UInt64 ARGS_PARAM_FILTER = 1 << 12;
            public const UInt64 ARGS_PARAM_XTRA_PROPERTY = 1 << 13;

            public String CurrentStatus { get; set; }
            public String CurrentTime { get; set; }
            public String Dn { get; set; }
            public String IodImageVersion { get; set; }
            public String RemoteShareFile { get; set; }
            public String RemoteShareIp { get; set; }
            public String RemoteSharePath { get; set; }
            public String RunningTime { get; set; }
            public String SnapshotCancelOp { get; set; }
            public String SnapshotReport { get; set; }
            public String StartTime { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public String Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }

        /// <summary>
        /// Every connection and args object gets the CombineArgs task type. ProcessUcsRTask is
        /// written to take several args objects at once.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Builds a single query for all given args. Within one args object the bound criteria are
        /// ANDed, and across args objects the ANDs are ORed, so an object is returned if it matches
        /// any one invocation. For example, two args objects with Dn=a and Dn=b each give a
        /// one-child AND, which is unwrapped, giving OR(dn=a, dn=b). An args object with no
        /// criteria adds nothing to the OR. If none adds anything, the request goes out with a null
        /// filter.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            OrFilter orFilter = new OrFilter();
            foreach (UcsRCmdletArgs cmdletArg in cmdletArgs)
            {
                // The as cast yields null for an args object of another type; the IsBound calls
                // below expect every element to be this class's args.
                GetImcIodSnapshotStatusArgs args = cmdletArg as GetImcIodSnapshotStatusArgs;

                // Collects this invocation's predicates, each tied to class iodSnapshotStatus and
                // one attribute name.
                AndFilter andFilter = new AndFilter();

                // Each bound string parameter becomes an EqFilter on its lower-camel attribute
                // name, and the value is sent exactly as typed.
                if (args.IsBound(GetImcIodSnapshotStatusArgs.ARGS_PARAM_CURRENT_STATUS))
                {
                    andFilter.AddChild(new EqFilter() { Class = "iodSnapshotStatus", Property = "currentStatus", Value = args.CurrentStatus.ToString() });
                }
                if (args.IsBound(GetImcIodSnapshotStatusArgs.ARGS_PARAM_CURRENT_TIME))
                {
                    andFilter.AddChild(new EqFilter() { Class = "iodSnapshotStatus", Property = "currentTime", Value = args.CurrentTime.ToString() });
                }
                if (args.IsBound(GetImcIodSnapshotStatusArgs.ARGS_PARAM_DN))
                {
                    andFilter.AddChild(new EqFilter() { Class = "iodSnapshotStatus", Property = "dn", Value = args.Dn.ToString() });
                }
                if (args.IsBound(GetImcIodSnapshotStatusArgs.ARGS_PARAM_IOD_IMAGE_VERSION))
                {
                    andFilter.AddChild(new EqFilter() { Class = "iodSnapshotStatus", Property = "iodImageVersion", Value = args.IodImageVersion.ToString() });
                }
                if (args.IsBound(GetImcIodSnapshotStatusArgs.ARGS_PARAM_REMOTE_SHARE_FILE))
                {
                    andFilter.AddChild(new EqFilter() { Class = "iodSnapshotStatus", Property = "remoteShareFile", Value = args.RemoteShareFile.ToString() });
                }
                if (args.IsBound(GetImcIodSnapshotStatusArgs.ARGS_PARAM_REMOTE_SHARE_IP))
                {
                    andFilter.AddChild(new EqFilter() { Class = "iodSnapshotStatus", Property = "remoteShareIp", Value = args.RemoteShareIp.ToString() });
                }
                if (args.IsBound(GetImcIodSnapshotStatusArgs.ARGS_PARAM_REMOTE_SHARE_PATH))
                {
                    andFilter.AddChild(new EqFilter() { Class = "iodSnapshotStatus", Property = "remoteSharePath", Value = args.RemoteSharePath.ToString() });
                }
                if (args.IsBound(GetImcIodSnapshotStatusArgs.ARGS_PARAM_RUNNING_TIME))
                {
                    andFilter.AddChild(new EqFilter() { Class = "iodSnapshotStatus", Property = "runningTime", Value = args.RunningTime.ToString() });
                }
                if (args.IsBound(GetImcIodSnapshotStatusArgs.ARGS_PARAM_SNAPSHOT_CANCEL_OP))
                {
                    andFilter.AddChild(new EqFilter() { Class = "iodSnapshotStatus", Property = "snapshotCancelOp", Value = args.SnapshotCancelOp.ToString() });
                }
                if (args.IsBound(GetImcIodSnapshotStatusArgs.ARGS_PARAM_SNAPSHOT_REPORT))
                {
                    andFilter.AddChild(new EqFilter() { Class = "iodSnapshotStatus", Property = "snapshotReport", Value = args.SnapshotReport.ToString() });
                }
                if (args.IsBound(GetImcIodSnapshotStatusArgs.ARGS_PARAM_START_TIME))
                {
                    andFilter.AddChild(new EqFilter() { Class = "iodSnapshotStatus", Property = "startTime", Value = args.StartTime.ToString() });
                }
                // Adds one EqFilter per hashtable entry. Keys are enumerated as strings, so a
                // non-string key fails the foreach cast, and null or empty keys are skipped. The
                // key passes through CmdletUtils.FirstCharLower to form the attribute name. A null
                // value becomes an empty string, so that predicate compares against empty.
                if (args.IsBound(GetImcIodSnapshotStatusArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    foreach (string key in args.XtraProperty.Keys)
                    {
                        if (String.IsNullOrEmpty(key))
                        {
                            continue;
                        }
                        andFilter.AddChild(new EqFilter()
                        {
                            Class = "iodSnapshotStatus",
                            Property = CmdletUtils.FirstCharLower(key),
                            Value = (args.XtraProperty[key] == null) ? "" : args.XtraProperty[key].ToString()
                        });
                    }
                }
                // The Filter text is parsed for this class, adjusted by FixFilter and added as one
                // child, so its whole expression is ANDed with the property predicates above.
                if (args.IsBound(GetImcIodSnapshotStatusArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter abstractFilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "iodSnapshotStatus");
                    CmdletUtils.FixFilter(abstractFilter, "iodSnapshotStatus");
                    andFilter.AddChild(abstractFilter);
                }
                // With two or more predicates the AND is kept and passed through
                // HandleFilterMaxComponentLimit with the handle. A single predicate moves straight
                // into the OR without the AND wrapper, and an empty AND is dropped. Binding
                // CurrentStatus and Dn gives a two-child AND that is kept.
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

            // Applies the same collapse one level up. Two or more OR branches stay under an OR,
            // after the component-limit check. A lone branch goes directly into the FilterFilter.
            // With no branches filterFilter stays null.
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

            // Hierarchy is read from the first args object only, so cmdletArgs needs at least one
            // element. Binding is what counts, not the switch value, so -Hierarchy:$false still
            // sends "true".
            GetImcIodSnapshotStatusArgs _args = cmdletArgs[0] as GetImcIodSnapshotStatusArgs;
            ConfigResolveClass cmd = MethodFactory.ConfigResolveClass(
                hUcs,
                "iodSnapshotStatus",
                filterFilter,
                (_args.IsBound(GetImcIodSnapshotStatusArgs.ARGS_PARAM_HIERARCHY)) ? "true" : "false",
                cb.DumpXml);

            // Sends the request through the handle and passes the response to the shared helper,
            // typed as IodSnapshotStatus, together with the task and control block.
            CmdletUtils.HandleConfigResolveClass<IodSnapshotStatus>(task, hUcs, cmd, cb);
        }

        ///<summary>
        ///<para>Available filter operators for the string fields :</para>
        ///<para>         ==, !=, contains, cont, and co</para> 
        ///</summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public String CurrentStatus
        {
            // Plain accessor pair; PowerShell checks the 0 to 510 length limit before the setter
            // runs.
            get { return currentStatus; }
            set { currentStatus = value; }
        }
        ///<summary>
        ///<para>Available filter operators for the string fields :</para>
        ///<para>         ==, !=, contains, cont, and co</para> 
        ///</summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public String CurrentTime
        {
            get { return currentTime; }
            set { currentTime = value; }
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
            // Dn allows at most 255 characters, a tighter limit than the other string parameters.
            get { return dn; }
            set { dn = value; }
        }
        ///<summary>
        ///<para>Available filter operators for the string fields :</para>
        ///<para>         ==, !=, contains, cont, and co</para> 
        ///</summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public String IodImageVersion
        {
            get { return iodImageVersion; }
            set { iodImageVersion = value; }
        }
        ///<summary>
        ///<para>Available filter operators for the string fields :</para>
        ///<para>         ==, !=, contains, cont, and co</para> 
        ///</summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public String RemoteShareFile
        {
            get { return remoteShareFile; }
            set { remoteShareFile = value; }
        }
        ///<summary>
        ///<para>Available filter operators for the string fields :</para>
        ///<para>         ==, !=, contains, cont, and co</para> 
        ///</summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public String RemoteShareIp
        {
            get { return remoteShareIp; }
            set { remoteShareIp = value; }
        }
        ///<summary>
        ///<para>Available filter operators for the string fields :</para>
        ///<para>         ==, !=, contains, cont, and co</para> 
        ///</summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public String RemoteSharePath
        {
            get { return remoteSharePath; }
            set { remoteSharePath = value; }
        }
        ///<summary>
        ///<para>Available filter operators for the string fields :</para>
        ///<para>         ==, !=, contains, cont, and co</para> 
        ///</summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public String RunningTime
        {
            get { return runningTime; }
            set { runningTime = value; }
        }
        ///<summary>
        ///<para>Description: Operation to cancel the log snapshot. </para> 
        ///<para>Available filter operators for the string fields :</para>
        ///<para>         ==, !=, contains, cont, and co</para> 
        ///</summary>
        [Boolean(true, true, false, false)]
        [Parameter]
        [ValidateSet(new String[] { "No", "Yes", "false", "no", "true", "yes" }, IgnoreCase = false)]
        public String SnapshotCancelOp
        {
            // ValidateSet is case-sensitive here, so only the six listed spellings pass, and the
            // chosen spelling is sent unchanged in the EqFilter: "Yes" stays "Yes".
            get { return snapshotCancelOp; }
            set { snapshotCancelOp = value; }
        }
        ///<summary>
        ///<para>Description: Snapshot upload action report. </para> 
        ///<para>Available filter operators for the string fields :</para>
        ///<para>         ==, !=, contains, cont, and co</para> 
        ///</summary>
        [Boolean(true, true, false, false)]
        [Parameter]
        [ValidateSet(new String[] { "No", "Yes", "false", "no", "true", "yes" }, IgnoreCase = false)]
        public String SnapshotReport
        {
            // Same six-spelling, case-sensitive rule as SnapshotCancelOp.
            get { return snapshotReport; }
            set { snapshotReport = value; }
        }
        ///<summary>
        ///<para>Available filter operators for the string fields :</para>
        ///<para>         ==, !=, contains, cont, and co</para> 
        ///</summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public String StartTime
        {
            get { return startTime; }
            set { startTime = value; }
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
        /// A Hashtable in which the Key is a named property of managed objects of this managed object class.You can enter the name in either the Calranex.Imc.IodSnapshotStatus or the XML file format.       You can use the same named property multiple times in one hashtable. All named properties are ANDed to each other. 
        /// </summary>
        [Parameter]
        public Hashtable XtraProperty
        {
            get { return xtraProperty; }
            set { xtraProperty = value; }
        }

        /// <summary>
        /// Copies each parameter bound by name into a fresh args object and sets its bit. The
        /// strings passed to IsBound are the property names.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcIodSnapshotStatusArgs args = new GetImcIodSnapshotStatusArgs();
            // The parameter set name is carried along; this cmdlet has only the "All" set.
            args.ParameterSetName = ParameterSetName;
            if (IsBound("CurrentStatus"))
            {
                args.CurrentStatus = currentStatus;
                args.BoundParameters |= GetImcIodSnapshotStatusArgs.ARGS_PARAM_CURRENT_STATUS;
            }
            if (IsBound("CurrentTime"))
            {
                args.CurrentTime = currentTime;
                args.BoundParameters |= GetImcIodSnapshotStatusArgs.ARGS_PARAM_CURRENT_TIME;
            }
            if (IsBound("Dn"))
            {
                args.Dn = dn;
                args.BoundParameters |= GetImcIodSnapshotStatusArgs.ARGS_PARAM_DN;
            }
            if (IsBound("IodImageVersion"))
            {
                args.IodImageVersion = iodImageVersion;
                args.BoundParameters |= GetImcIodSnapshotStatusArgs.ARGS_PARAM_IOD_IMAGE_VERSION;
            }
            if (IsBound("RemoteShareFile"))
            {
                args.RemoteShareFile = remoteShareFile;
                args.BoundParameters |= GetImcIodSnapshotStatusArgs.ARGS_PARAM_REMOTE_SHARE_FILE;
            }
            if (IsBound("RemoteShareIp"))
            {
                args.RemoteShareIp = remoteShareIp;
                args.BoundParameters |= GetImcIodSnapshotStatusArgs.ARGS_PARAM_REMOTE_SHARE_IP;
            }
            if (IsBound("RemoteSharePath"))
            {
                args.RemoteSharePath = remoteSharePath;
                args.BoundParameters |= GetImcIodSnapshotStatusArgs.ARGS_PARAM_REMOTE_SHARE_PATH;
            }
            if (IsBound("RunningTime"))
            {
                args.RunningTime = runningTime;
                args.BoundParameters |= GetImcIodSnapshotStatusArgs.ARGS_PARAM_RUNNING_TIME;
            }
            if (IsBound("SnapshotCancelOp"))
            {
                args.SnapshotCancelOp = snapshotCancelOp;
                args.BoundParameters |= GetImcIodSnapshotStatusArgs.ARGS_PARAM_SNAPSHOT_CANCEL_OP;
            }
            if (IsBound("SnapshotReport"))
            {
                args.SnapshotReport = snapshotReport;
                args.BoundParameters |= GetImcIodSnapshotStatusArgs.ARGS_PARAM_SNAPSHOT_REPORT;
            }
            if (IsBound("StartTime"))
            {
                args.StartTime = startTime;
                args.BoundParameters |= GetImcIodSnapshotStatusArgs.ARGS_PARAM_START_TIME;
            }
            if (IsBound("Hierarchy"))
            {
                args.Hierarchy = hierarchy;
                args.BoundParameters |= GetImcIodSnapshotStatusArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                args.Filter = filter;
                args.BoundParameters |= GetImcIodSnapshotStatusArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                args.XtraProperty = xtraProperty;
                args.BoundParameters |= GetImcIodSnapshotStatusArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return args;
        }

        /// <summary>
        /// No parameter of this cmdlet carries a handle, so none is deduced from the input.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            return null;
        }

        /// <summary>
        /// Forwards to the static worker with this cmdlet's control block cb, whose DumpXml setting
        /// goes into the request.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
