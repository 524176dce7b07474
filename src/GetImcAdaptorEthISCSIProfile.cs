/*
 * Implements a PowerShell Get cmdlet that queries objects of class adaptorEthISCSIProfile and
 * turns each parameter the caller binds into one condition of a server-side filter. For each
 * invocation, GetCmdletArgs copies the bound parameter values into a separate args object and
 * records which ones were given in a bit mask. ProcessUcsRCheck asks for the args to be combined,
 * and ProcessUcsRTask receives them as an array. For each args object it ANDs that object's
 * conditions, ORs the groups together, and wraps the result in a FilterFilter. The query goes out
 * as one ConfigResolveClass request, and its reply is handed to
 * CmdletUtils.HandleConfigResolveClass. A piped AdaptorHostEthIf both limits results to children
 * of that parent and, through DeductImcHandle, supplies the connection handle.
 */
using System;
using System.Collections;
using System.Management.Automation;
using Calranex.Imc;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// With no AdaptorHostEthIf argument, PowerShell resolves to the default "All" set. Every
    /// parameter except AdaptorHostEthIf has no ParameterSetName, so it belongs to both sets. The
    /// two set names are the string constants declared in the args class.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcAdaptorEthISCSIProfile", DefaultParameterSetName = "All")]
    [OutputType(new Type[] { typeof(AdaptorEthISCSIProfile), typeof(ManagedObject) })]
    public class GetImcAdaptorEthISCSIProfile : UcsRConnCmdlet
    {
        // Holds the values of one invocation, so that several invocations can be merged in one
        // pass. Each property mirrors the cmdlet parameter of the same name and type.
        // ProcessUcsRTask reads a property only when its matching flag is set, so an unbound
        // property's default (null or 0) is never sent as a condition.
        protected class GetImcAdaptorEthISCSIProfileArgs : UcsRConnCmdlet.UcsRCmdletArgs
        {
            public AdaptorHostEthIf AdaptorHostEthIf { get; set; }
            public string DhcpISCSI { get; set; }
            public string DhcpId { get; set; }
            public string DhcpNetworkSettings { get; set; }
            public uint DhcpTimeout { get; set; }
            public string Dn { get; set; }
            public string InitiatorChapName { get; set; }
            public string InitiatorChapSecret { get; set; }
            public string InitiatorGateway { get; set; }
            public string InitiatorIPAddress { get; set; }
            public string InitiatorName { get; set; }
            public string InitiatorPrimaryDns { get; set; }
            public string InitiatorSecondaryDns { get; set; }
            public string InitiatorSubnetMask { get; set; }
            public uint InitiatorTCPTimeout { get; set; }
            public string IpVer { get; set; }
            public uint LinkBusyRetryCount { get; set; }
            public uint LinkupTimeout { get; set; }
            public uint PrimaryTargetBootLun { get; set; }
            public string PrimaryTargetChapName { get; set; }
            public string PrimaryTargetChapSecret { get; set; }
            public string PrimaryTargetIPAddress { get; set; }
            public string PrimaryTargetName { get; set; }
            public string PrimaryTargetPort { get; set; }
            public uint SecondaryTargetBootLun { get; set; }
            public string SecondaryTargetChapName { get; set; }
            public string SecondaryTargetChapSecret { get; set; }
            public string SecondaryTargetIPAddress { get; set; }
            public string SecondaryTargetName { get; set; }
            public string SecondaryTargetPort { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }

            /// <summary>
            /// These strings equal the ParameterSetName values in the Cmdlet and Parameter
            /// attributes, and a renamed set must change in both places.
            /// </summary>
            public const string ARGS_PARAM_SET_ADAPTOR_HOST_ETH_IF = "AdaptorHostEthIf";
            public const string ARGS_PARAM_SET_ALL = "All";

            /// <summary>
            /// Each flag is a distinct power of two, one per property in declaration order. The 33
            /// flags run from bit 0 (0x1) to bit 32 (0x100000000), which is why the type is UInt64
            /// rather than a 32-bit type. A new parameter would take the next free bit,
            /// 0x200000000.
            /// </summary>
            public const UInt64 ARGS_PARAM_ADAPTOR_HOST_ETH_IF = 0x0000000000000001;
            public const UInt64 ARGS_PARAM_DHCP_ISCSI = 0x0000000000000002;
            public const UInt64 ARGS_PARAM_DHCP_ID = 0x0000000000000004;
            public const UInt64 ARGS_PARAM_DHCP_NETWORK_SETTINGS = 0x0000000000000008;
            public const UInt64 ARGS_PARAM_DHCP_TIMEOUT = 0x0000000000000010;
            public const UInt64 ARGS_PARAM_DN = 0x0000000000000020;
            public const UInt64 ARGS_PARAM_INITIATOR_CHAP_NAME = 0x0000000000000040;
            public const UInt64 ARGS_PARAM_INITIATOR_CHAP_SECRET = 0x0000000000000080;
            public const UInt64 ARGS_PARAM_INITIATOR_GATEWAY = 0x0000000000000100;
            public const UInt64 ARGS_PARAM_INITIATOR_IPADDRESS = 0x0000000000000200;
            public const UInt64 ARGS_PARAM_INITIATOR_NAME = 0x0000000000000400;
            public const UInt64 ARGS_PARAM_INITIATOR_PRIMARY_DNS = 0x0000000000000800;
            public const UInt64 ARGS_PARAM_INITIATOR_SECONDARY_DNS = 0x0000000000001000;
            public const UInt64 ARGS_PARAM_INITIATOR_SUBNET_MASK = 0x0000000000002000;
            public const UInt64 ARGS_PARAM_INITIATOR_TCPTIMEOUT = 0x0000000000004000;
            public const UInt64 ARGS_PARAM_IP_VER = 0x0000000000008000;
            public const UInt64 ARGS_PARAM_LINK_BUSY_RETRY_COUNT = 0x0000000000010000;
            public const UInt64 ARGS_PARAM_LINKUP_TIMEOUT = 0x0000000000020000;
            public const UInt64 ARGS_PARAM_PRIMARY_TARGET_BOOT_LUN = 0x0000000000040000;
            public const UInt64 ARGS_PARAM_PRIMARY_TARGET_CHAP_NAME = 0x0000000000080000;
            public const UInt64 ARGS_PARAM_PRIMARY_TARGET_CHAP_SECRET = 0x0000000000100000;
            public const UInt64 ARGS_PARAM_PRIMARY_TARGET_IPADDRESS = 0x0000000000200000;
            public const UInt64 ARGS_PARAM_PRIMARY_TARGET_NAME = 0x0000000000400000;
            public const UInt64 ARGS_PARAM_PRIMARY_TARGET_PORT = 0x0000000000800000;
            public const UInt64 ARGS_PARAM_SECONDARY_TARGET_BOOT_LUN = 0x0000000001000000;
            public const UInt64 ARGS_PARAM_SECONDARY_TARGET_CHAP_NAME = 0x0000000002000000;
            public const UInt64 ARGS_PARAM_SECONDARY_TARGET_CHAP_SECRET = 0x0000000004000000;
            public const UInt64 ARGS_PARAM_SECONDARY_TARGET_IPADDRESS = 0x0000000008000000;
            public const UInt64 ARGS_PARAM_SECONDARY_TARGET_NAME = 0x0000000010000000;
            public const UInt64 ARGS_PARAM_SECONDARY_TARGET_PORT = 0x0000000020000000;
            public const UInt64 ARGS_PARAM_HIERARCHY = 0x0000000040000000;
            public const UInt64 ARGS_PARAM_FILTER = 0x0000000080000000;
            /// <summary>
            /// 0x100000000 is 2^32, the first value past the 32-bit range, so a mask that held only
            /// 32 bits would drop this flag.
            /// </summary>
            public const UInt64 ARGS_PARAM_XTRA_PROPERTY = 0x0000000100000000;
        }

        private const string VERB = "Get";
        private const string NOUN = "ImcAdaptorEthISCSIProfile";
        // Parameter backing fields, which PowerShell writes during binding. A pipeline-bound
        // AdaptorHostEthIf is rebound for each input record, so GetCmdletArgs snapshots these
        // values into a fresh args object on each call.
        private AdaptorHostEthIf adaptorHostEthIf;
        private string dhcpISCSI;
        private string dhcpId;
        private string dhcpNetworkSettings;
        private UInt32 dhcpTimeout;
        private string dn;
        private string initiatorChapName;
        private string initiatorChapSecret;
        private string initiatorGateway;
        private string initiatorIPAddress;
        private string initiatorName;
        private string initiatorPrimaryDns;
        private string initiatorSecondaryDns;
        private string initiatorSubnetMask;
        private UInt32 initiatorTCPTimeout;
        private string ipVer;
        private UInt32 linkBusyRetryCount;
        private UInt32 linkupTimeout;
        private UInt32 primaryTargetBootLun;
        private string primaryTargetChapName;
        private string primaryTargetChapSecret;
        private string primaryTargetIPAddress;
        private string primaryTargetName;
        private string primaryTargetPort;
        private UInt32 secondaryTargetBootLun;
        private string secondaryTargetChapName;
        private string secondaryTargetChapSecret;
        private string secondaryTargetIPAddress;
        private string secondaryTargetName;
        private string secondaryTargetPort;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;

        // Returns CombineArgs whatever the handle or args. ProcessUcsRTask is written to receive
        // an array of args objects and fold them all into one query.
        protected override UcsRConnCmdlet.UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRConnCmdlet.UcsRCmdletArgs cmdletArgs)
        {
            return UcsRConnCmdlet.UcsRTaskType.CombineArgs;
        }

        // Builds one filter tree out of every args object and issues a single class-resolve
        // request. Per args object, each bound parameter becomes an EqFilter on
        // adaptorEthISCSIProfile, and all of them are ANDed. The per-object groups are then ORed,
        // so a profile matches when it satisfies every condition of any one invocation.
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRConnCmdlet.UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Collects one entry per args object that produced at least one condition. An args
            // object with no bound filter parameters adds nothing here.
            OrFilter orFilter = new OrFilter();

            foreach (UcsRConnCmdlet.UcsRCmdletArgs arg in cmdletArgs)
            {
                // Each entry is expected to be the args type built by GetCmdletArgs, since every
                // property and flag read below belongs to that type.
                GetImcAdaptorEthISCSIProfileArgs cmdlet = arg as GetImcAdaptorEthISCSIProfileArgs;
                // parentDn stays null unless AdaptorHostEthIf was bound. When it stays null, no
                // parent-scope condition is added further down.
                string parentDn = null;
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_ADAPTOR_HOST_ETH_IF))
                {
                    parentDn = cmdlet.AdaptorHostEthIf.Dn;
                }
                // Every condition for this one invocation goes under this AND node: the equality
                // tests, the XtraProperty pairs, the parent wildcard and the parsed Filter string.
                AndFilter mFilter = new AndFilter();
                // The flag test, not the value, decides whether a condition is added. This is what
                // lets a bound value of 0 (allowed for InitiatorTCPTimeout, LinkupTimeout and
                // others) still become a filter, while an unbound one does not.
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_DHCP_ISCSI))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "dhcpISCSI", Value = cmdlet.DhcpISCSI.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_DHCP_ID))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "dhcpId", Value = cmdlet.DhcpId.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_DHCP_NETWORK_SETTINGS))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "dhcpNetworkSettings", Value = cmdlet.DhcpNetworkSettings.ToString() });
                // Numeric parameters are sent as their decimal text. For example, DhcpTimeout 120
                // gives the condition dhcpTimeout = "120".
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_DHCP_TIMEOUT))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "dhcpTimeout", Value = cmdlet.DhcpTimeout.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_DN))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "dn", Value = cmdlet.Dn.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_CHAP_NAME))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "initiatorChapName", Value = cmdlet.InitiatorChapName.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_CHAP_SECRET))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "initiatorChapSecret", Value = cmdlet.InitiatorChapSecret.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_GATEWAY))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "initiatorGateway", Value = cmdlet.InitiatorGateway.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_IPADDRESS))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "initiatorIPAddress", Value = cmdlet.InitiatorIPAddress.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_NAME))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "initiatorName", Value = cmdlet.InitiatorName.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_PRIMARY_DNS))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "initiatorPrimaryDns", Value = cmdlet.InitiatorPrimaryDns.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_SECONDARY_DNS))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "initiatorSecondaryDns", Value = cmdlet.InitiatorSecondaryDns.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_SUBNET_MASK))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "initiatorSubnetMask", Value = cmdlet.InitiatorSubnetMask.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_TCPTIMEOUT))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "initiatorTCPTimeout", Value = cmdlet.InitiatorTCPTimeout.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_IP_VER))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "ipVer", Value = cmdlet.IpVer.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_LINK_BUSY_RETRY_COUNT))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "linkBusyRetryCount", Value = cmdlet.LinkBusyRetryCount.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_LINKUP_TIMEOUT))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "linkupTimeout", Value = cmdlet.LinkupTimeout.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_PRIMARY_TARGET_BOOT_LUN))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "primaryTargetBootLun", Value = cmdlet.PrimaryTargetBootLun.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_PRIMARY_TARGET_CHAP_NAME))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "primaryTargetChapName", Value = cmdlet.PrimaryTargetChapName.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_PRIMARY_TARGET_CHAP_SECRET))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "primaryTargetChapSecret", Value = cmdlet.PrimaryTargetChapSecret.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_PRIMARY_TARGET_IPADDRESS))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "primaryTargetIPAddress", Value = cmdlet.PrimaryTargetIPAddress.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_PRIMARY_TARGET_NAME))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "primaryTargetName", Value = cmdlet.PrimaryTargetName.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_PRIMARY_TARGET_PORT))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "primaryTargetPort", Value = cmdlet.PrimaryTargetPort.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_SECONDARY_TARGET_BOOT_LUN))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "secondaryTargetBootLun", Value = cmdlet.SecondaryTargetBootLun.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_SECONDARY_TARGET_CHAP_NAME))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "secondaryTargetChapName", Value = cmdlet.SecondaryTargetChapName.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_SECONDARY_TARGET_CHAP_SECRET))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "secondaryTargetChapSecret", Value = cmdlet.SecondaryTargetChapSecret.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_SECONDARY_TARGET_IPADDRESS))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "secondaryTargetIPAddress", Value = cmdlet.SecondaryTargetIPAddress.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_SECONDARY_TARGET_NAME))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "secondaryTargetName", Value = cmdlet.SecondaryTargetName.ToString() });
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_SECONDARY_TARGET_PORT))
                    mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = "secondaryTargetPort", Value = cmdlet.SecondaryTargetPort.ToString() });
                // Lets the caller filter on properties without a dedicated parameter. Every
                // key/value pair becomes one more equality condition in the same AND group.
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // Keys are enumerated in Hashtable order, which is unspecified, and each key
                    // is cast to string by the foreach. Empty-string keys are skipped, not sent as
                    // a property name.
                    foreach (string key in cmdlet.XtraProperty.Keys)
                    {
                        if (!string.IsNullOrEmpty(key))
                        {
                            // The key is passed through CmdletUtils.FirstCharLower before it is
                            // used as the property name. A null value is sent as the empty string,
                            // so @{Foo=$null} asks for the property to equal "".
                            mFilter.AddChild(new EqFilter { Class = "adaptorEthISCSIProfile", Property = CmdletUtils.FirstCharLower(key), Value = (cmdlet.XtraProperty[key] == null) ? "" : cmdlet.XtraProperty[key].ToString() });
                        }
                    }
                }
                // Scopes results to children of the piped parent. With parentDn
                // "sys/rack-unit-1/adaptor-1/host-eth-eth0", the pattern is
                // "^sys/rack-unit-1/adaptor-1/host-eth-eth0/". The "^" anchors the match at the
                // start, Regex.Escape makes any regex metacharacters in the dn literal, and the
                // trailing "/" keeps a sibling such as host-eth-eth01 from matching.
                if (!string.IsNullOrEmpty(parentDn))
                {
                    mFilter.AddChild(new WcardFilter { Class = "adaptorEthISCSIProfile", Property = "dn", Value = "^" + System.Text.RegularExpressions.Regex.Escape(parentDn) + "/" });
                }
                // The free-form Filter string is converted to a filter tree for this class and
                // passed to CmdletUtils.FixFilter before it joins the AND group. The conversion
                // must come first, because FixFilter works on the converted tree.
                if (cmdlet.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter af = CmdletUtils.ConvertToAbstractFilter(cmdlet.Filter, "adaptorEthISCSIProfile");
                    CmdletUtils.FixFilter(af, "adaptorEthISCSIProfile");
                    mFilter.AddChild(af);
                }

                // With two or more conditions, the AND node is sent through
                // CmdletUtils.HandleFilterMaxComponentLimit before it joins the OR.
                if (mFilter.GetChildCount() > 1)
                {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, mFilter));
                }
                else if (mFilter.GetChildCount() == 1)
                {
                    // With exactly one condition, that child is added to the OR directly rather
                    // than wrapped in a one-child AND. With zero conditions, neither branch runs
                    // and this invocation contributes nothing.
                    foreach (var filter in mFilter.GetChild<AbstractFilter>())
                    {
                        orFilter.AddChild(filter);
                    }
                }
            }
            // Stays null when no invocation produced any condition. In that case
            // ConfigResolveClass receives a null filter.
            FilterFilter topFilter = null;
            if (orFilter.GetChildCount() > 1)
            {
                topFilter = new FilterFilter();
                // Several invocations each produced conditions. The OR node goes through the
                // component-limit handler and becomes the single child of the top-level
                // FilterFilter.
                topFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
            }
            else if (orFilter.GetChildCount() == 1)
            {
                // Only one group survived, so the OR wrapper is dropped and that group sits
                // directly under the FilterFilter. For example, a single call with -DhcpId x
                // yields FilterFilter(Eq dhcpId = "x").
                topFilter = new FilterFilter();
                foreach (var filter in orFilter.GetChild<AbstractFilter>())
                {
                    topFilter.AddChild(filter);
                }
            }
            // Hierarchy is read only from the first args object, so a different -Hierarchy on a
            // later combined invocation has no effect on the request. This line also relies on the
            // array holding at least one entry.
            GetImcAdaptorEthISCSIProfileArgs firstArgs = cmdletArgs[0] as GetImcAdaptorEthISCSIProfileArgs;
            // The hierarchy choice is passed as the literal strings "true" or "false", and
            // cb.DumpXml is forwarded unchanged.
            ConfigResolveClass req = MethodFactory.ConfigResolveClass(hUcs, "adaptorEthISCSIProfile", topFilter, firstArgs.IsBound(GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
            // The response is processed with AdaptorEthISCSIProfile as the expected object type,
            // matching the first OutputType entry.
            CmdletUtils.HandleConfigResolveClass<AdaptorEthISCSIProfile>(task, hUcs, req, cb);
        }

        // Mandatory only in the "AdaptorHostEthIf" set and accepted from the pipeline, so piped
        // parents select that set. The MoPattern arguments pair a three-part slash-separated
        // pattern with a dn template whose $1, $2 and $3 take the captured parts. For example,
        // "1/2/eth0" fills the template to "sys/rack-unit-1/adaptor-2/host-eth-eth0".
        [MoPattern("adaptorHostEthIf", "([^/]+)/([^/]+)/([^/]+)", "sys/rack-unit-$1/adaptor-$2/host-eth-$3")]
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = "AdaptorHostEthIf")]
        public AdaptorHostEthIf AdaptorHostEthIf
        {
            get { return adaptorHostEthIf; }
            set { adaptorHostEthIf = value; }
        }

        // IgnoreCase = false makes the set case-sensitive, so both capitalisations are listed
        // explicitly. "Enabled" and "enabled" bind, but "ENABLED" is rejected before the cmdlet
        // runs.
        [Parameter]
        [ValidateSet(new string[] {"Disabled", "Enabled","disabled","enabled"}, IgnoreCase = false)]
        [Boolean(false, false, false, true)]
        public string DhcpISCSI
        {
            get { return dhcpISCSI; }
            set { dhcpISCSI = value; }
        }

        // Any string of 0 to 64 characters is accepted, and it is compared by exact equality in
        // the filter.
        [Parameter]
        [ValidateLength(0, 64)]
        public string DhcpId
        {
            get { return dhcpId; }
            set { dhcpId = value; }
        }

        [Parameter]
        [ValidateSet(new string[] {"Disabled", "Enabled","disabled","enabled"}, IgnoreCase = false)]
        [Boolean(false, false, false, true)]
        public string DhcpNetworkSettings
        {
            get { return dhcpNetworkSettings; }
            set { dhcpNetworkSettings = value; }
        }

        // Values outside 60 to 300 are rejected at binding, so a dhcpTimeout condition always
        // carries a number in that range, for example "60" but never "0".
        [Parameter]
        [ValidateRange(60, 300)]
        public UInt32 DhcpTimeout
        {
            get { return dhcpTimeout; }
            set { dhcpTimeout = value; }
        }

        // Matches the profile's own dn exactly, unlike the parent wildcard, which matches a
        // prefix. Binding both adds both conditions to the same AND group.
        [Parameter]
        [ValidateLength(0, 255)]
        [Dn()]
        public string Dn
        {
            get { return dn; }
            set { dn = value; }
        }

        // The pattern allows only ASCII letters and digits, from 0 to 50 characters. The same rule
        // is repeated on the primary and secondary target CHAP names.
        [Parameter]
        [ValidatePattern("^[a-zA-Z0-9]{0,50}$")]
        public string InitiatorChapName
        {
            get { return initiatorChapName; }
            set { initiatorChapName = value; }
        }

        // The pattern allows letters, digits and the listed punctuation, up to 50 characters.
        // Characters outside the set, such as a space, "$", "=" or "?", fail validation. The same
        // pattern guards both target CHAP secrets.
        [Parameter]
        [ValidatePattern("^[!\"#%&'\\(\\)\\*\\+,\\-\\./:;<>@\\[\\\\\\]\\^_`\\{\\|\\}~a-zA-Z0-9]{0,50}$")]
        public string InitiatorChapSecret
        {
            get { return initiatorChapSecret; }
            set { initiatorChapSecret = value; }
        }

        [Parameter]
        [ValidatePattern("^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$")]
        public string InitiatorGateway
        {
            get { return initiatorGateway; }
            set { initiatorGateway = value; }
        }

        [Parameter]
        [ValidatePattern("^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$")]
        public string InitiatorIPAddress
        {
            get { return initiatorIPAddress; }
            set { initiatorIPAddress = value; }
        }

        // Letters, digits, ".", ":" and "-", from 0 to 223 characters. The same pattern applies to
        // the primary and secondary target names.
        [Parameter]
        [ValidatePattern("^[0-9a-zA-Z\\.:-]{0,223}$")]
        public string InitiatorName
        {
            get { return initiatorName; }
            set { initiatorName = value; }
        }

        [Parameter]
        [ValidatePattern("^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$")]
        public string InitiatorPrimaryDns
        {
            get { return initiatorPrimaryDns; }
            set { initiatorPrimaryDns = value; }
        }

        [Parameter]
        [ValidatePattern("^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$")]
        public string InitiatorSecondaryDns
        {
            get { return initiatorSecondaryDns; }
            set { initiatorSecondaryDns = value; }
        }

        [Parameter]
        [ValidatePattern("^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$")]
        public string InitiatorSubnetMask
        {
            get { return initiatorSubnetMask; }
            set { initiatorSubnetMask = value; }
        }

        // 0 lies inside the range, so an explicitly bound 0 is sent as "0", while an unbound value
        // sends nothing. Only the bit mask tells these two cases apart.
        [Parameter]
        [ValidateRange(0, 255)]
        public UInt32 InitiatorTCPTimeout
        {
            get { return initiatorTCPTimeout; }
            set { initiatorTCPTimeout = value; }
        }

        // IpVer carries no validation attribute, so any string is passed unchanged into the ipVer
        // equality condition. The same holds for the two target port parameters.
        [Parameter]
        public string IpVer
        {
            get { return ipVer; }
            set { ipVer = value; }
        }

        [Parameter]
        [ValidateRange(0, 255)]
        public UInt32 LinkBusyRetryCount
        {
            get { return linkBusyRetryCount; }
            set { linkBusyRetryCount = value; }
        }

        [Parameter]
        [ValidateRange(0, 255)]
        public UInt32 LinkupTimeout
        {
            get { return linkupTimeout; }
            set { linkupTimeout = value; }
        }

        // Accepts 0 to 65535, and the value is sent as decimal text.
        [Parameter]
        [ValidateRange(0, 65535)]
        public UInt32 PrimaryTargetBootLun
        {
            get { return primaryTargetBootLun; }
            set { primaryTargetBootLun = value; }
        }

        [Parameter]
        [ValidatePattern("^[a-zA-Z0-9]{0,50}$")]
        public string PrimaryTargetChapName
        {
            get { return primaryTargetChapName; }
            set { primaryTargetChapName = value; }
        }

        [Parameter]
        [ValidatePattern("^[!\"#%&'\\(\\)\\*\\+,\\-\\./:;<>@\\[\\\\\\]\\^_`\\{\\|\\}~a-zA-Z0-9]{0,50}$")]
        public string PrimaryTargetChapSecret
        {
            get { return primaryTargetChapSecret; }
            set { primaryTargetChapSecret = value; }
        }

        [Parameter]
        [ValidatePattern("^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$")]
        public string PrimaryTargetIPAddress
        {
            get { return primaryTargetIPAddress; }
            set { primaryTargetIPAddress = value; }
        }

        [Parameter]
        [ValidatePattern("^[0-9a-zA-Z\\.:-]{0,223}$")]
        public string PrimaryTargetName
        {
            get { return primaryTargetName; }
            set { primaryTargetName = value; }
        }

        // Declared as a string with no validation, so a value such as "3260" is compared as text
        // rather than as a number.
        [Parameter]
        public string PrimaryTargetPort
        {
            get { return primaryTargetPort; }
            set { primaryTargetPort = value; }
        }

        [Parameter]
        [ValidateRange(0, 65535)]
        public UInt32 SecondaryTargetBootLun
        {
            get { return secondaryTargetBootLun; }
            set { secondaryTargetBootLun = value; }
        }

        [Parameter]
        [ValidatePattern("^[a-zA-Z0-9]{0,50}$")]
        public string SecondaryTargetChapName
        {
            get { return secondaryTargetChapName; }
            set { secondaryTargetChapName = value; }
        }

        [Parameter]
        [ValidatePattern("^[!\"#%&'\\(\\)\\*\\+,\\-\\./:;<>@\\[\\\\\\]\\^_`\\{\\|\\}~a-zA-Z0-9]{0,50}$")]
        public string SecondaryTargetChapSecret
        {
            get { return secondaryTargetChapSecret; }
            set { secondaryTargetChapSecret = value; }
        }

        [Parameter]
        [ValidatePattern("^(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$")]
        public string SecondaryTargetIPAddress
        {
            get { return secondaryTargetIPAddress; }
            set { secondaryTargetIPAddress = value; }
        }

        [Parameter]
        [ValidatePattern("^[0-9a-zA-Z\\.:-]{0,223}$")]
        public string SecondaryTargetName
        {
            get { return secondaryTargetName; }
            set { secondaryTargetName = value; }
        }

        [Parameter]
        public string SecondaryTargetPort
        {
            get { return secondaryTargetPort; }
            set { secondaryTargetPort = value; }
        }

        // Only the first combined invocation's value reaches the request, as noted where the
        // request is built.
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get { return hierarchy; }
            set { hierarchy = value; }
        }

        // Parsed against class adaptorEthISCSIProfile and ANDed with the other conditions of the
        // same invocation, so it narrows those conditions rather than replacing them.
        [Parameter]
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        // Each pair is turned into an equality condition. Keys name properties, and null values
        // match the empty string.
        [Parameter]
        public Hashtable XtraProperty
        {
            get { return xtraProperty; }
            set { xtraProperty = value; }
        }

        // Snapshots this invocation's bound parameters into a new args object. Each bound
        // parameter has its value copied and its flag ORed into BoundParameters. An unbound
        // parameter keeps the type default and a clear bit, and ProcessUcsRTask depends on that
        // clear bit to skip it.
        protected override UcsRConnCmdlet.UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcAdaptorEthISCSIProfileArgs args = new GetImcAdaptorEthISCSIProfileArgs();
            // The set name is carried along with the values.
            args.ParameterSetName = base.ParameterSetName;
            // The strings passed to IsBound must equal the parameter property names exactly. A
            // misspelled name here would leave that parameter's flag clear, and its filter would
            // be silently skipped.
            if (IsBound("AdaptorHostEthIf"))
            {
                args.AdaptorHostEthIf = adaptorHostEthIf;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_ADAPTOR_HOST_ETH_IF;
            }
            if (IsBound("DhcpISCSI"))
            {
                args.DhcpISCSI = dhcpISCSI;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_DHCP_ISCSI;
            }
            if (IsBound("DhcpId"))
            {
                args.DhcpId = dhcpId;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_DHCP_ID;
            }
            if (IsBound("DhcpNetworkSettings"))
            {
                args.DhcpNetworkSettings = dhcpNetworkSettings;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_DHCP_NETWORK_SETTINGS;
            }
            if (IsBound("DhcpTimeout"))
            {
                args.DhcpTimeout = dhcpTimeout;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_DHCP_TIMEOUT;
            }
            if (IsBound("Dn"))
            {
                args.Dn = dn;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_DN;
            }
            if (IsBound("InitiatorChapName"))
            {
                args.InitiatorChapName = initiatorChapName;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_CHAP_NAME;
            }
            if (IsBound("InitiatorChapSecret"))
            {
                args.InitiatorChapSecret = initiatorChapSecret;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_CHAP_SECRET;
            }
            if (IsBound("InitiatorGateway"))
            {
                args.InitiatorGateway = initiatorGateway;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_GATEWAY;
            }
            if (IsBound("InitiatorIPAddress"))
            {
                args.InitiatorIPAddress = initiatorIPAddress;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_IPADDRESS;
            }
            if (IsBound("InitiatorName"))
            {
                args.InitiatorName = initiatorName;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_NAME;
            }
            if (IsBound("InitiatorPrimaryDns"))
            {
                args.InitiatorPrimaryDns = initiatorPrimaryDns;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_PRIMARY_DNS;
            }
            if (IsBound("InitiatorSecondaryDns"))
            {
                args.InitiatorSecondaryDns = initiatorSecondaryDns;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_SECONDARY_DNS;
            }
            if (IsBound("InitiatorSubnetMask"))
            {
                args.InitiatorSubnetMask = initiatorSubnetMask;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_SUBNET_MASK;
            }
            // For example, -InitiatorTCPTimeout 0 sets bit 0x4000 and stores 0, so the filter
            // initiatorTCPTimeout = "0" is built. Omitting the parameter leaves the same stored 0
            // but no bit, and no filter.
            if (IsBound("InitiatorTCPTimeout"))
            {
                args.InitiatorTCPTimeout = initiatorTCPTimeout;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_INITIATOR_TCPTIMEOUT;
            }
            if (IsBound("IpVer"))
            {
                args.IpVer = ipVer;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_IP_VER;
            }
            if (IsBound("LinkBusyRetryCount"))
            {
                args.LinkBusyRetryCount = linkBusyRetryCount;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_LINK_BUSY_RETRY_COUNT;
            }
            if (IsBound("LinkupTimeout"))
            {
                args.LinkupTimeout = linkupTimeout;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_LINKUP_TIMEOUT;
            }
            if (IsBound("PrimaryTargetBootLun"))
            {
                args.PrimaryTargetBootLun = primaryTargetBootLun;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_PRIMARY_TARGET_BOOT_LUN;
            }
            if (IsBound("PrimaryTargetChapName"))
            {
                args.PrimaryTargetChapName = primaryTargetChapName;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_PRIMARY_TARGET_CHAP_NAME;
            }
            if (IsBound("PrimaryTargetChapSecret"))
            {
                args.PrimaryTargetChapSecret = primaryTargetChapSecret;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_PRIMARY_TARGET_CHAP_SECRET;
            }
            if (IsBound("PrimaryTargetIPAddress"))
            {
                args.PrimaryTargetIPAddress = primaryTargetIPAddress;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_PRIMARY_TARGET_IPADDRESS;
            }
            if (IsBound("PrimaryTargetName"))
            {
                args.PrimaryTargetName = primaryTargetName;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_PRIMARY_TARGET_NAME;
            }
            if (IsBound("PrimaryTargetPort"))
            {
                args.PrimaryTargetPort = primaryTargetPort;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_PRIMARY_TARGET_PORT;
            }
            if (IsBound("SecondaryTargetBootLun"))
            {
                args.SecondaryTargetBootLun = secondaryTargetBootLun;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_SECONDARY_TARGET_BOOT_LUN;
            }
            if (IsBound("SecondaryTargetChapName"))
            {
                args.SecondaryTargetChapName = secondaryTargetChapName;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_SECONDARY_TARGET_CHAP_NAME;
            }
            if (IsBound("SecondaryTargetChapSecret"))
            {
                args.SecondaryTargetChapSecret = secondaryTargetChapSecret;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_SECONDARY_TARGET_CHAP_SECRET;
            }
            if (IsBound("SecondaryTargetIPAddress"))
            {
                args.SecondaryTargetIPAddress = secondaryTargetIPAddress;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_SECONDARY_TARGET_IPADDRESS;
            }
            if (IsBound("SecondaryTargetName"))
            {
                args.SecondaryTargetName = secondaryTargetName;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_SECONDARY_TARGET_NAME;
            }
            if (IsBound("SecondaryTargetPort"))
            {
                args.SecondaryTargetPort = secondaryTargetPort;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_SECONDARY_TARGET_PORT;
            }

            // Hierarchy is flagged like every other parameter, but only the first args object's
            // flag is read when the request is built.
            if (IsBound("Hierarchy"))
            {
                args.Hierarchy = hierarchy;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                args.Filter = filter;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                args.XtraProperty = xtraProperty;
                args.BoundParameters |= GetImcAdaptorEthISCSIProfileArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            // The object is independent of later rebinding of the cmdlet's fields, so several
            // snapshots can be combined safely.
            return args;
        }

        // Takes the connection from the piped parent when it carries a handle, returning a
        // one-element array. It returns null when no parent was bound or the parent has no handle.
        protected override ImcHandle[] DeductImcHandle()
        {
            if (adaptorHostEthIf != null && adaptorHostEthIf.GetHandle() != null)
                return new ImcHandle[] { adaptorHostEthIf.GetHandle() };
            return null;
        }

        // Forwards to the static builder, passing the inherited cb along with the task, handle and
        // combined args.
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRConnCmdlet.UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
