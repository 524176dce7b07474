/*
 * Turns the cmdlet's bound parameters into one configResolveClass query for class
 * adaptorEthUSNICProfile on an IMC connection and passes the reply to
 * CmdletUtils.HandleConfigResolveClass. GetCmdletArgs copies each bound parameter into a
 * GetImcAdaptorEthUSNICProfileArgs object and sets that parameter's bit in BoundParameters.
 * ProcessUcsRCheck returns CombineArgs, and ProcessUcsRTask takes an array of those args objects.
 * It builds an AND of equality tests for each entry, joins the entries with an OR, and sends the
 * query once. When an AdaptorHostEthIf is supplied, its Dn limits results to its descendants, and
 * DeductImcHandle uses its handle to choose the connection.
 */
#pragma warning disable 1591

namespace Calranex.Imc.Cmdlets
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Management.Automation;
    using System.Text.RegularExpressions;
    using System.Xml.XPath;
    using System.Xml.Schema;
    using System.Web;

    using Calranex.Imc;

    /// <summary>
    /// <para type="synopsis">
    ///     Returns adaptor Ethernet usNIC profile managed objects matching the given search criteria.
    /// </para>
    /// <para type="description">
    ///     The Get-ImcAdaptorEthUSNICProfile returns adaptor Ethernet usNIC profile managed objects that match the given search criteria. The 
    ///     ValidationPatern, Range and ValidSet attributes are used for validation and only provides validation at the client PowerShell 
    ///     environment. If for some reason those validations did not  prevent bad input, the result of the command will be detemined by the 
    ///     Imc and an error may or may not be returned.
    /// </para>
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcAdaptorEthUSNICProfile", DefaultParameterSetName = "All")]
    [OutputType(typeof(AdaptorEthUSNICProfile), typeof(ManagedObject))]
    public class GetImcAdaptorEthUSNICProfile : UcsRConnCmdlet
    {
        #region Private members
        /// <summary>
        /// Verb and noun strings that match the Cmdlet attribute on this class.
        /// </summary>
        private const string VERB = "Get";
        private const string NOUN = "ImcAdaptorEthUSNICProfile";
        /// <summary>
        /// Backing fields for the parameters. GetCmdletArgs copies a field only when its parameter
        /// was bound, so an unset uint that still holds 0 never becomes a filter value.
        /// </summary>
        private AdaptorHostEthIf adaptorHostEthIf;
        private string classOfService;
        private uint coalescingTime;
        private string coalescingType;
        private uint completionQueueCount;
        private string dn;
        private uint interruptCount;
        private string largeReceive;
        private uint receiveQueueCount;
        private uint receiveQueueRingSize;
        private string tcpRxChecksum;
        private string tcpSegment;
        private string tcpTxChecksum;
        private uint transmitQueueCount;
        private uint transmitQueueRingSize;
        private uint usnicCount;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;
        #endregion

        #region Protected members
        /// <summary>
        /// Returns CombineArgs for every handle and argument set. ProcessUcsRTask is written to
        /// receive an array of args and merge all of them into a single query.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Builds the whole filter and runs the query. Each args entry becomes one AND branch of
        /// bound conditions, and the branches are joined by an OR, so an object matches if it fits
        /// any one entry. For example, one entry with UsnicCount 16 and another with CoalescingType
        /// MIN give (usnicCount=16) OR (coalescingType=MIN). Branches with one condition skip the
        /// AND wrapper, and entries with no conditions add nothing.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Top-level OR that gathers one branch per args entry. It is reduced again after the
            // loop.
            var filter = new OrFilter();
            foreach (var args in cmdletArgs)
            {
                var argsLocal = args as GetImcAdaptorEthUSNICProfileArgs;
                // Stays null unless a parent object was supplied. A null or empty value skips the
                // descendant condition further down.
                string parentPath = null;
                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_ADAPTOR_HOST_ETH_IF))
                {
                    parentPath = argsLocal.AdaptorHostEthIf.Dn;
                }

                // Every bound property in this entry is added here as a child, so all of them must
                // hold together.
                var andFilter = new AndFilter();

                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_CLASS_OF_SERVICE))
                {
                    // Values are compared as text. ClassOfService is already a string that
                    // ValidatePattern limits to one digit from 0 to 6.
                    andFilter.AddChild(new EqFilter { Class = "adaptorEthUSNICProfile", Property = "classOfService", Value = argsLocal.ClassOfService.ToString() });
                }

                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_COALESCING_TIME))
                {
                    // A uint turns into its decimal text, so 500 is sent as "500". A bound value
                    // of 0 is still added, because the bit flag, not the value, decides.
                    andFilter.AddChild(new EqFilter { Class = "adaptorEthUSNICProfile", Property = "coalescingTime", Value = argsLocal.CoalescingTime.ToString() });
                }

                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_COALESCING_TYPE))
                {
                    andFilter.AddChild(new EqFilter { Class = "adaptorEthUSNICProfile", Property = "coalescingType", Value = argsLocal.CoalescingType.ToString() });
                }

                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_COMPLETION_QUEUE_COUNT))
                {
                    andFilter.AddChild(new EqFilter { Class = "adaptorEthUSNICProfile", Property = "completionQueueCount", Value = argsLocal.CompletionQueueCount.ToString() });
                }

                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_DN))
                {
                    // Exact equality on dn. A parent object instead adds a prefix match on dn,
                    // further down.
                    andFilter.AddChild(new EqFilter { Class = "adaptorEthUSNICProfile", Property = "dn", Value = argsLocal.Dn.ToString() });
                }

                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_INTERRUPT_COUNT))
                {
                    andFilter.AddChild(new EqFilter { Class = "adaptorEthUSNICProfile", Property = "interruptCount", Value = argsLocal.InterruptCount.ToString() });
                }

                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_LARGE_RECEIVE))
                {
                    // The string goes out exactly as typed. ValidateSet with IgnoreCase false
                    // accepts only the four listed spellings, so "Enabled" and "enabled" reach the
                    // query unchanged.
                    andFilter.AddChild(new EqFilter { Class = "adaptorEthUSNICProfile", Property = "largeReceive", Value = argsLocal.LargeReceive.ToString() });
                }

                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_RECEIVE_QUEUE_COUNT))
                {
                    andFilter.AddChild(new EqFilter { Class = "adaptorEthUSNICProfile", Property = "receiveQueueCount", Value = argsLocal.ReceiveQueueCount.ToString() });
                }

                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_RECEIVE_QUEUE_RING_SIZE))
                {
                    andFilter.AddChild(new EqFilter { Class = "adaptorEthUSNICProfile", Property = "receiveQueueRingSize", Value = argsLocal.ReceiveQueueRingSize.ToString() });
                }

                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_TCP_RX_CHECKSUM))
                {
                    andFilter.AddChild(new EqFilter { Class = "adaptorEthUSNICProfile", Property = "tcpRxChecksum", Value = argsLocal.TcpRxChecksum.ToString() });
                }

                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_TCP_SEGMENT))
                {
                    andFilter.AddChild(new EqFilter { Class = "adaptorEthUSNICProfile", Property = "tcpSegment", Value = argsLocal.TcpSegment.ToString() });
                }

                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_TCP_TX_CHECKSUM))
                {
                    andFilter.AddChild(new EqFilter { Class = "adaptorEthUSNICProfile", Property = "tcpTxChecksum", Value = argsLocal.TcpTxChecksum.ToString() });
                }

                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_TRANSMIT_QUEUE_COUNT))
                {
                    andFilter.AddChild(new EqFilter { Class = "adaptorEthUSNICProfile", Property = "transmitQueueCount", Value = argsLocal.TransmitQueueCount.ToString() });
                }

                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_TRANSMIT_QUEUE_RING_SIZE))
                {
                    andFilter.AddChild(new EqFilter { Class = "adaptorEthUSNICProfile", Property = "transmitQueueRingSize", Value = argsLocal.TransmitQueueRingSize.ToString() });
                }

                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_USNIC_COUNT))
                {
                    andFilter.AddChild(new EqFilter { Class = "adaptorEthUSNICProfile", Property = "usnicCount", Value = argsLocal.UsnicCount.ToString() });
                }

                // XtraProperty lets callers filter on properties that have no parameter of their
                // own. Each entry adds another equality test to the same AND.
                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // The foreach casts each key to string, so a key that is not a string throws
                    // InvalidCastException.
                    foreach (string key in argsLocal.XtraProperty.Keys)
                    {
                        // Null or empty keys are skipped and add no condition.
                        if (!String.IsNullOrEmpty(key))
                        {
                            // The key passes through CmdletUtils.FirstCharLower to form the
                            // property name. A null value is sent as an empty string instead of
                            // being dropped.
                            andFilter.AddChild(new EqFilter { Class = "adaptorEthUSNICProfile", Property = CmdletUtils.FirstCharLower(key), Value = argsLocal.XtraProperty[key] != null ? argsLocal.XtraProperty[key].ToString() : "" });
                        }
                    }
                }

                if (!String.IsNullOrEmpty(parentPath))
                {
                    // Limits matches to objects under the parent. Regex.Escape protects regex
                    // metacharacters such as '.', and the trailing slash keeps the parent itself
                    // and similarly named siblings out. For parent
                    // "sys/rack-unit-1/adaptor-1/host-eth-eth0" the pattern is
                    // "^sys/rack-unit-1/adaptor-1/host-eth-eth0/", which does not match
                    // ".../host-eth-eth01/...".
                    andFilter.AddChild(new WcardFilter { Class = "adaptorEthUSNICProfile", Property = "dn", Value = "^" + Regex.Escape(parentPath) + "/" });
                }

                if (argsLocal.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_FILTER))
                {
                    // Converts the caller's filter text into a filter object for this class.
                    // FixFilter then adjusts it before it joins the AND as a single child.
                    var childFilter = CmdletUtils.ConvertToAbstractFilter(argsLocal.Filter, "adaptorEthUSNICProfile");
                    CmdletUtils.FixFilter(childFilter, "adaptorEthUSNICProfile");
                    andFilter.AddChild(childFilter);
                }

                // With two or more conditions, the AND goes through HandleFilterMaxComponentLimit
                // before joining the OR. With one condition, the single child is added directly.
                // With none, this entry contributes nothing.
                if (andFilter.GetChildCount() > 1)
                {
                    filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
                }
                else if (andFilter.GetChildCount() == 1)
                {
                    // Unwraps the lone child so the OR does not hold an AND with a single member.
                    foreach (AbstractFilter child in andFilter.GetChild<AbstractFilter>())
                    {
                        filter.AddChild(child);
                    }
                }
            }

            // Stays null when no entry added any condition, and that null is what reaches
            // ConfigResolveClass.
            FilterFilter filterFinal = null;
            // Repeats the reduction for the OR. More than one branch goes through the
            // component-limit handler inside a FilterFilter.
            if (filter.GetChildCount() > 1)
            {
                filterFinal = new FilterFilter();
                filterFinal.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, filter));
            }
            else if (filter.GetChildCount() == 1)
            {
                // A single branch is moved into the FilterFilter without the OR wrapper.
                filterFinal = new FilterFilter();
                foreach (AbstractFilter child in filter.GetChild<AbstractFilter>())
                {
                    filterFinal.AddChild(child);
                }
            }
            // Hierarchy is read only from the first args entry, so it applies to the whole
            // combined query.
            GetImcAdaptorEthUSNICProfileArgs args0 = cmdletArgs[0] as GetImcAdaptorEthUSNICProfileArgs;
            // Issues one query for every combined entry. Hierarchy becomes the text "true" or
            // "false", and cb.DumpXml is passed through with it.
            ConfigResolveClass configResolveClass = MethodFactory.ConfigResolveClass(hUcs, "adaptorEthUSNICProfile", filterFinal, args0.IsBound(GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
            // Passes the reply, typed as AdaptorEthUSNICProfile, to the shared result handler
            // along with the task and control block.
            CmdletUtils.HandleConfigResolveClass<AdaptorEthUSNICProfile>(task, hUcs, configResolveClass, cb);
        }
        #endregion
    
        #region Parameters
        /// <summary>
        /// <para type="description">
        /// Associated AdaptorHostEthIf managed object reference.
        /// </para>
        /// </summary>
        [Parameter(ParameterSetName = "AdaptorHostEthIf", Mandatory = true, ValueFromPipeline = true)]
        [MoPatternAttribute("adaptorHostEthIf", "([^/]+)/([^/]+)/([^/]+)", @"sys/rack-unit-$1/adaptor-$2/host-eth-$3")]
        public AdaptorHostEthIf AdaptorHostEthIf
        {
            // Mandatory only in the AdaptorHostEthIf parameter set, and it accepts pipeline input.
            // Its Dn is the prefix for the descendant match, and DeductImcHandle uses its handle.
            get 
            { 
                return adaptorHostEthIf;
            }
            set
            {
                adaptorHostEthIf = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// class_of_service for the adaptorEthUSNICProfile
        /// </para>
        /// </summary>
        [Parameter]
        [ValidatePattern(@"^[0-6]$")]
        public string ClassOfService
        {
            // Checked only on the client by ValidatePattern, which allows one character from 0 to
            // 6. It is compared as a string.
            get 
            { 
                return classOfService;
            }
            set
            {
                classOfService = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// coalescing_time for the adaptorEthUSNICProfile
        /// </para>
        /// </summary>
        [Parameter]
        [ValidateRange(0, 65535)]
        public uint CoalescingTime
        {
            // ValidateRange allows 0 through 65535, and binding 0 still adds a coalescingTime=0
            // condition.
            get 
            { 
                return coalescingTime;
            }
            set
            {
                coalescingTime = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// coalescing_type for the adaptorEthUSNICProfile
        /// </para>
        /// </summary>
        [Parameter]
        [ValidateSet("IDLE", "MIN", IgnoreCase = false)]
        public string CoalescingType
        {
            // Case-sensitive set, so only "IDLE" or "MIN" get through.
            get 
            { 
                return coalescingType;
            }
            set
            {
                coalescingType = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// completion_queue_count for the adaptorEthUSNICProfile
        /// </para>
        /// </summary>
        [Parameter]
        [ValidateRange(1, 512)]
        public uint CompletionQueueCount
        {
            // Allowed range is 1 through 512. An unbound value stays 0, which the range would
            // reject, but it is never sent because its bit is clear.
            get 
            { 
                return completionQueueCount;
            }
            set
            {
                completionQueueCount = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// Dn for the adaptorEthUSNICProfile
        /// </para>
        /// </summary>
        [Dn]
        [Parameter]
        [ValidateLength(0, 255)]
        public string Dn
        {
            // ValidateLength allows 0 to 255 characters, so an empty Dn can be bound and then
            // becomes an equality test against "".
            get 
            { 
                return dn;
            }
            set
            {
                dn = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// interrupt_count for the adaptorEthUSNICProfile
        /// </para>
        /// </summary>
        [Parameter]
        [ValidateRange(1, 514)]
        public uint InterruptCount
        {
            // Allowed range is 1 through 514, checked only on the client.
            get 
            { 
                return interruptCount;
            }
            set
            {
                interruptCount = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// large_receive for the adaptorEthUSNICProfile
        /// </para>
        /// </summary>
        [Parameter]
        [ValidateSet("Disabled", "Enabled", "disabled", "enabled", IgnoreCase = false)]
        [Boolean(false, false, false, true)]
        public string LargeReceive
        {
            // One of four exact spellings, passed through as text.
            get 
            { 
                return largeReceive;
            }
            set
            {
                largeReceive = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// receive_queue_count for the adaptorEthUSNICProfile
        /// </para>
        /// </summary>
        [Parameter]
        [ValidateRange(1, 256)]
        public uint ReceiveQueueCount
        {
            // Allowed range is 1 through 256.
            get 
            { 
                return receiveQueueCount;
            }
            set
            {
                receiveQueueCount = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// receive_queue_ring_size for the adaptorEthUSNICProfile
        /// </para>
        /// </summary>
        [Parameter]
        [ValidateRange(64, 4096)]
        public uint ReceiveQueueRingSize
        {
            // Allowed range is 64 through 4096.
            get 
            { 
                return receiveQueueRingSize;
            }
            set
            {
                receiveQueueRingSize = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// tcp_rx_checksum for the adaptorEthUSNICProfile
        /// </para>
        /// </summary>
        [Parameter]
        [ValidateSet("Disabled", "Enabled", "disabled", "enabled", IgnoreCase = false)]
        [Boolean(false, false, false, true)]
        public string TcpRxChecksum
        {
            // Same four exact spellings as LargeReceive.
            get 
            { 
                return tcpRxChecksum;
            }
            set
            {
                tcpRxChecksum = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// tcp_segment for the adaptorEthUSNICProfile
        /// </para>
        /// </summary>
        [Parameter]
        [ValidateSet("Disabled", "Enabled", "disabled", "enabled", IgnoreCase = false)]
        [Boolean(false, false, false, true)]
        public string TcpSegment
        {
            // Same four exact spellings as LargeReceive.
            get 
            { 
                return tcpSegment;
            }
            set
            {
                tcpSegment = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// tcp_tx_checksum for the adaptorEthUSNICProfile
        /// </para>
        /// </summary>
        [Parameter]
        [ValidateSet("Disabled", "Enabled", "disabled", "enabled", IgnoreCase = false)]
        [Boolean(false, false, false, true)]
        public string TcpTxChecksum
        {
            // Same four exact spellings as LargeReceive.
            get 
            { 
                return tcpTxChecksum;
            }
            set
            {
                tcpTxChecksum = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// transmit_queue_count for the adaptorEthUSNICProfile
        /// </para>
        /// </summary>
        [Parameter]
        [ValidateRange(1, 256)]
        public uint TransmitQueueCount
        {
            // Allowed range is 1 through 256.
            get 
            { 
                return transmitQueueCount;
            }
            set
            {
                transmitQueueCount = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// transmit_queue_ring_size for the adaptorEthUSNICProfile
        /// </para>
        /// </summary>
        [Parameter]
        [ValidateRange(64, 4096)]
        public uint TransmitQueueRingSize
        {
            // Allowed range is 64 through 4096.
            get 
            { 
                return transmitQueueRingSize;
            }
            set
            {
                transmitQueueRingSize = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// usnic_count for the adaptorEthUSNICProfile
        /// </para>
        /// </summary>
        [Parameter]
        [ValidateRange(1, 225)]
        public uint UsnicCount
        {
            // Allowed range is 1 through 225.
            get 
            { 
                return usnicCount;
            }
            set
            {
                usnicCount = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// If present, include child managed objects in the query.
        /// </para>
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy
        {
            // ProcessUcsRTask reads this from the first args entry only. It is never turned into a
            // filter condition.
            get 
            {
                return hierarchy;
            }
            set
            {
                hierarchy = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// Ldap style filter.
        /// </para>
        /// </summary>
        [Parameter]
        public string Filter
        {
            // Filter text that ProcessUcsRTask converts with CmdletUtils.ConvertToAbstractFilter
            // and joins to the other conditions with AND.
            get 
            { 
                return filter;
            }
            set
            {
                filter = value;
            }
        }

        /// <summary>
        /// <para type="description">
        /// Well-known property from the adaptorEthUSNICProfile class.
        /// </para>
        /// </summary>
        [Parameter]
        public Hashtable XtraProperty
        {
            // Extra property-value pairs. Each non-empty key becomes one more equality condition.
            get 
            { 
                return xtraProperty;
            }
            set
            {
                xtraProperty = value;
            }
        }

        #endregion

        #region CmdletArgsHandling
        /// <summary>
        /// Takes a snapshot of this call's parameters. Because each bound parameter sets its own
        /// bit, a bound 0 or empty string can be told apart from a parameter that was never
        /// supplied.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcAdaptorEthUSNICProfileArgs args = new GetImcAdaptorEthUSNICProfileArgs();
            // Records which parameter set was matched, "All" or "AdaptorHostEthIf".
            args.ParameterSetName = ParameterSetName;
            // Each bound parameter copies its value and ORs in its bit. For example, binding
            // ClassOfService and UsnicCount adds 0x02 | 0x8000 = 0x8002.
            if (IsBound("AdaptorHostEthIf")) { args.AdaptorHostEthIf = adaptorHostEthIf; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_ADAPTOR_HOST_ETH_IF; }
            if (IsBound("ClassOfService")) { args.ClassOfService = classOfService; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_CLASS_OF_SERVICE; }
            if (IsBound("CoalescingTime")) { args.CoalescingTime = coalescingTime; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_COALESCING_TIME; }
            if (IsBound("CoalescingType")) { args.CoalescingType = coalescingType; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_COALESCING_TYPE; }
            if (IsBound("CompletionQueueCount")) { args.CompletionQueueCount = completionQueueCount; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_COMPLETION_QUEUE_COUNT; }
            if (IsBound("Dn")) { args.Dn = dn; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_DN; }
            if (IsBound("InterruptCount")) { args.InterruptCount = interruptCount; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_INTERRUPT_COUNT; }
            if (IsBound("LargeReceive")) { args.LargeReceive = largeReceive; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_LARGE_RECEIVE; }
            if (IsBound("ReceiveQueueCount")) { args.ReceiveQueueCount = receiveQueueCount; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_RECEIVE_QUEUE_COUNT; }
            if (IsBound("ReceiveQueueRingSize")) { args.ReceiveQueueRingSize = receiveQueueRingSize; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_RECEIVE_QUEUE_RING_SIZE; }
            if (IsBound("TcpRxChecksum")) { args.TcpRxChecksum = tcpRxChecksum; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_TCP_RX_CHECKSUM; }
            if (IsBound("TcpSegment")) { args.TcpSegment = tcpSegment; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_TCP_SEGMENT; }
            if (IsBound("TcpTxChecksum")) { args.TcpTxChecksum = tcpTxChecksum; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_TCP_TX_CHECKSUM; }
            if (IsBound("TransmitQueueCount")) { args.TransmitQueueCount = transmitQueueCount; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_TRANSMIT_QUEUE_COUNT; }
            if (IsBound("TransmitQueueRingSize")) { args.TransmitQueueRingSize = transmitQueueRingSize; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_TRANSMIT_QUEUE_RING_SIZE; }
            if (IsBound("UsnicCount")) { args.UsnicCount = usnicCount; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_USNIC_COUNT; }
            // A SwitchParameter is bound even when passed as -Hierarchy:$false. Any bound
            // Hierarchy sets the bit, and ProcessUcsRTask then sends "true".
            if (IsBound("Hierarchy")) { args.Hierarchy = hierarchy; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_HIERARCHY; }
            if (IsBound("Filter")) { args.Filter = filter; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_FILTER; }
            if (IsBound("XtraProperty")) { args.XtraProperty = xtraProperty; args.BoundParameters |= GetImcAdaptorEthUSNICProfileArgs.ARGS_PARAM_XTRA_PROPERTY; }
            return args;
        }

        /// <summary>
        /// Picks the connection from the supplied parent object so the query goes to the IMC that
        /// object came from. Returns null when there is no parent or it has no handle.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if (adaptorHostEthIf != null && adaptorHostEthIf.GetHandle() != null)
            {
                return new ImcHandle[] { adaptorHostEthIf.GetHandle() };
            }

            return null;
        }

        /// <summary>
        /// Per-call snapshot of parameters that ProcessUcsRTask reads, with IsBound checking the
        /// flags below.
        /// </summary>
        protected class GetImcAdaptorEthUSNICProfileArgs : UcsRCmdletArgs
        {
            /// <summary>
            /// Parameter set names that match the strings used in the Parameter and Cmdlet
            /// attributes.
            /// </summary>
            public const string ARGS_PARAM_SET_ADAPTOR_HOST_ETH_IF = "AdaptorHostEthIf";
            public const string ARGS_PARAM_SET_ALL = "All";
            /// <summary>
            /// Nineteen flags, each a distinct power of two from 0x01 to 0x40000, so every
            /// parameter owns one bit of the ulong and the flags can be ORed together without
            /// overlap.
            /// </summary>
            public const ulong ARGS_PARAM_ADAPTOR_HOST_ETH_IF = 0x01UL;
            public const ulong ARGS_PARAM_CLASS_OF_SERVICE = 0x02UL;
            public const ulong ARGS_PARAM_COALESCING_TIME = 0x04UL;
            public const ulong ARGS_PARAM_COALESCING_TYPE = 0x08UL;
            public const ulong ARGS_PARAM_COMPLETION_QUEUE_COUNT = 0x10UL;
            public const ulong ARGS_PARAM_DN = 0x20UL;
            public const ulong ARGS_PARAM_INTERRUPT_COUNT = 0x40UL;
            public const ulong ARGS_PARAM_LARGE_RECEIVE = 0x80UL;
            public const ulong ARGS_PARAM_RECEIVE_QUEUE_COUNT = 0x100UL;
            public const ulong ARGS_PARAM_RECEIVE_QUEUE_RING_SIZE = 0x200UL;
            public const ulong ARGS_PARAM_TCP_RX_CHECKSUM = 0x400UL;
            public const ulong ARGS_PARAM_TCP_SEGMENT = 0x800UL;
            public const ulong ARGS_PARAM_TCP_TX_CHECKSUM = 0x1000UL;
            public const ulong ARGS_PARAM_TRANSMIT_QUEUE_COUNT = 0x2000UL;
            public const ulong ARGS_PARAM_TRANSMIT_QUEUE_RING_SIZE = 0x4000UL;
            public const ulong ARGS_PARAM_USNIC_COUNT = 0x8000UL;
            public const ulong ARGS_PARAM_HIERARCHY = 0x10000UL;
            public const ulong ARGS_PARAM_FILTER = 0x20000UL;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x40000UL;
            public AdaptorHostEthIf AdaptorHostEthIf { get; set; }
            public string ClassOfService { get; set; }
            public uint CoalescingTime { get; set; }
            public string CoalescingType { get; set; }
            public uint CompletionQueueCount { get; set; }
            public string Dn { get; set; }
            public uint InterruptCount { get; set; }
            public string LargeReceive { get; set; }
            public uint ReceiveQueueCount { get; set; }
            public uint ReceiveQueueRingSize { get; set; }
            public string TcpRxChecksum { get; set; }
            public string TcpSegment { get; set; }
            public string TcpTxChecksum { get; set; }
            public uint TransmitQueueCount { get; set; }
            public uint TransmitQueueRingSize { get; set; }
            public uint UsnicCount { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }

        /// <summary>
        /// Forwards to the static task method and passes along the control block cb, which carries
        /// the DumpXml setting.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
        #endregion
    }
}
#pragma warning restore 1591
