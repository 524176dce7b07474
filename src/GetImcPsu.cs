/*
 * Implements Get-ImcPsu, a PowerShell query that turns the parameters a caller actually bound into
 * a server-side filter on the equipmentPsu class and returns the matching objects. GetCmdletArgs
 * first copies each bound parameter into a GetImcPsuArgs snapshot and records it as one bit in
 * BoundParameters. ProcessUcsRTask later tests those bits to build one AND group per snapshot, ORs
 * the groups together, wraps the result in a FilterFilter and sends it as a ConfigResolveClass
 * request. DeductImcHandle takes the connection from a piped rack unit when that unit carries a
 * handle, and ProcessUcsR only forwards to the static task routine.
 */
using Calranex.Imc;
using System.Management.Automation;
using System.Text.RegularExpressions;

namespace Calranex.Imc.Cmdlets
{
    /// <summary> 
    /// Gets one or more instances of the Psu MO.
    /// </summary>
    [Cmdlet("Get", "ImcPsu", DefaultParameterSetName="All")]
    [OutputType(typeof(EquipmentPsu), typeof(ManagedObject))]
    public class GetImcPsu : UcsRConnCmdlet
    {
        #region cmdlet info
        /// <summary>
        /// Verb and noun repeat the values given in the Cmdlet attribute on the class.
        /// </summary>
        private const string VERB = "Get";
        private const string NOUN = "ImcPsu";
        #endregion

        #region Parameters

        /// <summary>
        /// The RackUnit or connection object
        /// </summary>
        [Parameter(ParameterSetName = GetImcPsu.GetImcPsuArgs.ARGS_PARAM_SET_RACK_UNIT, Mandatory = true, ValueFromPipeline = true)]
        [MoPattern("computeRackUnit", "([^/]+)", "sys/rack-unit-$1")]
        public ComputeRackUnit RackUnit
        {
            // Plain backing-field accessors; every parameter below follows this pattern, and
            // GetCmdletArgs reads a field only when PowerShell reports that parameter as bound.
            get { return this.rackUnit; }
            set { this.rackUnit = value; }
        }

        /// <summary>
        /// Only 1 through 4 pass validation, so a bound Id becomes one of the strings "1" to "4" in
        /// the id filter; an unbound Id keeps the uint default of 0, which never reaches the query
        /// because GetCmdletArgs copies it only when bound.
        /// </summary>
        [ValidateRange(1, 4)]
        [Parameter(Position = 1)]
        public uint Id
        {
            get { return this.id; }
            set { this.id = value; }
        }
        
        /// <summary>
        /// Distinguished Name
        /// </summary>
        [Parameter]
        [ValidateLength(0, 255)]
        [DnAttribute]
        public string Dn
        {
            get { return this.dn; }
            set { this.dn = value; }
        }
        
        /// <summary>
        /// 
        /// Property Info:
        /// Range   : 0-510
        /// scale   : 1
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string FwVersion
        {
            get { return this.fwVersion; }
            set { this.fwVersion = value; }
        }
        
        /// <summary>
        /// Input, MaxOutput, Model, Serial and Vendor are free text of up to 510 characters, and
        /// each becomes one EqFilter on the equipmentPsu property with the matching lower-camel
        /// name.
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string Input
        {
            get { return this.input; }
            set { this.input = value; }
        }
        
        [Parameter]
        [ValidateLength(0, 510)]
        public string MaxOutput
        {
            get { return this.maxOutput; }
            set { this.maxOutput = value; }
        }
        
        [Parameter]
        [ValidateLength(0, 510)]
        public string Model
        {
            get { return this.model; }
            set { this.model = value; }
        }
        
        /// <summary>
        /// ValidateSet with IgnoreCase = false makes PowerShell reject any spelling that differs in
        /// case, so the string placed in the operability filter is always one of these exact
        /// tokens.
        /// </summary>
        [Parameter]
        [ValidateSet("accessibility-problem", "auto-upgrade", "bios-post-timeout", "chassis-limit-exceeded", "config", "decomissioning", "degraded", "disabled", "discovery", "discovery-failed", "equipment-problem", "fabric-conn-problem", "fabric-unsupported-conn", "identify", "identity-unestablishable", "inoperable", "malformed-fru", "not-supported", "operable", "peer-comm-problem", "performance-problem", "post-failure", "power-problem", "powered-off", "removed", "thermal-problem", "unknown", "upgrade-problem", "voltage-problem", IgnoreCase = false)]
        public string Operability
        {
            get { return this.operability; }
            set { this.operability = value; }
        }
        
        /// <summary>
        /// Power has its own list of accepted states; like the other sets it is case-sensitive, so
        /// "On" is refused while "on" passes.
        /// </summary>
        [ValidateSet("degraded", "error", "not-supported", "off", "offduty", "offline", "on", "online", "power-save", "test", "unknown", IgnoreCase = false)]
        [Parameter]
        public string Power
        {
            get { return this.power; }
            set { this.power = value; }
        }
        
        /// <summary>
        /// Presence accepts only these exact tokens, and the chosen string goes unchanged into the
        /// presence filter.
        /// </summary>
        [Parameter]
        [ValidateSet("empty", "equipped", "equipped-identity-unestablishable", "equipped-not-primary", "equipped-with-malformed-fru", "inaccessible", "mismatch", "mismatch-identity-unestablishable", "missing", "not-supported", "unauthorized", "unknown", IgnoreCase = false)]
        public string Presence
        {
            get { return this.presence; }
            set { this.presence = value; }
        }
        
        [Parameter]
        [ValidateLength(0, 510)]
        public string Serial
        {
            get { return this.serial; }
            set { this.serial = value; }
        }
        
        /// <summary>
        /// Thermal and Voltage share the same list of threshold states, but each is matched against
        /// its own property.
        /// </summary>
        [ValidateSet("lower-critical", "lower-non-critical", "lower-non-recoverable", "not-supported", "ok", "unknown", "upper-critical", "upper-non-critical", "upper-non-recoverable", IgnoreCase = false)]
        [Parameter]
        public string Thermal
        {
            get { return this.thermal; }
            set { this.thermal = value; }
        }
        
        [Parameter]
        [ValidateLength(0, 510)]
        public string Vendor
        {
            get { return this.vendor; }
            set { this.vendor = value; }
        }
        
        [Parameter]
        [ValidateSet("lower-critical", "lower-non-critical", "lower-non-recoverable", "not-supported", "ok", "unknown", "upper-critical", "upper-non-critical", "upper-non-recoverable", IgnoreCase = false)]
        public string Voltage
        {
            get { return this.voltage; }
            set { this.voltage = value; }
        }
        
        /// <summary>
        /// 
        /// Returns all child objects
        /// 
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get { return this.hierarchy; }
            set { this.hierarchy = value; }
        }
        
        /// <summary>
        /// One or more comma separated filter conditions. Allowed filter operators are ',' and '-'.
        /// ',' delimited list means AND.  '-' delimited list means OR.  '-' is stronger than ','.
        /// Operator #1 \"-\": eq,ne,gt,ge,lt,le,re,nnre,dw,ndw,cont,ncont,bit,nbit,anybit,nanybit,allbits,nallbits,eq_any,ne_any,gt_any,ge_any,lt_any,le_any
        /// Operator #2 \",\": eq,ne,gt,ge,lt,le,re,nnre,dw,ndw,cont,ncont,and,nand,anybit,nanybit,allbits,nallbits,eq_any,ne_any,gt_any,ge_any,lt_any,le_any
        /// The following examples illustrate the syntax:
        /// (uid&amp;le&amp;1000) --&gt; all the Managednodes with uid &lt; 1000 
        /// (role,eq,storage),(usr,eq,flexadmin),(usr,eq,admin) --&gt; all the managednodes with those roles
        /// (usr,eq,flexadmin)-(usr,eq,admin) --&gt; all the managednodes with flexraid or flexadmin
        /// (dn,re,1/1) all the managedNodes with id = x.1.y       
        /// </summary>
        [Parameter]
        public string Filter
        {
            // The raw filter text is kept unparsed here; ProcessUcsRTask converts it with
            // CmdletUtils.ConvertToAbstractFilter for the equipmentPsu class.
            get { return this.filter; }
            set { this.filter = value; }
        }
        
        /// <summary>
        /// Extended properties of network element
        /// Invisible properties will not be returned in query results even when set.
        /// Example: 
        /// -XtraProperty @{"Visibility"="invisible"}
        /// 
        /// -XtraProperty @{"Context"="blade:10-2"}
        /// </summary>
        [Parameter]
        public System.Collections.Hashtable XtraProperty
        {
            // Each key/value pair becomes one more equality condition in the same AND group as the
            // named parameters.
            get { return this.xtraProperty; }
            set { this.xtraProperty = value; }
        }


        #endregion

        #region class variables

        /// <summary>
        /// Backing fields hold the values PowerShell binds for the current input; ProcessUcsRTask
        /// is static and never reads them, it sees only the copies GetCmdletArgs puts into an args
        /// object.
        /// </summary>
        private ComputeRackUnit rackUnit;
        private uint id;
        private string dn;
        private string fwVersion;
        private string input;
        private string maxOutput;
        private string model;
        private string operability;
        private string power;
        private string presence;
        private string serial;
        private string thermal;
        private string vendor;
        private string voltage;
        private SwitchParameter hierarchy;
        private string filter; 
        private System.Collections.Hashtable xtraProperty;

        #endregion

        /// <summary> 
        /// Allow subclasses to perform additional checks through this virtual method to see 
        /// whether the cmdlet process can continue with the new parameter set.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            // Returns CombineArgs whatever handle or arguments are passed in; ProcessUcsRTask
            // accordingly takes an array of argument sets and builds one filter group per set.
            return UcsRConnCmdlet.UcsRTaskType.CombineArgs;  
        }


        /// <summary>
        /// Process the parameter and options against the UCS system.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Collects one entry per argument set: every condition inside a set must hold, while
            // matching any one set is enough.
            OrFilter managedOrFilter = new OrFilter();
            // Sets are handled independently, so a parent restriction or filter text in one set
            // does not narrow another.
            foreach (UcsRCmdletArgs cbArgs in cmdletArgs)
            {
                GetImcPsuArgs args = cbArgs as GetImcPsuArgs;
                // Stays null when no rack unit is bound, which skips the parent check further
                // down.
                string parentDn = null;
                
                // Process parent and filter
                if (args.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_RACK_UNIT))
                {    
                    // Parent
                    parentDn = args.RackUnit.Dn;
                }

                // Per-set AND group; its child count decides below whether it is kept, unwrapped
                // or dropped.
                AndFilter managedAndFilter = new AndFilter();
                if (args.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_DN))
                {
                    // Every bound property adds one equality child naming the class equipmentPsu
                    // and the property as spelled for the server.
                    managedAndFilter.AddChild(new EqFilter() { Class="equipmentPsu", Property="dn", Value=((object)args.Dn).ToString() });
                }
                if (args.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_FW_VERSION))
                {
                    managedAndFilter.AddChild(new EqFilter() { Class="equipmentPsu", Property="fwVersion", Value=((object)args.FwVersion).ToString() });
                }
                if (args.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_ID))
                {
                    // Boxing then ToString turns the uint Id into its decimal text, for example 3
                    // becomes "3".
                    managedAndFilter.AddChild(new EqFilter() { Class="equipmentPsu", Property="id", Value=((object)args.Id).ToString() });
                }
                if (args.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_INPUT))
                {
                    managedAndFilter.AddChild(new EqFilter() { Class="equipmentPsu", Property="input", Value=((object)args.Input).ToString() });
                }
                if (args.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_MAX_OUTPUT))
                {
                    managedAndFilter.AddChild(new EqFilter() { Class="equipmentPsu", Property="maxOutput", Value=((object)args.MaxOutput).ToString() });
                }
                if (args.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_MODEL))
                {
                    managedAndFilter.AddChild(new EqFilter() { Class="equipmentPsu", Property="model", Value=((object)args.Model).ToString() });
                }
                if (args.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_OPERABILITY))
                {
                    managedAndFilter.AddChild(new EqFilter() { Class="equipmentPsu", Property="operability", Value=((object)args.Operability).ToString() });
                }
                if (args.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_POWER))
                {
                    managedAndFilter.AddChild(new EqFilter() { Class="equipmentPsu", Property="power", Value=((object)args.Power).ToString() });
                }
                if (args.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_PRESENCE))
                {
                    managedAndFilter.AddChild(new EqFilter() { Class="equipmentPsu", Property="presence", Value=((object)args.Presence).ToString() });
                }
                if (args.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_SERIAL))
                {
                    managedAndFilter.AddChild(new EqFilter() { Class="equipmentPsu", Property="serial", Value=((object)args.Serial).ToString() });
                }
                if (args.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_THERMAL))
                {
                    managedAndFilter.AddChild(new EqFilter() { Class="equipmentPsu", Property="thermal", Value=((object)args.Thermal).ToString() });
                }
                if (args.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_VENDOR))
                {
                    managedAndFilter.AddChild(new EqFilter() { Class="equipmentPsu", Property="vendor", Value=((object)args.Vendor).ToString() });
                }
                if (args.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_VOLTAGE))
                {
                    managedAndFilter.AddChild(new EqFilter() { Class="equipmentPsu", Property="voltage", Value=((object)args.Voltage).ToString() });
                }
                if (args.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // The foreach casts each key to string, so a non-string key in the hashtable
                    // throws InvalidCastException; empty-string keys are skipped by the check
                    // below.
                    foreach (string property in args.XtraProperty.Keys)
                    {
                        if (!string.IsNullOrEmpty(property))
                        {
                            // The key goes through CmdletUtils.FirstCharLower to form the property
                            // name, and a null value is sent as an empty string instead of calling
                            // ToString on null.
                            managedAndFilter.AddChild(new EqFilter() { 
                                Class="equipmentPsu", 
                                Property=CmdletUtils.FirstCharLower(property), 
                                Value= args.XtraProperty[property] == null ? "" : args.XtraProperty[property].ToString() 
                            });
                        }
                    }
                }
                
                // parent check
                if (!string.IsNullOrEmpty(parentDn))
                {
                    // Restricts matches to objects whose dn begins with the parent dn plus a
                    // slash; Regex.Escape keeps regex characters in the dn literal, so a parent dn
                    // of sys/rack-unit-1 gives the pattern ^sys/rack-unit-1/ while a dot in the dn
                    // would be escaped.
                    managedAndFilter.AddChild(new WcardFilter() { Class="equipmentPsu", Property="dn", Value="^" + Regex.Escape(parentDn) + "/"});
                }
                
                // additional filter
                if (args.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_FILTER))
                {
                    // Parses the caller's filter text into a filter tree tied to the equipmentPsu
                    // class.
                    AbstractFilter filterFilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "equipmentPsu");                
                    // FixFilter works on the tree the conversion returned, so it has to run after
                    // ConvertToAbstractFilter and before the tree is attached.
                    CmdletUtils.FixFilter(filterFilter, "equipmentPsu");                
                    // The parsed tree joins as a single child, so it is ANDed with the named
                    // parameters and the parent check.
                    managedAndFilter.AddChild(filterFilter);
                }

                // handle filter levels
                if (managedAndFilter.GetChildCount() > 1)
                {
                    // Two or more conditions keep the AND group, passed through
                    // CmdletUtils.HandleFilterMaxComponentLimit with the handle; for example Id =
                    // 2 plus Power = on gives two children and takes this branch.
                    managedOrFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, managedAndFilter));
                }
                else if (managedAndFilter.GetChildCount() == 1)
                {
                    // one filter, no need to add additional AndFilter wrapper
                    foreach (AbstractFilter f in managedAndFilter.GetChild<AbstractFilter>())
                    {
                        // A single condition goes into the OR group directly; an AND group with no
                        // children adds nothing, so an argument set without conditions contributes
                        // no filter at all.
                        managedOrFilter.AddChild(f);
                    }
                }
            }

            // construct final filter
            FilterFilter filter = null;
            // The same keep-or-unwrap rule repeats at the OR level: two or more groups go through
            // HandleFilterMaxComponentLimit inside a new FilterFilter.
            if (managedOrFilter.GetChildCount() > 1)
            {
                filter = new FilterFilter();
                filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, managedOrFilter));
            }
            else if (managedOrFilter.GetChildCount() == 1)
            {
                // one filter, no need to add additional OrFilter wrapper
                filter = new FilterFilter();
                // Exactly one group is placed straight under the FilterFilter; with zero groups
                // filter stays null, and that null is what ConfigResolveClass receives.
                foreach (AbstractFilter f in managedOrFilter.GetChild<AbstractFilter>())
                {
                    filter.AddChild(f);
                }
            }
            
            // Only the first argument set decides the hierarchy flag, even when several sets were
            // combined into this one request.
            GetImcPsuArgs retrieveArg = cmdletArgs[0] as GetImcPsuArgs;
            // Sends one class query for equipmentPsu with the built filter, the text "true" or
            // "false" for hierarchy, and the control block's DumpXml setting.
            ConfigResolveClass crc = 
                MethodFactory.ConfigResolveClass(hUcs, "equipmentPsu", filter, retrieveArg.IsBound(GetImcPsu.GetImcPsuArgs.ARGS_PARAM_HIERARCHY)?"true":"false", cb.DumpXml);
            // Hands the response to CmdletUtils.HandleConfigResolveClass typed as EquipmentPsu,
            // the first type named in the class's OutputType attribute.
            CmdletUtils.HandleConfigResolveClass<EquipmentPsu>(task, hUcs, crc, cb);
        }

        /// <summary>
        /// Snapshot of one invocation's parameters, holding both the copied values and a bitmask
        /// telling which of them were bound.
        /// </summary>
        protected class GetImcPsuArgs : UcsRConnCmdlet.UcsRCmdletArgs
        {
            /// <summary>
            /// cmdlet param sets
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            /// <summary>
            /// "RackUnit" names the parameter set in which RackUnit is mandatory and taken from the
            /// pipeline; "All" matches the cmdlet's DefaultParameterSetName.
            /// </summary>
            public const string ARGS_PARAM_SET_RACK_UNIT = "RackUnit";
            
            /// <summary>
            /// cmdlet parameters
            /// </summary>
            public const ulong ARGS_PARAM_RACK_UNIT = 1UL << 0;        // 0x1
            /// <summary>
            /// Each flag has its own bit, so BoundParameters can record any mix; for example Id and
            /// Power bound together give 0x2 | 0x100 = 0x102.
            /// </summary>
            public const ulong ARGS_PARAM_ID = 1UL << 1;               // 0x2
            public const ulong ARGS_PARAM_DN = 1UL << 2;               // 0x4
            public const ulong ARGS_PARAM_FW_VERSION = 1UL << 3;       // 0x8
            public const ulong ARGS_PARAM_INPUT = 1UL << 4;            // 0x10
            public const ulong ARGS_PARAM_MAX_OUTPUT = 1UL << 5;       // 0x20
            public const ulong ARGS_PARAM_MODEL = 1UL << 6;            // 0x40
            public const ulong ARGS_PARAM_OPERABILITY = 1UL << 7;      // 0x80
            public const ulong ARGS_PARAM_POWER = 1UL << 8;            // 0x100
            public const ulong ARGS_PARAM_PRESENCE = 1UL << 9;         // 0x200
            public const ulong ARGS_PARAM_SERIAL = 1UL << 10;          // 0x400
            public const ulong ARGS_PARAM_THERMAL = 1UL << 11;         // 0x800
            public const ulong ARGS_PARAM_VENDOR = 1UL << 12;          // 0x1000
            public const ulong ARGS_PARAM_VOLTAGE = 1UL << 13;         // 0x2000
            public const ulong ARGS_PARAM_HIERARCHY = 1UL << 14;       // 0x4000
            public const ulong ARGS_PARAM_FILTER = 1UL << 15;          // 0x8000
            /// <summary>
            /// Seventeen flags use bits 0 to 16, well inside the 64-bit ulong mask; a new parameter
            /// needs the next unused bit plus matching code in GetCmdletArgs and ProcessUcsRTask.
            /// </summary>
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 1UL << 16;   // 0x10000
            
            /// <summary>Gets the the RackUnit or connection object</summary>
            public ComputeRackUnit RackUnit { get; set; }
            
            /// <summary>
            /// Holds the validated Id only when ARGS_PARAM_ID is set; otherwise it stays 0 and is
            /// never read.
            /// </summary>
            public uint Id { get; set; }
            
            /// <summary>Gets the Distinguished name</summary>
            public string Dn { get; set; }
            
            public string FwVersion { get; set; }
            
            public string Input { get; set; }
            
            public string MaxOutput { get; set; }
            
            public string Model { get; set; }
            
            public string Operability { get; set; }
            
            public string Power { get; set; }
            
            public string Presence { get; set; }
            
            public string Serial { get; set; }
            
            public string Thermal { get; set; }
            
            public string Vendor { get; set; }
            
            public string Voltage { get; set; }
            
            /// <summary>Gets the 
            /// 
            /// Returns all child objects
            /// 
            /// </summary>
            public SwitchParameter Hierarchy { get; set; }
            
            /// <summary>Gets the One or more comma separated filter conditions. Allowed filter operators are ',' and '-'.
            /// ',' delimited list means AND.  '-' delimited list means OR.  '-' is stronger than ','.
            /// Operator #1 \"-\": eq,ne,gt,ge,lt,le,re,nnre,dw,ndw,cont,ncont,bit,nbit,anybit,nanybit,allbits,nallbits,eq_any,ne_any,gt_any,ge_any,lt_any,le_any
            /// Operator #2 \",\": eq,ne,gt,ge,lt,le,re,nnre,dw,ndw,cont,ncont,and,nand,anybit,nanybit,allbits,nallbits,eq_any,ne_any,gt_any,ge_any,lt_any,le_any
            /// The following examples illustrate the syntax:
            /// (uid&amp;le&amp;1000) --&gt; all the Managednodes with uid &lt; 1000 
            /// (role,eq,storage),(usr,eq,flexadmin),(usr,eq,admin) --&gt; all the managednodes with those roles
            /// (usr,eq,flexadmin)-(usr,eq,admin) --&gt; all the managednodes with flexraid or flexadmin
            /// (dn,re,1/1) all the managedNodes with id = x.1.y       
            /// </summary>
            public string Filter { get; set; }
            
            /// <summary>Gets the Extended properties of network element
            /// Invisible properties will not be returned in query results even when set.
            /// Example: 
            /// -XtraProperty @{"Visibility"="invisible"}
            /// 
            /// -XtraProperty @{"Context"="blade:10-2"}
            /// </summary>
            public System.Collections.Hashtable XtraProperty { get; set; }
        }
        
        /// <summary>
        /// Method used to retrieve an array of ImcHandles
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            // Both the rack unit and its handle must be present; GetHandle is called through the
            // ManagedObject view of the unit.
            if (rackUnit != null && ((ManagedObject)rackUnit).GetHandle() != null)
            {
                return new ImcHandle[] { ((ManagedObject)rackUnit).GetHandle() };
            }
            // Null is returned whenever no rack unit with a handle is available, as in the All
            // parameter set.
            return null;
        }
        
        /// <summary> 
        /// Process the parameter and options against the UCS system.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            // Forwards to the static routine together with cb, the control block whose DumpXml
            // setting goes into the request and which is passed on to result handling.
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
        
        /// <summary>
        /// Method used to get cmdlet arguements and populates all the defaults values.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            // A new args object is built on every call, so the values captured here stay as they
            // are when the fields are rebound for the next pipeline input.
            GetImcPsuArgs retrieveArgs = new GetImcPsuArgs();
            // The parameter set name travels with the values so the snapshot records which set was
            // in force.
            retrieveArgs.ParameterSetName = this.ParameterSetName;
            // base.IsBound checks by parameter name, so each string must match its property name
            // exactly; the matching flag is ORed in so the static routine can test it without
            // names.
            if (base.IsBound("RackUnit"))
            {
                retrieveArgs.RackUnit = this.rackUnit;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_RACK_UNIT;
            }
            // Copying Id only when bound keeps the uint default 0 out of the query.
            if (base.IsBound("Id"))
            {
                retrieveArgs.Id = this.id;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_ID;
            }
            if (base.IsBound("Dn"))
            {
                retrieveArgs.Dn = this.dn;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_DN;
            }
            if (base.IsBound("FwVersion"))
            {
                retrieveArgs.FwVersion = this.fwVersion;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_FW_VERSION;
            }
            if (base.IsBound("Input"))
            {
                retrieveArgs.Input = this.input;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_INPUT;
            }
            if (base.IsBound("MaxOutput"))
            {
                retrieveArgs.MaxOutput = this.maxOutput;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_MAX_OUTPUT;
            }
            if (base.IsBound("Model"))
            {
                retrieveArgs.Model = this.model;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_MODEL;
            }
            if (base.IsBound("Operability"))
            {
                retrieveArgs.Operability = this.operability;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_OPERABILITY;
            }
            if (base.IsBound("Power"))
            {
                retrieveArgs.Power = this.power;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_POWER;
            }
            if (base.IsBound("Presence"))
            {
                retrieveArgs.Presence = this.presence;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_PRESENCE;
            }
            if (base.IsBound("Serial"))
            {
                retrieveArgs.Serial = this.serial;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_SERIAL;
            }
            if (base.IsBound("Thermal"))
            {
                retrieveArgs.Thermal = this.thermal;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_THERMAL;
            }
            if (base.IsBound("Vendor"))
            {
                retrieveArgs.Vendor = this.vendor;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_VENDOR;
            }
            if (base.IsBound("Voltage"))
            {
                retrieveArgs.Voltage = this.voltage;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_VOLTAGE;
            }
            // Hierarchy is recorded by whether it was bound, not by its value, so
            // -Hierarchy:$false still sets the flag and makes the request ask for child objects.
            if (base.IsBound("Hierarchy"))
            {
                retrieveArgs.Hierarchy = this.hierarchy;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_HIERARCHY;
            }
            if (base.IsBound("Filter"))
            {
                retrieveArgs.Filter = this.filter;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_FILTER;
            }
            // The same Hashtable instance is stored, so its entries are read only later, when
            // ProcessUcsRTask builds the filter.
            if (base.IsBound("XtraProperty"))
            {
                retrieveArgs.XtraProperty = this.xtraProperty;
                retrieveArgs.BoundParameters |= GetImcPsuArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            // The returned object carries only the bound values; every other property keeps its
            // default and its flag stays clear.
            return retrieveArgs;
        }
    }
}
