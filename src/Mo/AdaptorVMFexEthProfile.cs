/*
 * Wraps one settings object holding twenty-four read-write string settings for a VM-FEX interface,
 * each a C# property that passes its static UcsPropertyMeta to GetAttribute or SetAttribute. The
 * metas carry the C# name, the camel-case attribute name and the access kind. Meta bundles all
 * twenty-four with the tag given to the base constructor and an empty class-name array. The
 * settings overlap those of AdaptorEthUSNICProfile and add a writable name, completion queue ring
 * size, interrupt mode, PCI order, receive side scaling settings and trusted class of service.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The Ethernet settings profile of a VM-FEX interface of an adapter (adaptorVMFexEthProfile).
    /// </summary>
    public class AdaptorVMFexEthProfile : ManagedObject
    {
        /// <summary>
        /// Name is ReadWrite here, unlike the ReadOnly name of AdaptorVMFexEthIf, and it does not
        /// appear in the pattern "eth-profile", which has no bracketed token.
        /// </summary>
        public static readonly UcsPropertyMeta NameMeta = new UcsPropertyMeta("Name", "name", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta CoalescingTimeMeta = new UcsPropertyMeta("CoalescingTime", "coalescingTime", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta CoalescingTypeMeta = new UcsPropertyMeta("CoalescingType", "coalescingType", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta CompletionQueueCountMeta = new UcsPropertyMeta("CompletionQueueCount", "completionQueueCount", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// Within this set, only this class has a completion queue ring size;
        /// AdaptorEthUSNICProfile has a completion queue count but no matching ring size.
        /// </summary>
        public static readonly UcsPropertyMeta CompletionQueueRingSizeMeta = new UcsPropertyMeta("CompletionQueueRingSize", "completionQueueRingSize", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta InterruptCountMeta = new UcsPropertyMeta("InterruptCount", "interruptCount", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// InterruptMode and InterruptCount are independent strings, and nothing in this class
        /// checks that a mode and a count agree.
        /// </summary>
        public static readonly UcsPropertyMeta InterruptModeMeta = new UcsPropertyMeta("InterruptMode", "interruptMode", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta LargeReceiveMeta = new UcsPropertyMeta("LargeReceive", "largeReceive", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// PciOrder is typed as string like every other setting, so a value such as "2" is handed
        /// to SetAttribute as text without parsing.
        /// </summary>
        public static readonly UcsPropertyMeta PciOrderMeta = new UcsPropertyMeta("PciOrder", "pciOrder", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ReceiveQueueCountMeta = new UcsPropertyMeta("ReceiveQueueCount", "receiveQueueCount", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ReceiveQueueRingSizeMeta = new UcsPropertyMeta("ReceiveQueueRingSize", "receiveQueueRingSize", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// ReceiveSideScaling and the six hash settings below are separate attributes, and each
        /// setter passes only its own meta, so setting one leaves the others as they are.
        /// </summary>
        public static readonly UcsPropertyMeta ReceiveSideScalingMeta = new UcsPropertyMeta("ReceiveSideScaling", "receiveSideScaling", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// The hash names keep mixed casing such as TCPIpV6, and their attribute names lower only
        /// the first letter, so an attribute name cannot be rebuilt by lower-casing the whole
        /// property name.
        /// </summary>
        public static readonly UcsPropertyMeta ReceiveSideScalingExtIpV6HashMeta = new UcsPropertyMeta("ReceiveSideScalingExtIpV6Hash", "receiveSideScalingExtIpV6Hash", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ReceiveSideScalingExtTCPIpV6HashMeta = new UcsPropertyMeta("ReceiveSideScalingExtTCPIpV6Hash", "receiveSideScalingExtTCPIpV6Hash", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ReceiveSideScalingIpV4HashMeta = new UcsPropertyMeta("ReceiveSideScalingIpV4Hash", "receiveSideScalingIpV4Hash", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ReceiveSideScalingIpV6HashMeta = new UcsPropertyMeta("ReceiveSideScalingIpV6Hash", "receiveSideScalingIpV6Hash", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ReceiveSideScalingTCPIpV4HashMeta = new UcsPropertyMeta("ReceiveSideScalingTCPIpV4Hash", "receiveSideScalingTCPIpV4Hash", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ReceiveSideScalingTCPIpV6HashMeta = new UcsPropertyMeta("ReceiveSideScalingTCPIpV6Hash", "receiveSideScalingTCPIpV6Hash", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// The three TCP settings and the queue and coalescing settings reuse the attribute names
        /// of AdaptorEthUSNICProfile, but each class declares its own meta objects, so editing a
        /// meta here leaves the other class unchanged.
        /// </summary>
        public static readonly UcsPropertyMeta TcpRxChecksumMeta = new UcsPropertyMeta("TcpRxChecksum", "tcpRxChecksum", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta TcpSegmentMeta = new UcsPropertyMeta("TcpSegment", "tcpSegment", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta TcpTxChecksumMeta = new UcsPropertyMeta("TcpTxChecksum", "tcpTxChecksum", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta TransmitQueueCountMeta = new UcsPropertyMeta("TransmitQueueCount", "transmitQueueCount", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta TransmitQueueRingSizeMeta = new UcsPropertyMeta("TransmitQueueRingSize", "transmitQueueRingSize", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// TrustedClassOfService is the last meta and must stay above Meta; because static
        /// initializers run in declaration order, Meta would otherwise receive a null for it.
        /// </summary>
        public static readonly UcsPropertyMeta TrustedClassOfServiceMeta = new UcsPropertyMeta("TrustedClassOfService", "trustedClassOfService", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// Lists all twenty-four metas in declaration order. With an empty class-name array and no
        /// bracketed token in "eth-profile", the pattern refers to no property and the array names
        /// no other class.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("AdaptorVMFexEthProfile", "adaptorVMFexEthProfile", "eth-profile", new string[] { }, NameMeta, CoalescingTimeMeta, CoalescingTypeMeta, CompletionQueueCountMeta, CompletionQueueRingSizeMeta, InterruptCountMeta, InterruptModeMeta, LargeReceiveMeta, PciOrderMeta, ReceiveQueueCountMeta, ReceiveQueueRingSizeMeta, ReceiveSideScalingMeta, ReceiveSideScalingExtIpV6HashMeta, ReceiveSideScalingExtTCPIpV6HashMeta, ReceiveSideScalingIpV4HashMeta, ReceiveSideScalingIpV6HashMeta, ReceiveSideScalingTCPIpV4HashMeta, ReceiveSideScalingTCPIpV6HashMeta, TcpRxChecksumMeta, TcpSegmentMeta, TcpTxChecksumMeta, TransmitQueueCountMeta, TransmitQueueRingSizeMeta, TrustedClassOfServiceMeta);

        /// <summary>
        /// Passes Meta's tag to ManagedObject and gives no setting a value, so every property reads
        /// whatever the base holds until a setter is called.
        /// </summary>
        public AdaptorVMFexEthProfile()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// Get and set both use NameMeta, whose attribute name is name; renaming this property
        /// leaves that attribute name unchanged.
        /// </summary>
        public string Name
        {
            get { return GetAttribute(NameMeta); }
            set { SetAttribute(NameMeta, value); }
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

        public string CompletionQueueRingSize
        {
            // Getter and setter share CompletionQueueRingSizeMeta, so a value such as "64" set
            // here is read back through the same meta.
            get { return GetAttribute(CompletionQueueRingSizeMeta); }
            set { SetAttribute(CompletionQueueRingSizeMeta, value); }
        }

        public string InterruptCount
        {
            get { return GetAttribute(InterruptCountMeta); }
            set { SetAttribute(InterruptCountMeta, value); }
        }

        public string InterruptMode
        {
            get { return GetAttribute(InterruptModeMeta); }
            set { SetAttribute(InterruptModeMeta, value); }
        }

        public string LargeReceive
        {
            get { return GetAttribute(LargeReceiveMeta); }
            set { SetAttribute(LargeReceiveMeta, value); }
        }

        public string PciOrder
        {
            get { return GetAttribute(PciOrderMeta); }
            set { SetAttribute(PciOrderMeta, value); }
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

        /// <summary>
        /// Reads and writes only the receiveSideScaling attribute; a new value written here leaves
        /// the six hash settings as they are.
        /// </summary>
        public string ReceiveSideScaling
        {
            get { return GetAttribute(ReceiveSideScalingMeta); }
            set { SetAttribute(ReceiveSideScalingMeta, value); }
        }

        public string ReceiveSideScalingExtIpV6Hash
        {
            get { return GetAttribute(ReceiveSideScalingExtIpV6HashMeta); }
            set { SetAttribute(ReceiveSideScalingExtIpV6HashMeta, value); }
        }

        public string ReceiveSideScalingExtTCPIpV6Hash
        {
            get { return GetAttribute(ReceiveSideScalingExtTCPIpV6HashMeta); }
            set { SetAttribute(ReceiveSideScalingExtTCPIpV6HashMeta, value); }
        }

        public string ReceiveSideScalingIpV4Hash
        {
            get { return GetAttribute(ReceiveSideScalingIpV4HashMeta); }
            set { SetAttribute(ReceiveSideScalingIpV4HashMeta, value); }
        }

        public string ReceiveSideScalingIpV6Hash
        {
            get { return GetAttribute(ReceiveSideScalingIpV6HashMeta); }
            set { SetAttribute(ReceiveSideScalingIpV6HashMeta, value); }
        }

        public string ReceiveSideScalingTCPIpV4Hash
        {
            get { return GetAttribute(ReceiveSideScalingTCPIpV4HashMeta); }
            set { SetAttribute(ReceiveSideScalingTCPIpV4HashMeta, value); }
        }

        public string ReceiveSideScalingTCPIpV6Hash
        {
            get { return GetAttribute(ReceiveSideScalingTCPIpV6HashMeta); }
            set { SetAttribute(ReceiveSideScalingTCPIpV6HashMeta, value); }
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

        /// <summary>
        /// Wraps the last of the twenty-four settings. Like the rest, it accepts any string,
        /// including null, and passes it straight to SetAttribute.
        /// </summary>
        public string TrustedClassOfService
        {
            get { return GetAttribute(TrustedClassOfServiceMeta); }
            set { SetAttribute(TrustedClassOfServiceMeta, value); }
        }
    }
}
