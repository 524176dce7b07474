/*
 * Gives typed, read-only access to one PCI adapter entry in the product id catalog. Seven string
 * metas are bundled into Meta in declaration order with the rn pattern "pid-pciadapter-[slot]" and
 * no child classes. Each getter reads through GetAttribute with its meta.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A PCI adapter in the product id catalog (pidCatalogPCIAdapter).
    /// </summary>
    public class PidCatalogPCIAdapter : ManagedObject
    {
        public static readonly UcsPropertyMeta DescriptionMeta = new UcsPropertyMeta("Description", "description", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Device, Vendor, Subdevice and Subvendor are typed string; nothing here converts them to
        /// numbers, so callers get them as text.
        /// </summary>
        public static readonly UcsPropertyMeta DeviceMeta = new UcsPropertyMeta("Device", "device", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PidMeta = new UcsPropertyMeta("Pid", "pid", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Slot matches the bracketed token of this class's rn pattern; NetworkAdapterUnit uses the
        /// same XML name for its bracketed token.
        /// </summary>
        public static readonly UcsPropertyMeta SlotMeta = new UcsPropertyMeta("Slot", "slot", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SubdeviceMeta = new UcsPropertyMeta("Subdevice", "subdevice", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SubvendorMeta = new UcsPropertyMeta("Subvendor", "subvendor", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VendorMeta = new UcsPropertyMeta("Vendor", "vendor", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Must stay after the seven metas it lists because static initializers run in textual
        /// order.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("PidCatalogPCIAdapter", "pidCatalogPCIAdapter", "pid-pciadapter-[slot]", new string[] { }, DescriptionMeta, DeviceMeta, PidMeta, SlotMeta, SubdeviceMeta, SubvendorMeta, VendorMeta);

        public PidCatalogPCIAdapter()
            : base(Meta.XmlTag)
        {
        }

        public string Description
        {
            get { return GetAttribute(DescriptionMeta); }
        }

        public string Device
        {
            get { return GetAttribute(DeviceMeta); }
        }

        public string Pid
        {
            get { return GetAttribute(PidMeta); }
        }

        public string Slot
        {
            get { return GetAttribute(SlotMeta); }
        }

        public string Subdevice
        {
            get { return GetAttribute(SubdeviceMeta); }
        }

        public string Subvendor
        {
            get { return GetAttribute(SubvendorMeta); }
        }

        public string Vendor
        {
            get { return GetAttribute(VendorMeta); }
        }
    }
}
