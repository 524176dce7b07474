/*
 * Describes one managed-object class with a fixed set of string attributes and exposes each one as
 * a property. Each static UcsPropertyMeta pairs a property name with its XML attribute name, its
 * type and its access kind. Meta gathers these metas with the class's tag and a fixed name, and
 * the constructor hands Meta.XmlTag to ManagedObject. Every property reads through GetAttribute,
 * and the ones whose meta is ReadWrite also write through SetAttribute. The class declares no
 * instance fields, so values live wherever the base class's GetAttribute and SetAttribute keep
 * them.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The operational profile of a FlexFlash controller (storageFlexFlashOperationalProfile).
    /// </summary>
    public class StorageFlexFlashOperationalProfile : ManagedObject
    {
        /// <summary>
        /// Each meta names the property twice, first as the C# property and then as the camel-case
        /// XML attribute. Every one is typed as string, so the numeric thresholds arrive and leave
        /// as text and callers must parse them.
        /// </summary>
        public static readonly UcsPropertyMeta AdminActionMeta = new UcsPropertyMeta("AdminAction", "adminAction", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// This is the only read-only meta in this class. To match it, Controller below has a
        /// getter and no setter, unlike the other eleven properties.
        /// </summary>
        public static readonly UcsPropertyMeta ControllerMeta = new UcsPropertyMeta("Controller", "controller", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta IoReadErrorThresholdMeta = new UcsPropertyMeta("IoReadErrorThreshold", "ioReadErrorThreshold", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta IoWriteErrorThresholdMeta = new UcsPropertyMeta("IoWriteErrorThreshold", "ioWriteErrorThreshold", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta OperatingModeMeta = new UcsPropertyMeta("OperatingMode", "operatingMode", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta RaidPrimaryMemberMeta = new UcsPropertyMeta("RaidPrimaryMember", "raidPrimaryMember", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta RaidSecondaryRoleMeta = new UcsPropertyMeta("RaidSecondaryRole", "raidSecondaryRole", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta RdErrCountSlot1ThresholdMeta = new UcsPropertyMeta("RdErrCountSlot1Threshold", "rdErrCountSlot1Threshold", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta RdErrCountSlot2ThresholdMeta = new UcsPropertyMeta("RdErrCountSlot2Threshold", "rdErrCountSlot2Threshold", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VirtualDrivesEnabledMeta = new UcsPropertyMeta("VirtualDrivesEnabled", "virtualDrivesEnabled", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta WrErrCountSlot1ThresholdMeta = new UcsPropertyMeta("WrErrCountSlot1Threshold", "wrErrCountSlot1Threshold", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta WrErrCountSlot2ThresholdMeta = new UcsPropertyMeta("WrErrCountSlot2Threshold", "wrErrCountSlot2Threshold", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// Static initialisers run in textual order, so every property meta above is already built
        /// when this line runs; moving Meta above them would hand it null entries. The third
        /// argument "oper-profile" has no bracketed placeholder. The empty array lists no class
        /// names, unlike the FaultInst entry in several sibling classes.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageFlexFlashOperationalProfile", "storageFlexFlashOperationalProfile", "oper-profile", new string[] { }, AdminActionMeta, ControllerMeta, IoReadErrorThresholdMeta, IoWriteErrorThresholdMeta, OperatingModeMeta, RaidPrimaryMemberMeta, RaidSecondaryRoleMeta, RdErrCountSlot1ThresholdMeta, RdErrCountSlot2ThresholdMeta, VirtualDrivesEnabledMeta, WrErrCountSlot1ThresholdMeta, WrErrCountSlot2ThresholdMeta);

        /// <summary>
        /// Meta is static and is initialised before any instance constructor runs, so Meta.XmlTag
        /// is available here.
        /// </summary>
        public StorageFlexFlashOperationalProfile()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// Setting a value only calls SetAttribute with the matching meta, and this class does no
        /// checking of the string.
        /// </summary>
        public string AdminAction
        {
            get { return GetAttribute(AdminActionMeta); }
            set { SetAttribute(AdminActionMeta, value); }
        }

        public string Controller
        {
            get { return GetAttribute(ControllerMeta); }
        }

        public string IoReadErrorThreshold
        {
            get { return GetAttribute(IoReadErrorThresholdMeta); }
            set { SetAttribute(IoReadErrorThresholdMeta, value); }
        }

        public string IoWriteErrorThreshold
        {
            get { return GetAttribute(IoWriteErrorThresholdMeta); }
            set { SetAttribute(IoWriteErrorThresholdMeta, value); }
        }

        public string OperatingMode
        {
            get { return GetAttribute(OperatingModeMeta); }
            set { SetAttribute(OperatingModeMeta, value); }
        }

        public string RaidPrimaryMember
        {
            get { return GetAttribute(RaidPrimaryMemberMeta); }
            set { SetAttribute(RaidPrimaryMemberMeta, value); }
        }

        public string RaidSecondaryRole
        {
            get { return GetAttribute(RaidSecondaryRoleMeta); }
            set { SetAttribute(RaidSecondaryRoleMeta, value); }
        }

        /// <summary>
        /// The slot-one and slot-two read and write thresholds are four separate attributes, each
        /// with its own meta, so they are read and set one at a time.
        /// </summary>
        public string RdErrCountSlot1Threshold
        {
            get { return GetAttribute(RdErrCountSlot1ThresholdMeta); }
            set { SetAttribute(RdErrCountSlot1ThresholdMeta, value); }
        }

        public string RdErrCountSlot2Threshold
        {
            get { return GetAttribute(RdErrCountSlot2ThresholdMeta); }
            set { SetAttribute(RdErrCountSlot2ThresholdMeta, value); }
        }

        public string VirtualDrivesEnabled
        {
            get { return GetAttribute(VirtualDrivesEnabledMeta); }
            set { SetAttribute(VirtualDrivesEnabledMeta, value); }
        }

        public string WrErrCountSlot1Threshold
        {
            get { return GetAttribute(WrErrCountSlot1ThresholdMeta); }
            set { SetAttribute(WrErrCountSlot1ThresholdMeta, value); }
        }

        public string WrErrCountSlot2Threshold
        {
            get { return GetAttribute(WrErrCountSlot2ThresholdMeta); }
            set { SetAttribute(WrErrCountSlot2ThresholdMeta, value); }
        }
    }
}
