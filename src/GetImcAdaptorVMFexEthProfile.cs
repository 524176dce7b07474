/*
 * Reads adaptorVMFexEthProfile objects from an IMC connection as a PowerShell Get cmdlet.
 * GetCmdletArgs copies every bound parameter into a GetImcAdaptorVMFexEthProfileArgs snapshot and
 * records it as a bit in BoundParameters. ProcessUcsR hands the array of snapshots, with the
 * shared control block cb, to ProcessUcsRTask. ProcessUcsRTask turns each snapshot into an AND of
 * criteria, ORs the snapshots together, wraps the result in a FilterFilter and sends one
 * ConfigResolveClass request. When a parent AdaptorVMFexEthIf is piped in, its Dn limits results
 * to objects beneath it, and DeductImcHandle takes the connection from that object's handle.
 */
using System;
using System.Collections;
using System.Management.Automation;
using System.Text.RegularExpressions;
using Calranex.Imc;
using Calranex.Imc.Cmdlets;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// <para type="synopsis">Gets adaptor VMFex eth profile MOs</para>
    /// <para type="description">This Cmdlet gets a group of adaptor VMFex eth profile Managed Objects (MOs) from specified or default IMC</para>
    /// </summary>

    [Cmdlet(VerbsCommon.Get, "ImcAdaptorVMFexEthProfile", DefaultParameterSetName="All")]
    [OutputType(new Type[]{typeof(AdaptorVMFexEthProfile),typeof(ManagedObject)})]
    public class GetImcAdaptorVMFexEthProfile : UcsRConnCmdlet
    {
        // Verb and noun of the cmdlet name; they match the values given in the Cmdlet attribute
        // above.
        private const string VERB = "Get";
        private const string NOUN = "ImcAdaptorVMFexEthProfile";

        // The piped parent interface. ProcessUcsRTask uses its Dn as a prefix that result DNs must
        // start with. DeductImcHandle uses its handle to pick the connection.
        private AdaptorVMFexEthIf adaptorVMFexEthIf;
        // Backing fields are plain strings, not typed numbers or enums. Whatever text the user
        // binds reaches the EqFilter Value unchanged, so comparisons are done on the device side
        // and nothing here parses or range-checks the values.
        private string coalescingTime;
        private string coalescingType;
        private string completionQueueCount;
        private string completionQueueRingSize;
        private string dn;
        private string interruptCount;
        private string interruptMode;
        private string largeReceive;
        private string name;
        private string pciOrder;
        private string receiveQueueCount;
        private string receiveQueueRingSize;
        private string receiveSideScaling;
        private string receiveSideScalingExtIpV6Hash;
        private string receiveSideScalingExtTCPIpV6Hash;
        private string receiveSideScalingIpV4Hash;
        private string receiveSideScalingIpV6Hash;
        private string receiveSideScalingTCPIpV4Hash;
        private string receiveSideScalingTCPIpV6Hash;
        private string tcpRxChecksum;
        private string tcpSegment;
        private string tcpTxChecksum;
        private string transmitQueueCount;
        private string transmitQueueRingSize;
        private string trustedClassOfService;
        // Only whether this switch was bound matters downstream: ProcessUcsRTask checks the bit on
        // the first args entry and never reads the switch's value.
        private SwitchParameter hierarchy;
        // Filter expression text, turned into an AbstractFilter for class adaptorVMFexEthProfile
        // and ANDed with the other criteria of the same args entry.
        private string filter;
        // Arbitrary extra attribute criteria. Each non-empty key becomes a property name after
        // CmdletUtils.FirstCharLower, and each value is compared as text, with a null value
        // compared as an empty string.
        private Hashtable xtraProperty;

        /// <summary>
        /// Returns the task flow for this command.
        /// Advanced developers may override this method to customize task flow.
        /// <para type = "description">* CombineArgs: combine all args into one task.</para>
        /// <para type = "description">* OnebyOneArg: process args one by one.</para>
        /// <para type = "description">* AbortOnErr: Stop task processing when one error has happened.</para>
        /// </summary>
        /// <param name="hUcs"> ImcHandle for this command session</param>
        /// <param name="cmdletArgs"> NonNull UcsRCmdletArgs for one command session</param>
        /// <returns> UcsRTaskType number to indicate a task flow</returns>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            // Returned for every handle and every argument set. As a result, all snapshots
            // collected reach ProcessUcsRTask together and produce a single query, instead of one
            // ConfigResolveClass request per snapshot.
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// This method performs class reading according to arguments
        /// Advanced developers may override this method to add dialog logic.
        /// </summary>
        /// <param name="cmdletArgs">Non-null cmdletArgs</param>

        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs,UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // One branch per args entry is added here. An object is returned if it satisfies the
            // criteria of any entry, so two pipeline inputs widen the result rather than narrowing
            // it.
            OrFilter orFilter = new OrFilter();


            foreach (UcsRCmdletArgs arg in cmdletArgs)
            {
                // Entries are expected to be this cmdlet's own args type, as built by
                // GetCmdletArgs. Every IsBound check below goes through this cast reference.
                GetImcAdaptorVMFexEthProfileArgs args = arg as GetImcAdaptorVMFexEthProfileArgs;
                // Stays null unless a parent interface was bound, in which case the wildcard DN
                // test further down is skipped.
                String inDn = null;
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_ADAPTOR_VMFEX_ETH_IF))
                {
                    inDn = args.AdaptorVMFexEthIf.Dn;
                }

                // Collects every criterion of this one entry; an object must match all of them to
                // satisfy this entry's branch.
                AndFilter andFilter = new AndFilter();
                // Each bound property adds an equality test on the attribute of the same name.
                // Unbound properties add nothing, so they place no constraint at all, and they are
                // not treated as empty values.
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_COALESCING_TIME))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "coalescingTime", Value = args.CoalescingTime.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_COALESCING_TYPE))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "coalescingType", Value = args.CoalescingType.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_COMPLETION_QUEUE_COUNT))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "completionQueueCount", Value = args.CompletionQueueCount.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_COMPLETION_QUEUE_RING_SIZE))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "completionQueueRingSize", Value = args.CompletionQueueRingSize.ToString() } );
                }
                // An explicit Dn becomes an exact match. It can coexist with the parent-prefix
                // test, and then both must hold.
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_DN))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "dn", Value = args.Dn.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_INTERRUPT_COUNT))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "interruptCount", Value = args.InterruptCount.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_INTERRUPT_MODE))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "interruptMode", Value = args.InterruptMode.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_LARGE_RECEIVE))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "largeReceive", Value = args.LargeReceive.ToString() } );
                }
                // Name has already passed the ValidatePattern on the Name parameter, so only 1 to
                // 32 allowed characters ever reach this equality test.
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_NAME))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "name", Value = args.Name.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_PCI_ORDER))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "pciOrder", Value = args.PciOrder.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_QUEUE_COUNT))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "receiveQueueCount", Value = args.ReceiveQueueCount.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_QUEUE_RING_SIZE))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "receiveQueueRingSize", Value = args.ReceiveQueueRingSize.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_SIDE_SCALING))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "receiveSideScaling", Value = args.ReceiveSideScaling.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_SIDE_SCALING_EXT_IP_V6_HASH))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "receiveSideScalingExtIpV6Hash", Value = args.ReceiveSideScalingExtIpV6Hash.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_SIDE_SCALING_EXT_TCPIP_V6_HASH))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "receiveSideScalingExtTCPIpV6Hash", Value = args.ReceiveSideScalingExtTCPIpV6Hash.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_SIDE_SCALING_IP_V4_HASH))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "receiveSideScalingIpV4Hash", Value = args.ReceiveSideScalingIpV4Hash.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_SIDE_SCALING_IP_V6_HASH))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "receiveSideScalingIpV6Hash", Value = args.ReceiveSideScalingIpV6Hash.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_SIDE_SCALING_TCPIP_V4_HASH))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "receiveSideScalingTCPIpV4Hash", Value = args.ReceiveSideScalingTCPIpV4Hash.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_SIDE_SCALING_TCPIP_V6_HASH))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "receiveSideScalingTCPIpV6Hash", Value = args.ReceiveSideScalingTCPIpV6Hash.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_TCP_RX_CHECKSUM))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "tcpRxChecksum", Value = args.TcpRxChecksum.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_TCP_SEGMENT))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "tcpSegment", Value = args.TcpSegment.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_TCP_TX_CHECKSUM))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "tcpTxChecksum", Value = args.TcpTxChecksum.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_TRANSMIT_QUEUE_COUNT))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "transmitQueueCount", Value = args.TransmitQueueCount.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_TRANSMIT_QUEUE_RING_SIZE))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "transmitQueueRingSize", Value = args.TransmitQueueRingSize.ToString() } );
                }
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_TRUSTED_CLASS_OF_SERVICE))
                {
                    andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = "trustedClassOfService", Value = args.TrustedClassOfService.ToString() } );
                }
                // Extra properties are ANDed in the same way as the named parameters, one equality
                // test per usable key.
                if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    foreach (string key in args.XtraProperty.Keys)
                    {
                        // Null or empty keys are skipped, because they cannot name an attribute.
                        if (!string.IsNullOrEmpty(key))
                        {
                            // A null hashtable value is sent as an empty string, so the filter
                            // still gets a text value and matches objects whose attribute is
                            // empty.
                            andFilter.AddChild( new EqFilter() { Class = "adaptorVMFexEthProfile", Property = CmdletUtils.FirstCharLower(key),
                                Value = ( args.XtraProperty[key] == null ? "" : args.XtraProperty[key].ToString() ) } );
                        }
                    }
                }

                // The parent test is added after all equality tests; within an AND the order does
                // not change which objects match.
                if (!string.IsNullOrEmpty(inDn))
                {
                    // Builds an anchored regex from the parent DN. For a parent
                    // sys/rack-unit-1/adaptor-1/vmfex-eth-1, Regex.Escape leaves the text
                    // unchanged and the pattern becomes ^sys/rack-unit-1/adaptor-1/vmfex-eth-1/.
                    // The trailing slash means a child of vmfex-eth-10 does not match, and the
                    // caret stops matches in the middle of a DN.
                    andFilter.AddChild( new WcardFilter() { Class = "adaptorVMFexEthProfile", Property = "dn", Value = "^" + Regex.Escape(inDn) + "/"} );
                }


             // The free-form filter is converted for this class, passed through
             // CmdletUtils.FixFilter, and only then added. It combines with the other criteria
             // instead of replacing them.
             if (args.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_FILTER))
             {
                AbstractFilter converted = CmdletUtils.ConvertToAbstractFilter(args.Filter,"adaptorVMFexEthProfile");
                CmdletUtils.FixFilter(converted,"adaptorVMFexEthProfile");
                andFilter.AddChild(converted);
             }

                // With two or more criteria, the AND goes through
                // CmdletUtils.HandleFilterMaxComponentLimit with the handle before being added,
                // since that helper decides how a large AND is submitted for this connection.
                if (andFilter.GetChildCount() > 1)
                {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs,andFilter));
                }
                else if (andFilter.GetChildCount() == 1)
                {
                    // With exactly one criterion, that child is added directly rather than wrapped
                    // in a one-member AND. With zero criteria, this entry adds no branch to
                    // orFilter.
                    foreach(AbstractFilter item in andFilter.GetChild<AbstractFilter>())
                    {
                        orFilter.AddChild(item);
                    }
                }
            }

            // Stays null when no entry produced any branch, and is passed as null to
            // ConfigResolveClass.
            FilterFilter f = null;
            // Same collapsing as for each entry: several branches are limited through
            // HandleFilterMaxComponentLimit and wrapped as one OR, while a single branch goes into
            // the FilterFilter on its own.
            if (orFilter.GetChildCount() > 1)
            {
                f=new FilterFilter();
                f.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs,orFilter));
            }
            else if (orFilter.GetChildCount() == 1)
            {
                f=new FilterFilter();
                foreach(AbstractFilter item in orFilter.GetChild<AbstractFilter>())
                {
                    f.AddChild(item);
                }
            }

            // The hierarchy choice comes from the first entry only, so cmdletArgs must hold at
            // least one element. Hierarchy bits set on later entries are ignored.
            GetImcAdaptorVMFexEthProfileArgs thisCmdletArgs = cmdletArgs[0] as GetImcAdaptorVMFexEthProfileArgs;

            // The bound bit is turned into the string "true" or "false", and cb.DumpXml is passed
            // along with the class name and the top-level filter.
            ConfigResolveClass configResolveClass = MethodFactory.ConfigResolveClass(hUcs, "adaptorVMFexEthProfile", f,
                        (thisCmdletArgs.IsBound(GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_HIERARCHY)) ? "true" : "false",
                          cb.DumpXml);
            // Runs the resolve request under the current task and control block, treating the
            // results as AdaptorVMFexEthProfile.
            CmdletUtils.HandleConfigResolveClass<AdaptorVMFexEthProfile>(task, hUcs, configResolveClass, cb);

        }

        // Mandatory only in the AdaptorVMFexEthIf parameter set, and accepted from the pipeline.
        // In MoPattern, the template's $1, $2 and $3 stand for the three slash-separated segments,
        // so 1/2/3 corresponds to sys/rack-unit-1/adaptor-2/vmfex-eth-3.
        [Parameter(ParameterSetName = GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_SET_ADAPTOR_VMFEX_ETH_IF, Mandatory = true, ValueFromPipeline = true)]
        [MoPattern("adaptorVMFexEthIf", "([^/]+)/([^/]+)/([^/]+)", "sys/rack-unit-$1/adaptor-$2/vmfex-eth-$3")]
        public AdaptorVMFexEthIf AdaptorVMFexEthIf
        {
            get { return this.adaptorVMFexEthIf; }
            set { this.adaptorVMFexEthIf = value; }
        }

        // Parameters declared without a ParameterSetName belong to every parameter set. This one
        // therefore works both with a piped parent and in the default All set.
        [Parameter]
        public string CoalescingTime
        {
            get { return this.coalescingTime; }
            set { this.coalescingTime = value; }
        }

        [Parameter]
        public string CoalescingType
        {
            get { return this.coalescingType; }
            set { this.coalescingType = value; }
        }

        [Parameter]
        public string CompletionQueueCount
        {
            get { return this.completionQueueCount; }
            set { this.completionQueueCount = value; }
        }

        [Parameter]
        public string CompletionQueueRingSize
        {
            get { return this.completionQueueRingSize; }
            set { this.completionQueueRingSize = value; }
        }



        // ValidateLength(0, 255) accepts an empty string, and it rejects 256 characters or more
        // before any filter is built.
        [Parameter]
        [Dn]
        [ValidateLength(0, 255)]
        public string Dn
        {
            get { return this.dn; }
            set { this.dn = value; }
        }

        [Parameter]
        public string InterruptCount
        {
            get { return this.interruptCount; }
            set { this.interruptCount = value; }
        }

        [Parameter]
        public string InterruptMode
        {
            get { return this.interruptMode; }
            set { this.interruptMode = value; }
        }

        // IgnoreCase=false means only the four listed spellings are accepted, so ENABLED fails
        // validation. The accepted text is sent into the filter exactly as typed, for example
        // enabled stays lowercase.
        [Parameter]
        [Boolean(false,false,false,true)]
        [ValidateSet("Disabled","Enabled","disabled","enabled",IgnoreCase=false)]
        public string LargeReceive
        {
            get { return this.largeReceive; }
            set { this.largeReceive = value; }
        }

        // Allows 1 to 32 letters, digits, hyphens, dots, underscores or colons. For example
        // eth-profile.1 is accepted, while a value containing a space, or one that is 33
        // characters long, is rejected.
        [Parameter]
        [ValidatePattern(@"^[a-zA-Z0-9\-\._:]{1,32}$")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        // Free text with no validation, compared as a string against the pciOrder attribute.
        [Parameter]
        public string PciOrder
        {
            get { return this.pciOrder; }
            set { this.pciOrder = value; }
        }

        [Parameter]
        public string ReceiveQueueCount
        {
            get { return this.receiveQueueCount; }
            set { this.receiveQueueCount = value; }
        }

        [Parameter]
        public string ReceiveQueueRingSize
        {
            get { return this.receiveQueueRingSize; }
            set { this.receiveQueueRingSize = value; }
        }

        // Same case-sensitive four-value set as LargeReceive. Each of the hash and checksum
        // switches below repeats it.
        [Parameter]
        [Boolean(false,false,false,true)]
        [ValidateSet("Disabled","Enabled","disabled","enabled",IgnoreCase=false)]
        public string ReceiveSideScaling
        {
            get { return this.receiveSideScaling; }
            set { this.receiveSideScaling = value; }
        }

        [Parameter]
        [Boolean(false,false,false,true)]
        [ValidateSet("Disabled","Enabled","disabled","enabled",IgnoreCase=false)]
        public string ReceiveSideScalingExtIpV6Hash
        {
            get { return this.receiveSideScalingExtIpV6Hash; }
            set { this.receiveSideScalingExtIpV6Hash = value; }
        }

        [Parameter]
        [Boolean(false,false,false,true)]
        [ValidateSet("Disabled","Enabled","disabled","enabled",IgnoreCase=false)]
        public string ReceiveSideScalingExtTCPIpV6Hash
        {
            get { return this.receiveSideScalingExtTCPIpV6Hash; }
            set { this.receiveSideScalingExtTCPIpV6Hash = value; }
        }

        [Parameter]
        [Boolean(false,false,false,true)]
        [ValidateSet("Disabled","Enabled","disabled","enabled",IgnoreCase=false)]
        public string ReceiveSideScalingIpV4Hash
        {
            get { return this.receiveSideScalingIpV4Hash; }
            set { this.receiveSideScalingIpV4Hash = value; }
        }

        [Parameter]
        [Boolean(false,false,false,true)]
        [ValidateSet("Disabled","Enabled","disabled","enabled",IgnoreCase=false)]
        public string ReceiveSideScalingIpV6Hash
        {
            get { return this.receiveSideScalingIpV6Hash; }
            set { this.receiveSideScalingIpV6Hash = value; }
        }

        [Parameter]
        [Boolean(false,false,false,true)]
        [ValidateSet("Disabled","Enabled","disabled","enabled",IgnoreCase=false)]
        public string ReceiveSideScalingTCPIpV4Hash
        {
            get { return this.receiveSideScalingTCPIpV4Hash; }
            set { this.receiveSideScalingTCPIpV4Hash = value; }
        }

        [Parameter]
        [Boolean(false,false,false,true)]
        [ValidateSet("Disabled","Enabled","disabled","enabled",IgnoreCase=false)]
        public string ReceiveSideScalingTCPIpV6Hash
        {
            get { return this.receiveSideScalingTCPIpV6Hash; }
            set { this.receiveSideScalingTCPIpV6Hash = value; }
        }

        [Parameter]
        [Boolean(false,false,false,true)]
        [ValidateSet("Disabled","Enabled","disabled","enabled",IgnoreCase=false)]
        public string TcpRxChecksum
        {
            get { return this.tcpRxChecksum; }
            set { this.tcpRxChecksum = value; }
        }

        [Parameter]
        [Boolean(false,false,false,true)]
        [ValidateSet("Disabled","Enabled","disabled","enabled",IgnoreCase=false)]
        public string TcpSegment
        {
            get { return this.tcpSegment; }
            set { this.tcpSegment = value; }
        }

        [Parameter]
        [Boolean(false,false,false,true)]
        [ValidateSet("Disabled","Enabled","disabled","enabled",IgnoreCase=false)]
        public string TcpTxChecksum
        {
            get { return this.tcpTxChecksum; }
            set { this.tcpTxChecksum = value; }
        }

        // Queue counts and ring sizes are free text, so 8 and 08 are sent as different filter
        // values, and no numeric comparison takes place here.
        [Parameter]
        public string TransmitQueueCount
        {
            get { return this.transmitQueueCount; }
            set { this.transmitQueueCount = value; }
        }

        [Parameter]
        public string TransmitQueueRingSize
        {
            get { return this.transmitQueueRingSize; }
            set { this.transmitQueueRingSize = value; }
        }

        // Last of the enabled or disabled style switches, with the same case-sensitive set.
        [Parameter]
        [Boolean(false,false,false,true)]
        [ValidateSet("Disabled","Enabled","disabled","enabled",IgnoreCase=false)]
        public string TrustedClassOfService
        {
            get { return this.trustedClassOfService; }
            set { this.trustedClassOfService = value; }
        }

        // Part of every parameter set. Downstream, only whether it is present is examined.
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get { return this.hierarchy; }
            set { this.hierarchy = value; }
        }

        // Free-form filter string, combined with the named criteria by AND and not used as a
        // substitute for them.
        [Parameter]
        public string Filter
        {
            get { return this.filter; }
            set { this.filter = value; }
        }

        // Lets a query test attributes that have no named parameter. Each entry becomes one more
        // AND criterion.
        [Parameter]
        public Hashtable XtraProperty
        {
            get { return this.xtraProperty; }
            set { this.xtraProperty = value; }
        }

        #region Cmdlet Overrides
        // A snapshot of the bound values, taken at collection time so that processing reads from
        // it instead of from the cmdlet's own fields. BoundParameters records which properties
        // were actually bound.
        protected class GetImcAdaptorVMFexEthProfileArgs : UcsRCmdletArgs
        {
            /// <summary>
            /// Must equal the ParameterSetName used on the AdaptorVMFexEthIf parameter.
            /// </summary>
            public const string ARGS_PARAM_SET_ADAPTOR_VMFEX_ETH_IF = "AdaptorVMFexEthIf";
            /// <summary>
            /// Must equal DefaultParameterSetName in the Cmdlet attribute.
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            /// <summary>
            /// Each flag is a distinct bit, from 0 through 28, of a ulong. Binding Dn and Name, for
            /// example, gives 1&lt;&lt;5 | 1&lt;&lt;9 = 32 + 512 = 544. A new parameter would need
            /// the next free bit, 1UL&lt;&lt;29, and no more than bit 63 fits.
            /// </summary>
            public const ulong ARGS_PARAM_ADAPTOR_VMFEX_ETH_IF = (1UL);
            public const ulong ARGS_PARAM_COALESCING_TIME = (1UL << 1);
            public const ulong ARGS_PARAM_COALESCING_TYPE = (1UL << 2);
            public const ulong ARGS_PARAM_COMPLETION_QUEUE_COUNT = (1UL << 3);
            public const ulong ARGS_PARAM_COMPLETION_QUEUE_RING_SIZE = (1UL << 4);
            public const ulong ARGS_PARAM_DN = (1UL << 5);
            public const ulong ARGS_PARAM_INTERRUPT_COUNT = (1UL << 6);
            public const ulong ARGS_PARAM_INTERRUPT_MODE = (1UL << 7);
            public const ulong ARGS_PARAM_LARGE_RECEIVE = (1UL << 8);
            public const ulong ARGS_PARAM_NAME = (1UL << 9);
            public const ulong ARGS_PARAM_PCI_ORDER = (1UL << 10);
            public const ulong ARGS_PARAM_RECEIVE_QUEUE_COUNT = (1UL << 11);
            public const ulong ARGS_PARAM_RECEIVE_QUEUE_RING_SIZE = (1UL << 12);
            public const ulong ARGS_PARAM_RECEIVE_SIDE_SCALING = (1UL << 13);
            public const ulong ARGS_PARAM_RECEIVE_SIDE_SCALING_EXT_IP_V6_HASH = (1UL << 14);
            public const ulong ARGS_PARAM_RECEIVE_SIDE_SCALING_EXT_TCPIP_V6_HASH = (1UL << 15);
            public const ulong ARGS_PARAM_RECEIVE_SIDE_SCALING_IP_V4_HASH = (1UL << 16);
            public const ulong ARGS_PARAM_RECEIVE_SIDE_SCALING_IP_V6_HASH = (1UL << 17);
            public const ulong ARGS_PARAM_RECEIVE_SIDE_SCALING_TCPIP_V4_HASH = (1UL << 18);
            public const ulong ARGS_PARAM_RECEIVE_SIDE_SCALING_TCPIP_V6_HASH = (1UL << 19);
            public const ulong ARGS_PARAM_TCP_RX_CHECKSUM = (1UL << 20);
            public const ulong ARGS_PARAM_TCP_SEGMENT = (1UL << 21);
            public const ulong ARGS_PARAM_TCP_TX_CHECKSUM = (1UL << 22);
            public const ulong ARGS_PARAM_TRANSMIT_QUEUE_COUNT = (1UL << 23);
            public const ulong ARGS_PARAM_TRANSMIT_QUEUE_RING_SIZE = (1UL << 24);
            public const ulong ARGS_PARAM_TRUSTED_CLASS_OF_SERVICE = (1UL << 25);
            /// <summary>
            /// Bit 26 is the only one that ProcessUcsRTask tests on the first entry alone.
            /// </summary>
            public const ulong ARGS_PARAM_HIERARCHY = (1UL << 26);
            public const ulong ARGS_PARAM_FILTER = (1UL << 27);
            public const ulong ARGS_PARAM_XTRA_PROPERTY = (1UL << 28);
            /// <summary>
            /// These properties mirror the cmdlet parameters one to one. When a property's bit is
            /// clear, it keeps its default value.
            /// </summary>
            public AdaptorVMFexEthIf AdaptorVMFexEthIf { get; set; }
            public string CoalescingTime { get; set; }
            public string CoalescingType { get; set; }
            public string CompletionQueueCount { get; set; }
            public string CompletionQueueRingSize { get; set; }
            public string Dn { get; set; }
            public string InterruptCount { get; set; }
            public string InterruptMode { get; set; }
            public string LargeReceive { get; set; }
            public string Name { get; set; }
            public string PciOrder { get; set; }
            public string ReceiveQueueCount { get; set; }
            public string ReceiveQueueRingSize { get; set; }
            public string ReceiveSideScaling { get; set; }
            public string ReceiveSideScalingExtIpV6Hash { get; set; }
            public string ReceiveSideScalingExtTCPIpV6Hash { get; set; }
            public string ReceiveSideScalingIpV4Hash { get; set; }
            public string ReceiveSideScalingIpV6Hash { get; set; }
            public string ReceiveSideScalingTCPIpV4Hash { get; set; }
            public string ReceiveSideScalingTCPIpV6Hash { get; set; }
            public string TcpRxChecksum { get; set; }
            public string TcpSegment { get; set; }
            public string TcpTxChecksum { get; set; }
            public string TransmitQueueCount { get; set; }
            public string TransmitQueueRingSize { get; set; }
            public string TrustedClassOfService { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }

        /// <summary>
        /// This method collects the bound command-line arguments.
        /// Advanced developers may override this method to customize arguments.
        /// </summary>
        /// <param name="hUcs">Non-null ImcHandle for this command session</param>
        /// <returns>Non-null UcsRCmdletArgs containing the
        /// commandlet arguments from the command line</returns>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            // A new snapshot is made for each call, so snapshots taken for different pipeline
            // inputs do not share state.
            GetImcAdaptorVMFexEthProfileArgs args = new GetImcAdaptorVMFexEthProfileArgs();
            // Keeps the active parameter set name with the snapshot.
            args.ParameterSetName = base.ParameterSetName;
            // The string must equal the parameter's declared name. Each matching check copies the
            // value and sets the corresponding bit, and both steps are needed for ProcessUcsRTask
            // to see the value.
            if ( IsBound("AdaptorVMFexEthIf") )
            {
                args.AdaptorVMFexEthIf = this.adaptorVMFexEthIf;
                // The bits accumulate with |=, so the order of these checks does not affect the
                // final mask.
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_ADAPTOR_VMFEX_ETH_IF);
            }
            if ( IsBound("CoalescingTime") )
            {
                args.CoalescingTime = this.coalescingTime;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_COALESCING_TIME);
            }
            if ( IsBound("CoalescingType") )
            {
                args.CoalescingType = this.coalescingType;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_COALESCING_TYPE);
            }
            if ( IsBound("CompletionQueueCount") )
            {
                args.CompletionQueueCount = this.completionQueueCount;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_COMPLETION_QUEUE_COUNT);
            }
            if ( IsBound("CompletionQueueRingSize") )
            {
                args.CompletionQueueRingSize = this.completionQueueRingSize;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_COMPLETION_QUEUE_RING_SIZE);
            }
            if ( IsBound("Dn") )
            {
                args.Dn = this.dn;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_DN);
            }
            if ( IsBound("InterruptCount") )
            {
                args.InterruptCount = this.interruptCount;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_INTERRUPT_COUNT);
            }
            if ( IsBound("InterruptMode") )
            {
                args.InterruptMode = this.interruptMode;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_INTERRUPT_MODE);
            }
            if ( IsBound("LargeReceive") )
            {
                args.LargeReceive = this.largeReceive;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_LARGE_RECEIVE);
            }
            if ( IsBound("Name") )
            {
                args.Name = this.name;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_NAME);
            }
            if ( IsBound("PciOrder") )
            {
                args.PciOrder = this.pciOrder;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_PCI_ORDER);
            }
            if ( IsBound("ReceiveQueueCount") )
            {
                args.ReceiveQueueCount = this.receiveQueueCount;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_QUEUE_COUNT);
            }
            if ( IsBound("ReceiveQueueRingSize") )
            {
                args.ReceiveQueueRingSize = this.receiveQueueRingSize;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_QUEUE_RING_SIZE);
            }
            if ( IsBound("ReceiveSideScaling") )
            {
                args.ReceiveSideScaling = this.receiveSideScaling;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_SIDE_SCALING);
            }
            if ( IsBound("ReceiveSideScalingExtIpV6Hash") )
            {
                args.ReceiveSideScalingExtIpV6Hash = this.receiveSideScalingExtIpV6Hash;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_SIDE_SCALING_EXT_IP_V6_HASH);
            }
            if ( IsBound("ReceiveSideScalingExtTCPIpV6Hash") )
            {
                args.ReceiveSideScalingExtTCPIpV6Hash = this.receiveSideScalingExtTCPIpV6Hash;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_SIDE_SCALING_EXT_TCPIP_V6_HASH);
            }
            if ( IsBound("ReceiveSideScalingIpV4Hash") )
            {
                args.ReceiveSideScalingIpV4Hash = this.receiveSideScalingIpV4Hash;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_SIDE_SCALING_IP_V4_HASH);
            }
            if ( IsBound("ReceiveSideScalingIpV6Hash") )
            {
                args.ReceiveSideScalingIpV6Hash = this.receiveSideScalingIpV6Hash;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_SIDE_SCALING_IP_V6_HASH);
            }
            if ( IsBound("ReceiveSideScalingTCPIpV4Hash") )
            {
                args.ReceiveSideScalingTCPIpV4Hash = this.receiveSideScalingTCPIpV4Hash;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_SIDE_SCALING_TCPIP_V4_HASH);
            }
            if ( IsBound("ReceiveSideScalingTCPIpV6Hash") )
            {
                args.ReceiveSideScalingTCPIpV6Hash = this.receiveSideScalingTCPIpV6Hash;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_RECEIVE_SIDE_SCALING_TCPIP_V6_HASH);
            }
            if ( IsBound("TcpRxChecksum") )
            {
                args.TcpRxChecksum = this.tcpRxChecksum;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_TCP_RX_CHECKSUM);
            }
            if ( IsBound("TcpSegment") )
            {
                args.TcpSegment = this.tcpSegment;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_TCP_SEGMENT);
            }
            if ( IsBound("TcpTxChecksum") )
            {
                args.TcpTxChecksum = this.tcpTxChecksum;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_TCP_TX_CHECKSUM);
            }
            if ( IsBound("TransmitQueueCount") )
            {
                args.TransmitQueueCount = this.transmitQueueCount;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_TRANSMIT_QUEUE_COUNT);
            }
            if ( IsBound("TransmitQueueRingSize") )
            {
                args.TransmitQueueRingSize = this.transmitQueueRingSize;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_TRANSMIT_QUEUE_RING_SIZE);
            }
            if ( IsBound("TrustedClassOfService") )
            {
                args.TrustedClassOfService = this.trustedClassOfService;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_TRUSTED_CLASS_OF_SERVICE);
            }
            // Only the fact of binding is recorded and copied here; how the switch value affects
            // the request is decided entirely in ProcessUcsRTask.
            if ( IsBound("Hierarchy") )
            {
                args.Hierarchy = this.hierarchy;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_HIERARCHY);
            }
            if ( IsBound("Filter") )
            {
                args.Filter = this.filter;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_FILTER);
            }
            // The hashtable reference is stored in the snapshot, and its keys are read later in
            // ProcessUcsRTask.
            if ( IsBound("XtraProperty") )
            {
                args.XtraProperty = this.xtraProperty;
                args.BoundParameters |= (GetImcAdaptorVMFexEthProfileArgs.ARGS_PARAM_XTRA_PROPERTY);
            }
            // Returns the snapshot. A call with nothing bound yields a BoundParameters mask of
            // zero.
            return args;
        }

        /// <summary>
        /// This method deduces the impacted connection from the parent
        /// managed object passed to the commandlet, if any.
        /// Advanced developers may override this method.
        /// </summary>
        /// <returns>A list of ImcHandles which commandlet arguments impact</returns>

        protected override ImcHandle[] DeductImcHandle()
        {
            // A piped parent that carries a handle ties the command to that single connection.
            // With no parent, or a parent with no handle, the method returns null.
            if (adaptorVMFexEthIf != null && ( ((ManagedObject)adaptorVMFexEthIf).GetHandle() != null ) )
                return new ImcHandle[]{((ManagedObject)adaptorVMFexEthIf).GetHandle()};
            return null;
        }

        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            // cb, the control block from the base class, is passed through so that ProcessUcsRTask
            // can read DumpXml and hand it to HandleConfigResolveClass.
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }

        #endregion Cmdlet Overrides
    }
}
