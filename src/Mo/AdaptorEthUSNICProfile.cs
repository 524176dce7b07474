/*
 * Wraps one adapter settings object whose fourteen settings are all read-write strings, each
 * exposed as a C# property over the base class attribute store. Every setting pairs a static
 * UcsPropertyMeta, holding the C# name, the camel-case attribute name and the access kind, with a
 * property whose getter and setter pass that same meta to GetAttribute and SetAttribute. The
 * class-level Meta gathers all fourteen metas with the tag handed to the base constructor. Its
 * class-name array is empty, unlike those of AdaptorHostEthIf and AdaptorUnit.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The usNIC profile of a host Ethernet interface of an adapter (adaptorEthUSNICProfile).
    /// </summary>
    public class AdaptorEthUSNICProfile : ManagedObject
    {
        /// <summary>
        /// C# runs static field initializers in declaration order, so every property meta must stay
        /// above Meta; a meta moved below it would still be null when Meta is built.
        /// </summary>
        public static readonly UcsPropertyMeta ClassOfServiceMeta = new UcsPropertyMeta("ClassOfService", "classOfService", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta CoalescingTimeMeta = new UcsPropertyMeta("CoalescingTime", "coalescingTime", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta CoalescingTypeMeta = new UcsPropertyMeta("CoalescingType", "coalescingType", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// Counts such as this one are typed as string, so a value like "4" reaches SetAttribute as
        /// text, with no parsing or range check in this class.
        /// </summary>
        public static readonly UcsPropertyMeta CompletionQueueCountMeta = new UcsPropertyMeta("CompletionQueueCount", "completionQueueCount", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta InterruptCountMeta = new UcsPropertyMeta("InterruptCount", "interruptCount", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta LargeReceiveMeta = new UcsPropertyMeta("LargeReceive", "largeReceive", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ReceiveQueueCountMeta = new UcsPropertyMeta("ReceiveQueueCount", "receiveQueueCount", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// Ring sizes follow the same rule: this class passes both "512" and "abc" unchanged to
        /// SetAttribute.
        /// </summary>
        public static readonly UcsPropertyMeta ReceiveQueueRingSizeMeta = new UcsPropertyMeta("ReceiveQueueRingSize", "receiveQueueRingSize", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta TcpRxChecksumMeta = new UcsPropertyMeta("TcpRxChecksum", "tcpRxChecksum", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta TcpSegmentMeta = new UcsPropertyMeta("TcpSegment", "tcpSegment", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta TcpTxChecksumMeta = new UcsPropertyMeta("TcpTxChecksum", "tcpTxChecksum", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta TransmitQueueCountMeta = new UcsPropertyMeta("TransmitQueueCount", "transmitQueueCount", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta TransmitQueueRingSizeMeta = new UcsPropertyMeta("TransmitQueueRingSize", "transmitQueueRingSize", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// UsnicCount and ClassOfService exist only here among the two profiles in this set;
        /// AdaptorVMFexEthProfile has neither, though it shares the queue, coalescing and TCP
        /// settings under the same attribute names.
        /// </summary>
        public static readonly UcsPropertyMeta UsnicCountMeta = new UcsPropertyMeta("UsnicCount", "usnicCount", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// The pattern "usnic-profile" has no bracketed token, so unlike "host-eth-[name]" it draws
        /// on no property. The metas are listed in declaration order, and a meta left out of this
        /// list still works through its wrapper property but is not among those given to UcsMoMeta.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("AdaptorEthUSNICProfile", "adaptorEthUSNICProfile", "usnic-profile", new string[] { }, ClassOfServiceMeta, CoalescingTimeMeta, CoalescingTypeMeta, CompletionQueueCountMeta, InterruptCountMeta, LargeReceiveMeta, ReceiveQueueCountMeta, ReceiveQueueRingSizeMeta, TcpRxChecksumMeta, TcpSegmentMeta, TcpTxChecksumMeta, TransmitQueueCountMeta, TransmitQueueRingSizeMeta, UsnicCountMeta);

        /// <summary>
        /// Passes the tag held by Meta to ManagedObject and gives no setting a value, so each
        /// setting is left to its setter.
        /// </summary>
        public AdaptorEthUSNICProfile()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// Getter and setter use the same ClassOfServiceMeta, so both address the attribute named
        /// classOfService; renaming the property leaves the attribute name inside the meta
        /// unchanged.
        /// </summary>
        public string ClassOfService
        {
            get { return GetAttribute(ClassOfServiceMeta); }
            set { SetAttribute(ClassOfServiceMeta, value); }
        }

        public string CoalescingTime
        {
            get { return GetAttribute(CoalescingTimeMeta); }
            set { SetAttribute(CoalescingTimeMeta, value); }
        }

        public string CoalescingType
        {
            get { return GetAttribute(CoalescingTypeMeta); }
            set { SetAttribute(CoalescingTypeMeta, value); }
        }

        public string CompletionQueueCount
        {
            get { return GetAttribute(CompletionQueueCountMeta); }
            set { SetAttribute(CompletionQueueCountMeta, value); }
        }

        public string InterruptCount
        {
            get { return GetAttribute(InterruptCountMeta); }
            set { SetAttribute(InterruptCountMeta, value); }
        }

        public string LargeReceive
        {
            get { return GetAttribute(LargeReceiveMeta); }
            set { SetAttribute(LargeReceiveMeta, value); }
        }

        public string ReceiveQueueCount
        {
            get { return GetAttribute(ReceiveQueueCountMeta); }
            set { SetAttribute(ReceiveQueueCountMeta, value); }
        }

        public string ReceiveQueueRingSize
        {
            get { return GetAttribute(ReceiveQueueRingSizeMeta); }
            set { SetAttribute(ReceiveQueueRingSizeMeta, value); }
        }

        public string TcpRxChecksum
        {
            get { return GetAttribute(TcpRxChecksumMeta); }
            set { SetAttribute(TcpRxChecksumMeta, value); }
        }

        public string TcpSegment
        {
            get { return GetAttribute(TcpSegmentMeta); }
            set { SetAttribute(TcpSegmentMeta, value); }
        }

        public string TcpTxChecksum
        {
            get { return GetAttribute(TcpTxChecksumMeta); }
            set { SetAttribute(TcpTxChecksumMeta, value); }
        }

        public string TransmitQueueCount
        {
            get { return GetAttribute(TransmitQueueCountMeta); }
            set { SetAttribute(TransmitQueueCountMeta, value); }
        }

        public string TransmitQueueRingSize
        {
            get { return GetAttribute(TransmitQueueRingSizeMeta); }
            set { SetAttribute(TransmitQueueRingSizeMeta, value); }
        }

        public string UsnicCount
        {
            get { return GetAttribute(UsnicCountMeta); }
            set { SetAttribute(UsnicCountMeta, value); }
        }
    }
}
