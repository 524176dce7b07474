/*
 * Builds one query filter from the cmdlet's parameters and sends a class-resolve request for
 * storageVirtualDriveWithDriveGroupSpace objects to the connected server. GetCmdletArgs copies
 * each bound parameter into an args object and sets one bit per parameter in BoundParameters.
 * ProcessUcsRTask later reads those bits, not the cmdlet fields, to decide which conditions to
 * add. Conditions within one args object are ANDed, the args objects handled together are ORed,
 * and the result is wrapped in a FilterFilter. A piped parent object supplies the connection
 * handle and limits results to objects under its dn.
 */
using System.Management.Automation;
using System.Collections;

namespace Calranex.Imc.Cmdlets
{
    ///<summary>
    ///<para> The Get-ImcStorageVirtualDriveWithDriveGroupSpace is a powershell cmdlet that is used to get storageVirtualDriveWithDriveGroupSpace managed objects from UCS Server.</para>
    ///</summary>
    ///<remarks>
    ///<para> To invoke a powershell cmdlet, the user will have to open a secure session with UCS server</para>
    ///</remarks>
    [Cmdlet(VerbsCommon.Get, "ImcStorageVirtualDriveWithDriveGroupSpace", DefaultParameterSetName = "All")]
    [OutputType(typeof(ManagedObject))]
    [OutputType(typeof(StorageVirtualDriveWithDriveGroupSpace))]
    public class GetImcStorageVirtualDriveWithDriveGroupSpace : UcsRConnCmdlet
    {
        #region Cmdlet Parameters
        private const string VERB = "Get";
        private const string NOUN = "ImcStorageVirtualDriveWithDriveGroupSpace";

        /// <summary>
        /// Mandatory only inside its own parameter set. In the default All set it is absent, so no
        /// parent restriction is added. Pipeline input lets parent objects be piped straight in.
        /// </summary>
        [Parameter(ParameterSetName = "StorageVirtualDriveCreatorUsingVirtualDriveGroup", Mandatory = true, ValueFromPipeline = true)]
        public StorageVirtualDriveCreatorUsingVirtualDriveGroup StorageVirtualDriveCreatorUsingVirtualDriveGroup
        {
            get { return storageVirtualDriveCreatorUsingVirtualDriveGroup; }
            set { this.storageVirtualDriveCreatorUsingVirtualDriveGroup = value; }
        }
        private StorageVirtualDriveCreatorUsingVirtualDriveGroup storageVirtualDriveCreatorUsingVirtualDriveGroup;

        /// <summary>
        /// Position 1 lets the id be given without the parameter name. Like the other string
        /// criteria, PowerShell checks the 510-character limit before the value reaches the setter.
        /// </summary>
        [Parameter(Position = 1)]
        [ValidateLengthAttribute(0, 510)]
        public string Id
        {
            get { return id; }
            set { this.id = value; }
        }
        private string id;

        /// <summary>
        /// Matched by exact equality on the object's own dn. The parent restriction instead matches
        /// everything beneath a dn.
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

        [Parameter]
        [ValidateLengthAttribute(0, 510)]
        public string Health
        {
            get { return health; }
            set { this.health = value; }
        }
        private string health;

        [Parameter]
        [ValidateLengthAttribute(0, 510)]
        public string MaxAvailableSpace
        {
            get { return maxAvailableSpace; }
            set { this.maxAvailableSpace = value; }
        }
        private string maxAvailableSpace;

        [Parameter]
        [ValidateLengthAttribute(0, 510)]
        public string Name
        {
            get { return name; }
            set { this.name = value; }
        }
        private string name;

        [Parameter]
        [ValidateLengthAttribute(0, 510)]
        public string RaidLevel
        {
            get { return raidLevel; }
            set { this.raidLevel = value; }
        }
        private string raidLevel;

        [Parameter]
        [ValidateLengthAttribute(0, 510)]
        public string UsedPhysicalDriveIds
        {
            get { return usedPhysicalDriveIds; }
            set { this.usedPhysicalDriveIds = value; }
        }
        private string usedPhysicalDriveIds;

        [Parameter]
        [ValidateLengthAttribute(0, 510)]
        public string VdStatus
        {
            get { return vdStatus; }
            set { this.vdStatus = value; }
        }
        private string vdStatus;

        /// <summary>
        /// Only whether this switch is bound matters: the request asks for hierarchy whenever the
        /// bit is set, and the switch value itself is never read.
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get { return hierarchy; }
            set { this.hierarchy = value; }
        }
        private SwitchParameter hierarchy;

        /// <summary>
        /// Free-form filter text, converted by CmdletUtils into a filter tree for this class and
        /// ANDed with the other criteria.
        /// </summary>
        [Parameter]
        public string Filter
        {
            get { return filter; }
            set { this.filter = value; }
        }
        private string filter;

        /// <summary>
        /// Extra property/value pairs matched by equality. The first character of each key is
        /// lower-cased to form the property name, so Foo and foo name the same property.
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
        /// <summary>
        /// Returns CombineArgs regardless of handle or args, so no per-call check is made here.
        /// ProcessUcsRTask accepts an array of args and merges them into one request.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }
        /// <summary>
        /// Example: one args object with Name and RaidLevel bound and another with only Id bound
        /// give Or(And(name, raidLevel), id), wrapped in a FilterFilter. An args object with
        /// nothing bound adds nothing to the Or.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            OrFilter oFilter = new OrFilter();

            for (int i = 0; i < cmdletArgs.Length; ++i)
            {
                GetImcStorageVirtualDriveWithDriveGroupSpaceArgs args = cmdletArgs[i] as GetImcStorageVirtualDriveWithDriveGroupSpaceArgs;
                // Stays null unless a parent object was supplied, in which case the wildcard dn
                // condition below is added.
                string parentDn = null;
                if (args.IsBound(GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_STORAGE_VIRTUAL_DRIVE_CREATOR_USING_VIRTUAL_DRIVE_GROUP))
                {
                    parentDn = args.StorageVirtualDriveCreatorUsingVirtualDriveGroup.Dn;
                }
                // Collects every condition for this one args object; all of them must hold
                // together.
                AndFilter andFilter = new AndFilter();
                if (args.IsBound(GetImcStorageVirtualDriveWithDriveGroupSpace.GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_DN))
                {
                    // Each condition names the class and compares the attribute as a string, taken
                    // from the value's ToString.
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveWithDriveGroupSpace", Property = "dn", Value = args.Dn.ToString() });
                }
                if (args.IsBound(GetImcStorageVirtualDriveWithDriveGroupSpace.GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_HEALTH))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveWithDriveGroupSpace", Property = "health", Value = args.Health.ToString() });
                }
                if (args.IsBound(GetImcStorageVirtualDriveWithDriveGroupSpace.GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_ID))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveWithDriveGroupSpace", Property = "id", Value = args.Id.ToString() });
                }
                if (args.IsBound(GetImcStorageVirtualDriveWithDriveGroupSpace.GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_MAX_AVAILABLE_SPACE))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveWithDriveGroupSpace", Property = "maxAvailableSpace", Value = args.MaxAvailableSpace.ToString() });
                }
                if (args.IsBound(GetImcStorageVirtualDriveWithDriveGroupSpace.GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_NAME))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveWithDriveGroupSpace", Property = "name", Value = args.Name.ToString() });
                }
                if (args.IsBound(GetImcStorageVirtualDriveWithDriveGroupSpace.GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_RAID_LEVEL))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveWithDriveGroupSpace", Property = "raidLevel", Value = args.RaidLevel.ToString() });
                }
                if (args.IsBound(GetImcStorageVirtualDriveWithDriveGroupSpace.GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_USED_PHYSICAL_DRIVE_IDS))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveWithDriveGroupSpace", Property = "usedPhysicalDriveIds", Value = args.UsedPhysicalDriveIds.ToString() });
                }
                if (args.IsBound(GetImcStorageVirtualDriveWithDriveGroupSpace.GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_VD_STATUS))
                {
                    andFilter.AddChild(new EqFilter() { Class = "storageVirtualDriveWithDriveGroupSpace", Property = "vdStatus", Value = args.VdStatus.ToString() });
                }
                if (args.IsBound(GetImcStorageVirtualDriveWithDriveGroupSpace.GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // Keys are enumerated as strings, so the hashtable must hold string keys.
                    // Empty keys are skipped, and a null value is compared as an empty string.
                    foreach (string key in args.XtraProperty.Keys)
                    {
                        if (!string.IsNullOrEmpty(key))
                        {
                            andFilter.AddChild(new EqFilter()
                            {
                                Class = "storageVirtualDriveWithDriveGroupSpace",
                                Property = CmdletUtils.FirstCharLower(key),
                                Value = (args.XtraProperty[key] == null) ? "" : args.XtraProperty[key].ToString()
                            });
                        }
                    }
                }
                // Restricts results to descendants of the parent. Regex.Escape neutralises regex
                // characters in the dn, and the trailing slash excludes the parent itself and
                // siblings that share a prefix. For example, sys/rack-unit-1 becomes
                // ^sys/rack-unit-1/, which matches sys/rack-unit-1/x but not sys/rack-unit-10/x.
                if (!string.IsNullOrEmpty(parentDn))
                {
                    andFilter.AddChild(new WcardFilter()
                    {
                        Class = "storageVirtualDriveWithDriveGroupSpace",
                        Property = "dn",
                        Value = "^" + System.Text.RegularExpressions.Regex.Escape(parentDn) + "/"
                    });
                }
                // FixFilter runs on the converted tree before it joins the And, so the user's
                // filter is adjusted for this class first.
                if (args.IsBound(GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter filter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "storageVirtualDriveWithDriveGroupSpace");
                    CmdletUtils.FixFilter(filter, "storageVirtualDriveWithDriveGroupSpace");
                    andFilter.AddChild(filter);
                }
                // Two or more conditions go through HandleFilterMaxComponentLimit with the handle.
                // A single condition is added bare, which avoids a one-child And. Zero conditions
                // add nothing to the Or.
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
                // Remains null when no args object contributed a condition, and is then passed to
                // ConfigResolveClass as null.
                FilterFilter filter = null;
                // Same shaping as for each args object: a multi-child Or goes through the
                // component-limit helper, while a single child is placed directly inside the
                // FilterFilter.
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
                // Hierarchy is read only from the first args object, so that one setting applies
                // to the whole combined request.
                GetImcStorageVirtualDriveWithDriveGroupSpaceArgs commandArgs = cmdletArgs[0] as GetImcStorageVirtualDriveWithDriveGroupSpaceArgs;
                ConfigResolveClass cfgResolveClass = MethodFactory.ConfigResolveClass(
                    hUcs,
                    "storageVirtualDriveWithDriveGroupSpace",
                    filter, 
                    (commandArgs.IsBound(GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_HIERARCHY)) ? "true" : "false",
                    cb.DumpXml);
                CmdletUtils.HandleConfigResolveClass<StorageVirtualDriveWithDriveGroupSpace>(task, hUcs, cfgResolveClass, cb);
            }
        }
        #endregion
        #region Cmdlet parameter used to marshal code
        /// <summary>
        /// Carries one invocation's parameter values from GetCmdletArgs to ProcessUcsRTask. Each
        /// ARGS_PARAM constant is a distinct bit, so BoundParameters records any combination of
        /// bound parameters in one ulong. The two string constants hold the parameter set names.
        /// </summary>
        protected class GetImcStorageVirtualDriveWithDriveGroupSpaceArgs : UcsRConnCmdlet.UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_STORAGE_VIRTUAL_DRIVE_CREATOR_USING_VIRTUAL_DRIVE_GROUP = "StorageVirtualDriveCreatorUsingVirtualDriveGroup";
            public const ulong ARGS_PARAM_STORAGE_VIRTUAL_DRIVE_CREATOR_USING_VIRTUAL_DRIVE_GROUP = 0x00000001;
            public const ulong ARGS_PARAM_ID = 0x00000002;
            public const ulong ARGS_PARAM_DN = 0x00000004;
            public const ulong ARGS_PARAM_HEALTH = 0x00000008;
            public const ulong ARGS_PARAM_MAX_AVAILABLE_SPACE = 0x00000010;
            public const ulong ARGS_PARAM_NAME = 0x00000020;
            public const ulong ARGS_PARAM_RAID_LEVEL = 0x00000040;
            public const ulong ARGS_PARAM_USED_PHYSICAL_DRIVE_IDS = 0x00000080;
            public const ulong ARGS_PARAM_VD_STATUS = 0x00000100;
            public const ulong ARGS_PARAM_HIERARCHY = 0x00000200;
            public const ulong ARGS_PARAM_FILTER = 0x00000400;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x00000800;
            public StorageVirtualDriveCreatorUsingVirtualDriveGroup StorageVirtualDriveCreatorUsingVirtualDriveGroup { get; set; }
            public string Id { get; set; }
            public string Dn { get; set; }
            public string Health { get; set; }
            public string MaxAvailableSpace { get; set; }
            public string Name { get; set; }
            public string RaidLevel { get; set; }
            public string UsedPhysicalDriveIds { get; set; }
            public string VdStatus { get; set; }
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
            // Each parameter bound on this invocation is copied and its bit is ORed into
            // BoundParameters. An unbound parameter keeps its default value and a clear bit, which
            // ProcessUcsRTask treats as no condition.
            GetImcStorageVirtualDriveWithDriveGroupSpaceArgs args = new GetImcStorageVirtualDriveWithDriveGroupSpaceArgs();
            args.ParameterSetName = this.ParameterSetName;
            if (IsBound("StorageVirtualDriveCreatorUsingVirtualDriveGroup"))
            {
                args.StorageVirtualDriveCreatorUsingVirtualDriveGroup = storageVirtualDriveCreatorUsingVirtualDriveGroup;
                args.BoundParameters |= GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_STORAGE_VIRTUAL_DRIVE_CREATOR_USING_VIRTUAL_DRIVE_GROUP;
            }
            if (IsBound("Id"))
            {
                args.Id = this.id;
                args.BoundParameters |= GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_ID;
            }
            if (IsBound("Dn"))
            {
                args.Dn = this.dn;
                args.BoundParameters |= GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_DN;
            }
            if (IsBound("Health"))
            {
                args.Health = this.health;
                args.BoundParameters |= GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_HEALTH;
            }
            if (IsBound("MaxAvailableSpace"))
            {
                args.MaxAvailableSpace = this.maxAvailableSpace;
                args.BoundParameters |= GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_MAX_AVAILABLE_SPACE;
            }
            if (IsBound("Name"))
            {
                args.Name = this.name;
                args.BoundParameters |= GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_NAME;
            }
            if (IsBound("RaidLevel"))
            {
                args.RaidLevel = this.raidLevel;
                args.BoundParameters |= GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_RAID_LEVEL;
            }
            if (IsBound("UsedPhysicalDriveIds"))
            {
                args.UsedPhysicalDriveIds = this.usedPhysicalDriveIds;
                args.BoundParameters |= GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_USED_PHYSICAL_DRIVE_IDS;
            }
            if (IsBound("VdStatus"))
            {
                args.VdStatus = this.vdStatus;
                args.BoundParameters |= GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_VD_STATUS;
            }
            if (IsBound("Hierarchy"))
            {
                args.Hierarchy = this.hierarchy;
                args.BoundParameters |= GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                args.Filter = this.filter;
                args.BoundParameters |= GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                // Reads through the public property rather than the field; both hold the same
                // reference.
                args.XtraProperty = this.XtraProperty;
                args.BoundParameters |= GetImcStorageVirtualDriveWithDriveGroupSpaceArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return args;
        }

        /// <summary>
        /// Used to derive UCS instance from MO's passed as value for parameters e.g. -MO
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            // Uses the connection handle of the piped parent object when it has one, so the query
            // goes to that object's server; otherwise null is returned.
            if (storageVirtualDriveCreatorUsingVirtualDriveGroup != null && storageVirtualDriveCreatorUsingVirtualDriveGroup.GetHandle() != null)
                return new ImcHandle[] { storageVirtualDriveCreatorUsingVirtualDriveGroup.GetHandle() };
            return null;
        }
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            // The control block cb is passed along and also supplies the DumpXml setting used when
            // the request is built.
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }

        #endregion Cmdlet Overrides
    }
}
