/*
 * Retrieves adaptorVMFexEthIf managed objects from an IMC connection by turning the cmdlet's
 * parameters into one server-side query filter. PowerShell binds the parameters, GetCmdletArgs
 * copies each explicitly bound one into an argument object and marks it in a bitmask, and
 * ProcessUcsRTask reads those bits to build an AND of conditions per argument object, then an OR
 * across all argument objects. The combined filter, the class name and the hierarchy flag go into
 * a single class-resolve request whose response is handled as AdaptorVMFexEthIf results. When an
 * AdaptorUnit is piped in, DeductImcHandle takes the connection from it and its Dn restricts
 * results to objects beneath that adaptor.
 */
#pragma warning disable 1591

namespace Calranex.Imc.Cmdlets
{
    using System;
    using System.Collections;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using System.Text.RegularExpressions;
    using Calranex.Imc;
    
    /// <summary>
    /// Cmdlet to get ImcAdaptorVMFexEthIf instances
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcAdaptorVMFexEthIf", DefaultParameterSetName = "All")]
    [OutputType(typeof(AdaptorVMFexEthIf))]
    [OutputType(typeof(ManagedObject))]
    public class GetImcAdaptorVMFexEthIf : UcsRConnCmdlet
    {
        #region Constants

        /// <summary>
        /// Verb and noun repeat the values given in the Cmdlet attribute on the class.
        /// </summary>
        private const string VERB = VerbsCommon.Get;
        private const string NOUN = "ImcAdaptorVMFexEthIf";

        #endregion


        #region Argument Class

        /// <summary>
        /// Holds a copy of the bound parameters so the static ProcessUcsRTask can work from several
        /// argument objects without touching cmdlet fields; the BoundParameters bitmask tells which
        /// properties were actually supplied.
        /// </summary>
        protected class GetImcAdaptorVMFexEthIfArgs : UcsRConnCmdlet.UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ADAPTOR_UNIT = "AdaptorUnit";
            public const string ARGS_PARAM_SET_ALL = "All";

            /// <summary>
            /// Each flag is a separate bit, bits 0 through 14. They are OR-ed into BoundParameters,
            /// so binding Name (2) and Mtu (32) gives 34. A new parameter needs the next free bit
            /// plus matching checks in GetCmdletArgs and ProcessUcsRTask.
            /// </summary>
            public const ulong ARGS_PARAM_ADAPTOR_UNIT = 1UL << 0;
            public const ulong ARGS_PARAM_NAME = 1UL << 1;
            public const ulong ARGS_PARAM_CLASS_OF_SERVICE = 1UL << 2;
            public const ulong ARGS_PARAM_DN = 1UL << 3;
            public const ulong ARGS_PARAM_IF_TYPE = 1UL << 4;
            public const ulong ARGS_PARAM_MTU = 1UL << 5;
            public const ulong ARGS_PARAM_PXE_BOOT = 1UL << 6;
            public const ulong ARGS_PARAM_UPLINK_FAILBACK_TIMEOUT = 1UL << 7;
            public const ulong ARGS_PARAM_UPLINK_FAILOVER = 1UL << 8;
            public const ulong ARGS_PARAM_UPLINK_PORT = 1UL << 9;
            public const ulong ARGS_PARAM_VLAN = 1UL << 10;
            public const ulong ARGS_PARAM_VLAN_MODE = 1UL << 11;
            /// <summary>
            /// These three flags do not become equality conditions: Hierarchy only sets the query's
            /// hierarchy flag, Filter is parsed into its own sub-filter, and XtraProperty expands
            /// into one condition per key.
            /// </summary>
            public const ulong ARGS_PARAM_HIERARCHY = 1UL << 12;
            public const ulong ARGS_PARAM_FILTER = 1UL << 13;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 1UL << 14;

            public AdaptorUnit AdaptorUnit { get; set; }
            public string Name { get; set; }
            public string ClassOfService { get; set; }
            public string Dn { get; set; }
            public string IfType { get; set; }
            /// <summary>
            /// A uint defaults to 0, so the MTU bit, not the value, is what tells an unset Mtu from
            /// one that was given.
            /// </summary>
            public uint Mtu { get; set; }
            public string PxeBoot { get; set; }
            public string UplinkFailbackTimeout { get; set; }
            public string UplinkFailover { get; set; }
            public string UplinkPort { get; set; }
            public string Vlan { get; set; }
            public string VlanMode { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }

        #endregion


        #region Cmdlet Parameters

        /// <summary>
        /// Mandatory only in the AdaptorUnit parameter set and accepted from the pipeline. By the
        /// MoPattern regex, an input such as "1/2" maps to "sys/rack-unit-1/adaptor-2".
        /// </summary>
        private AdaptorUnit adaptorUnit;
        /// <summary>
        /// Reference to ManagedObject of type 'AdaptorUnit'
        /// </summary>
        [Parameter(ParameterSetName = GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_SET_ADAPTOR_UNIT, Mandatory = true, ValueFromPipeline = true)]
        [MoPattern("adaptorUnit", "([^/]+)/([^/]+)", "sys/rack-unit-$1/adaptor-$2")]
        public AdaptorUnit AdaptorUnit
        {
            get { return this.adaptorUnit; }
            set { this.adaptorUnit = value; }
        }

        /// <summary>
        /// Positional at index 1 and limited to 1 to 32 letters, digits, '-', '.', '_' or ':'.
        /// </summary>
        private string name;
        /// <summary>
        /// PropertyDoc not found.
        /// </summary>
        [Parameter(Position = 1)]
        [ValidatePattern("^[a-zA-Z0-9\\-\\._:]{1,32}$")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Accepts a single digit from 0 to 6, kept as a string and matched as text.
        /// </summary>
        private string classOfService;
        /// <summary>
        /// PropertyDoc not found.
        /// </summary>
        [Parameter]
        [ValidatePattern("^[0-6]$")]
        public string ClassOfService
        {
            get { return classOfService; }
            set { classOfService = value; }
        }

        /// <summary>
        /// Limited to 255 characters; the value is matched exactly against the object's dn, unlike
        /// the prefix match built from AdaptorUnit.
        /// </summary>
        private string dn;
        /// <summary>
        /// PropertyDoc not found.
        /// </summary>
        [Parameter]
        [ValidateLength(0, 255)]
        [Dn]
        public string Dn
        {
            get { return dn; }
            set { dn = value; }
        }

        private string ifType;
        /// <summary>
        /// PropertyDoc not found.
        /// </summary>
        [Parameter]
        [ValidateSet(
            "virtual",
            IgnoreCase = false)]
        public string IfType
        {
            get { return ifType; }
            set { ifType = value; }
        }

        /// <summary>
        /// PowerShell rejects values outside 1500 to 9000 inclusive before the cmdlet runs.
        /// </summary>
        private uint mtu;
        /// <summary>
        /// PropertyDoc not found.
        /// </summary>
        [Parameter]
        [ValidateRange(1500, 9000)]
        public uint Mtu
        {
            get { return mtu; }
            set { mtu = value; }
        }

        /// <summary>
        /// The set is case-sensitive but lists both capitalizations; the value goes into the filter
        /// as typed, so "Enabled" and "enabled" give different condition values.
        /// </summary>
        private string pxeBoot;
        /// <summary>
        /// PropertyDoc not found.
        /// </summary>
        [Parameter]
        [Boolean(false, false, false, true)]
        [ValidateSet(
            "Disabled",
            "Enabled",
            "disabled",
            "enabled",
            IgnoreCase = false)]
        public string PxeBoot
        {
            get { return pxeBoot; }
            set { pxeBoot = value; }
        }

        /// <summary>
        /// Free text up to 510 characters, compared as a plain string.
        /// </summary>
        private string uplinkFailbackTimeout;
        /// <summary>
        /// PropertyDoc not found.
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
        public string UplinkFailbackTimeout
        {
            get { return uplinkFailbackTimeout; }
            set { uplinkFailbackTimeout = value; }
        }

        private string uplinkFailover;
        /// <summary>
        /// PropertyDoc not found.
        /// </summary>
        [Parameter]
        [Boolean(false, false, false, true)]
        [ValidateSet(
            "Disabled",
            "Enabled",
            "disabled",
            "enabled",
            IgnoreCase = false)]
        public string UplinkFailover
        {
            get { return uplinkFailover; }
            set { uplinkFailover = value; }
        }

        /// <summary>
        /// Only the strings "0" and "1" pass validation.
        /// </summary>
        private string uplinkPort;
        /// <summary>
        /// PropertyDoc not found.
        /// </summary>
        [Parameter]
        [ValidateSet(
            "0",
            "1",
            IgnoreCase = false)]
        public string UplinkPort
        {
            get { return uplinkPort; }
            set { uplinkPort = value; }
        }

        /// <summary>
        /// No validation is applied, so any string is sent as an exact-match condition.
        /// </summary>
        private string vlan;
        /// <summary>
        /// Vlan Range
        /// </summary>
        [Parameter]
        public string Vlan
        {
            get { return vlan; }
            set { vlan = value; }
        }

        private string vlanMode;
        /// <summary>
        /// Vlan Mode Range
        /// </summary>
        [Parameter]
        public string VlanMode
        {
            get { return vlanMode; }
            set { vlanMode = value; }
        }

        /// <summary>
        /// Only whether this switch is bound matters, and it is read from the first argument object
        /// alone when the query is built.
        /// </summary>
        private SwitchParameter hierarchy;
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get { return hierarchy; }
            set { hierarchy = value; }
        }

        /// <summary>
        /// Parsed against the adaptorVMFexEthIf class and ANDed with the other conditions of the
        /// same argument object, so it narrows results instead of replacing them.
        /// </summary>
        private string filter;
        /// <summary>
        /// An LDAP-style filter used to search Calranex IMC Service Profile
        /// </summary>
        [Parameter]
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// Each non-empty key becomes one more equality condition; a null value is matched as an
        /// empty string.
        /// </summary>
        private Hashtable xtraProperty;
        /// <summary>
        /// Used to specify any additional properties that do not map to a named parameter on this cmdlet
        /// </summary>
        [Parameter]
        public Hashtable XtraProperty
        {
            get { return xtraProperty; }
            set { xtraProperty = value; }
        }

        #endregion


        #region Process Cmdlet

        /// <summary>
        /// Get ImcAdaptorVMFexEthIf instances from Calranex IMC Service Profiles
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            // Returns CombineArgs for every handle and argument, so ProcessUcsR receives the
            // argument objects as one array.
            return UcsRTaskType.CombineArgs;
        }

        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            // Builds a fresh argument object each time, so nothing is carried over between calls.
            GetImcAdaptorVMFexEthIf.GetImcAdaptorVMFexEthIfArgs cmdletArgs = new GetImcAdaptorVMFexEthIf.GetImcAdaptorVMFexEthIfArgs();
            
            // Records whether the All or AdaptorUnit set was chosen.
            cmdletArgs.ParameterSetName = this.ParameterSetName;
            
            // Only parameters the caller supplied are copied and flagged; fields never bound keep
            // their defaults and ProcessUcsRTask never turns them into conditions.
            if(IsBound("AdaptorUnit"))
            {
                cmdletArgs.AdaptorUnit = this.adaptorUnit;
                cmdletArgs.BoundParameters |= GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_ADAPTOR_UNIT;
            }
            if(IsBound("Name"))
            {
                cmdletArgs.Name = this.name;
                cmdletArgs.BoundParameters |= GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_NAME;
            }
            if(IsBound("ClassOfService"))
            {
                cmdletArgs.ClassOfService = this.classOfService;
                cmdletArgs.BoundParameters |= GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_CLASS_OF_SERVICE;
            }
            if(IsBound("Dn"))
            {
                cmdletArgs.Dn = this.dn;
                cmdletArgs.BoundParameters |= GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_DN;
            }
            if(IsBound("IfType"))
            {
                cmdletArgs.IfType = this.ifType;
                cmdletArgs.BoundParameters |= GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_IF_TYPE;
            }
            if(IsBound("Mtu"))
            {
                cmdletArgs.Mtu = this.mtu;
                cmdletArgs.BoundParameters |= GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_MTU;
            }
            if(IsBound("PxeBoot"))
            {
                cmdletArgs.PxeBoot = this.pxeBoot;
                cmdletArgs.BoundParameters |= GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_PXE_BOOT;
            }
            if(IsBound("UplinkFailbackTimeout"))
            {
                cmdletArgs.UplinkFailbackTimeout = this.uplinkFailbackTimeout;
                cmdletArgs.BoundParameters |= GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_UPLINK_FAILBACK_TIMEOUT;
            }
            if(IsBound("UplinkFailover"))
            {
                cmdletArgs.UplinkFailover = this.uplinkFailover;
                cmdletArgs.BoundParameters |= GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_UPLINK_FAILOVER;
            }
            if(IsBound("UplinkPort"))
            {
                cmdletArgs.UplinkPort = this.uplinkPort;
                cmdletArgs.BoundParameters |= GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_UPLINK_PORT;
            }
            if(IsBound("Vlan"))
            {
                cmdletArgs.Vlan = this.vlan;
                cmdletArgs.BoundParameters |= GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_VLAN;
            }
            if(IsBound("VlanMode"))
            {
                cmdletArgs.VlanMode = this.vlanMode;
                cmdletArgs.BoundParameters |= GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_VLAN_MODE;
            }
            if (IsBound("Hierarchy"))
            {
                cmdletArgs.Hierarchy = this.hierarchy;
                cmdletArgs.BoundParameters |= GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                cmdletArgs.Filter = this.filter;
                cmdletArgs.BoundParameters |= GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                cmdletArgs.XtraProperty = this.xtraProperty;
                cmdletArgs.BoundParameters |= GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_XTRA_PROPERTY;
            }

            return cmdletArgs;
        }

        /// <summary>
        /// Returns a one-element array holding the piped adaptor's handle, so the query runs on the
        /// connection that object came from; when no adaptor or no handle is present it returns
        /// null.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if(this.adaptorUnit != null &&
               this.adaptorUnit.GetHandle() != null)
            {
                return new ImcHandle[1] { this.adaptorUnit.GetHandle() };
            }
            return null;
        }

        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            // Passes the control block cb along with the task, handle and arguments to the static
            // worker.
            ProcessUcsRTask(
                task, 
                hUcs, 
                cmdletArgs, 
                cb);
        }

        /// <summary>
        /// Builds the query from all argument objects and issues one request for them together.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Collects one condition per argument object; objects that yield no conditions add
            // nothing here.
            OrFilter orFilter = new OrFilter();

            // The foreach casts each element to this cmdlet's argument type, so an element of
            // another type throws InvalidCastException.
            foreach (GetImcAdaptorVMFexEthIf.GetImcAdaptorVMFexEthIfArgs cargs in cmdletArgs)
            {
                // Stays null unless an AdaptorUnit was bound, in which case it holds that object's
                // dn for the prefix match below.
                string mo = null;
                
                #region Create Managed Object reference
                
                    if(cargs.IsBound(GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_ADAPTOR_UNIT))
                {
                    // Cast to ManagedObject to read the Dn property.
                    mo = ((ManagedObject)cargs.AdaptorUnit).Dn;
                }
                
                #endregion
                
                // Every condition for this argument object is added here, so an object must
                // satisfy all of them.
                AndFilter andFilter = new AndFilter();

                // Every equality condition names the adaptorVMFexEthIf class and the server-side
                // property name; the order in which they are added does not change an AND.
                if(cargs.IsBound(GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_CLASS_OF_SERVICE))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "adaptorVMFexEthIf",
                        Property = "classOfService",
                        Value = cargs.ClassOfService.ToString()
                    });
                }
                if(cargs.IsBound(GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_DN))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "adaptorVMFexEthIf",
                        Property = "dn",
                        Value = cargs.Dn.ToString()
                    });
                }
                if(cargs.IsBound(GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_IF_TYPE))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "adaptorVMFexEthIf",
                        Property = "ifType",
                        Value = cargs.IfType.ToString()
                    });
                }
                // The uint is sent as decimal text, so Mtu 9000 becomes "9000".
                if(cargs.IsBound(GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_MTU))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "adaptorVMFexEthIf",
                        Property = "mtu",
                        Value = cargs.Mtu.ToString()
                    });
                }
                if(cargs.IsBound(GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_NAME))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "adaptorVMFexEthIf",
                        Property = "name",
                        Value = cargs.Name.ToString()
                    });
                }
                if(cargs.IsBound(GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_PXE_BOOT))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "adaptorVMFexEthIf",
                        Property = "pxeBoot",
                        Value = cargs.PxeBoot.ToString()
                    });
                }
                if(cargs.IsBound(GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_UPLINK_FAILBACK_TIMEOUT))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "adaptorVMFexEthIf",
                        Property = "uplinkFailbackTimeout",
                        Value = cargs.UplinkFailbackTimeout.ToString()
                    });
                }
                if(cargs.IsBound(GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_UPLINK_FAILOVER))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "adaptorVMFexEthIf",
                        Property = "uplinkFailover",
                        Value = cargs.UplinkFailover.ToString()
                    });
                }
                if(cargs.IsBound(GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_UPLINK_PORT))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "adaptorVMFexEthIf",
                        Property = "uplinkPort",
                        Value = cargs.UplinkPort.ToString()
                    });
                }
                if(cargs.IsBound(GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_VLAN))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "adaptorVMFexEthIf",
                        Property = "vlan",
                        Value = cargs.Vlan.ToString()
                    });
                }
                if(cargs.IsBound(GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_VLAN_MODE))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "adaptorVMFexEthIf",
                        Property = "vlanMode",
                        Value = cargs.VlanMode.ToString()
                    });
                }
                // Iterates the hashtable's keys, skipping null or empty ones; each key is passed
                // through CmdletUtils.FirstCharLower to form the property name.
                if (cargs.IsBound(GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    foreach (string key in cargs.XtraProperty.Keys)
                    {
                        if(!String.IsNullOrEmpty(key))
                        {
                            andFilter.AddChild(new EqFilter
                            {
                                Class = "adaptorVMFexEthIf",
                                Property = CmdletUtils.FirstCharLower(key),
                                Value = (cargs.XtraProperty[key] == null) ? "" : cargs.XtraProperty[key].ToString()
                            });
                        }
                    }
                }
                // The wildcard pattern anchors the escaped adaptor dn at the start and requires a
                // following '/'. For mo "sys/rack-unit-1/adaptor-2" it becomes
                // "^sys/rack-unit-1/adaptor-2/", which matches only objects beneath that adaptor
                // and excludes a sibling such as "adaptor-20".
                if(!String.IsNullOrEmpty(mo))
                {
                    andFilter.AddChild(new WcardFilter
                    {
                        Class = "adaptorVMFexEthIf",
                        Property = "dn",
                        Value = '^' + Regex.Escape(mo) + '/'
                    });
                }
                // The user filter is converted with the class name and adjusted by FixFilter
                // before being added as one child of the AND.
                if (cargs.IsBound(GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter f = CmdletUtils.ConvertToAbstractFilter(cargs.Filter, "adaptorVMFexEthIf");
                    CmdletUtils.FixFilter(f, "adaptorVMFexEthIf");
                    andFilter.AddChild(f);
                }
                // With two or more conditions the AND goes through HandleFilterMaxComponentLimit.
                // With exactly one, that single condition is added bare. With none, this argument
                // object adds nothing to the OR.
                if (andFilter.GetChildCount() > 1)
                {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
                }
                else if (andFilter.GetChildCount() == 1)
                {
                    foreach(AbstractFilter af in andFilter.GetChild<AbstractFilter>())
                    {
                        orFilter.AddChild(af);
                    }
                }
            }

            // Stays null when no argument object produced any condition, and is passed that way to
            // the request.
            FilterFilter filter = null;

            // Same shape as the AND step: several alternatives go through
            // HandleFilterMaxComponentLimit, and a single one is placed directly under the
            // top-level filter.
            if (orFilter.GetChildCount() > 1)
            {
                filter = new FilterFilter();
                filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
            }
            else if (orFilter.GetChildCount() >= 1)
            {
                filter = new FilterFilter();
                foreach (AbstractFilter f in orFilter.GetChild<AbstractFilter>())
                {
                    filter.AddChild(f);
                }
            }

            // Only the first argument object decides the hierarchy flag, so the array must hold at
            // least one element of this type.
            GetImcAdaptorVMFexEthIf.GetImcAdaptorVMFexEthIfArgs args = (GetImcAdaptorVMFexEthIf.GetImcAdaptorVMFexEthIfArgs)cmdletArgs[0];
            // The hierarchy flag is sent as the string "true" or "false", and cb.DumpXml is passed
            // through from the control block.
            ConfigResolveClass ccrc = MethodFactory.ConfigResolveClass(hUcs, "adaptorVMFexEthIf", filter, args.IsBound(GetImcAdaptorVMFexEthIfArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
            // The response is handled generically with AdaptorVMFexEthIf as the result type.
            CmdletUtils.HandleConfigResolveClass<AdaptorVMFexEthIf>(task, hUcs, ccrc, cb);
        }

        #endregion
    }
}

#pragma warning restore 1591
