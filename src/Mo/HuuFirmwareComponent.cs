/*
 * Describes one updatable component of the host upgrade utility through eleven read-only string
 * attributes. Each static UcsPropertyMeta pairs a property name with its XML attribute name, and
 * Meta gathers all eleven with the tag and naming pattern. Every getter hands its own descriptor
 * to the inherited GetAttribute, so a property and its descriptor must stay paired by name.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A component whose firmware the host upgrade utility can update (huuFirmwareComponent).
    /// </summary>
    public class HuuFirmwareComponent : ManagedObject
    {
        public static readonly UcsPropertyMeta CntrlIdMeta = new UcsPropertyMeta("CntrlId", "cntrlId", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ComponentMeta = new UcsPropertyMeta("Component", "component", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DescriptionMeta = new UcsPropertyMeta("Description", "description", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DeviceIdMeta = new UcsPropertyMeta("DeviceId", "deviceId", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta MacAddrMeta = new UcsPropertyMeta("MacAddr", "macAddr", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta RunningVersionMeta = new UcsPropertyMeta("RunningVersion", "runningVersion", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SlotMeta = new UcsPropertyMeta("Slot", "slot", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SubDeviceIdMeta = new UcsPropertyMeta("SubDeviceId", "subDeviceId", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SubVendorIdMeta = new UcsPropertyMeta("SubVendorId", "subVendorId", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VendorIdMeta = new UcsPropertyMeta("VendorId", "vendorId", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Meta must follow the eleven descriptors because static initializers run top to bottom.
        /// Its pattern "component-[component]" names the component attribute in its slot rather
        /// than id.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("HuuFirmwareComponent", "huuFirmwareComponent", "component-[component]", new string[] { }, CntrlIdMeta, ComponentMeta, DescriptionMeta, DeviceIdMeta, IdMeta, MacAddrMeta, RunningVersionMeta, SlotMeta, SubDeviceIdMeta, SubVendorIdMeta, VendorIdMeta);

        /// <summary>
        /// The constructor only hands Meta's XML tag to ManagedObject and sets no attribute values,
        /// so each getter reads whatever the base object holds.
        /// </summary>
        public HuuFirmwareComponent()
            : base(Meta.XmlTag)
        {
        }

        public string CntrlId
        {
            get { return GetAttribute(CntrlIdMeta); }
        }

        /// <summary>
        /// Component is the attribute named in Meta's naming pattern.
        /// </summary>
        public string Component
        {
            get { return GetAttribute(ComponentMeta); }
        }

        public string Description
        {
            get { return GetAttribute(DescriptionMeta); }
        }

        /// <summary>
        /// DeviceId, VendorId and their Sub counterparts are separate strings, and no parsing or
        /// formatting is applied to them here.
        /// </summary>
        public string DeviceId
        {
            get { return GetAttribute(DeviceIdMeta); }
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }

        public string MacAddr
        {
            get { return GetAttribute(MacAddrMeta); }
        }

        /// <summary>
        /// RunningVersion has the same XML name as the matching property on
        /// HuuUpdateComponentStatus, which adds NewVersion beside it.
        /// </summary>
        public string RunningVersion
        {
            get { return GetAttribute(RunningVersionMeta); }
        }

        public string Slot
        {
            get { return GetAttribute(SlotMeta); }
        }

        public string SubDeviceId
        {
            get { return GetAttribute(SubDeviceIdMeta); }
        }

        public string SubVendorId
        {
            get { return GetAttribute(SubVendorIdMeta); }
        }

        public string VendorId
        {
            get { return GetAttribute(VendorIdMeta); }
        }
    }
}
