/*
 * Wraps biosVfUSBPortsConfig, seven read-write tokens for USB ports: one covering all devices and
 * six for single ports (Front, Internal, KVM, Rear, SDCard and VMedia). Every property maps one
 * descriptor onto GetAttribute and SetAttribute, so this class keeps no state of its own. The
 * relative name "usb-ports-config" is fixed, and no child classes are declared. BiosSettings and
 * BiosPlatformDefaults list it as a child.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The BIOS tokens of the USB ports (biosVfUSBPortsConfig).
    /// </summary>
    public class BiosVfUSBPortsConfig : ManagedObject
    {
        public static readonly UcsPropertyMeta VpAllUsbDevicesMeta = new UcsPropertyMeta("VpAllUsbDevices", "vpAllUsbDevices", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpUsbPortFrontMeta = new UcsPropertyMeta("VpUsbPortFront", "vpUsbPortFront", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpUsbPortInternalMeta = new UcsPropertyMeta("VpUsbPortInternal", "vpUsbPortInternal", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpUsbPortKVMMeta = new UcsPropertyMeta("VpUsbPortKVM", "vpUsbPortKVM", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpUsbPortRearMeta = new UcsPropertyMeta("VpUsbPortRear", "vpUsbPortRear", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpUsbPortSDCardMeta = new UcsPropertyMeta("VpUsbPortSDCard", "vpUsbPortSDCard", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta VpUsbPortVMediaMeta = new UcsPropertyMeta("VpUsbPortVMedia", "vpUsbPortVMedia", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// The seven descriptors are registered in alphabetical order, and every one of them is
        /// ReadWrite.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosVfUSBPortsConfig", "biosVfUSBPortsConfig", "usb-ports-config", new string[] { }, VpAllUsbDevicesMeta, VpUsbPortFrontMeta, VpUsbPortInternalMeta, VpUsbPortKVMMeta, VpUsbPortRearMeta, VpUsbPortSDCardMeta, VpUsbPortVMediaMeta);

        public BiosVfUSBPortsConfig()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// VpAllUsbDevices and the per-port tokens are independent attributes, so setting this one
        /// does not change the others through this class.
        /// </summary>
        public string VpAllUsbDevices
        {
            get { return GetAttribute(VpAllUsbDevicesMeta); }
            set { SetAttribute(VpAllUsbDevicesMeta, value); }
        }

        public string VpUsbPortFront
        {
            get { return GetAttribute(VpUsbPortFrontMeta); }
            set { SetAttribute(VpUsbPortFrontMeta, value); }
        }

        public string VpUsbPortInternal
        {
            get { return GetAttribute(VpUsbPortInternalMeta); }
            set { SetAttribute(VpUsbPortInternalMeta, value); }
        }

        /// <summary>
        /// The setter hands any string unchanged to SetAttribute; no check is made here.
        /// </summary>
        public string VpUsbPortKVM
        {
            get { return GetAttribute(VpUsbPortKVMMeta); }
            set { SetAttribute(VpUsbPortKVMMeta, value); }
        }

        public string VpUsbPortRear
        {
            get { return GetAttribute(VpUsbPortRearMeta); }
            set { SetAttribute(VpUsbPortRearMeta, value); }
        }

        public string VpUsbPortSDCard
        {
            get { return GetAttribute(VpUsbPortSDCardMeta); }
            set { SetAttribute(VpUsbPortSDCardMeta, value); }
        }

        /// <summary>
        /// This is the last of the seven tokens; each one is backed by a descriptor, an entry in
        /// the meta list and a property like this one.
        /// </summary>
        public string VpUsbPortVMedia
        {
            get { return GetAttribute(VpUsbPortVMediaMeta); }
            set { SetAttribute(VpUsbPortVMediaMeta, value); }
        }
    }
}
