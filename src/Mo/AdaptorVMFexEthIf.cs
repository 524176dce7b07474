/*
 * Exposes one adapter interface object whose ten settings are all read-only strings, each read
 * through GetAttribute with its own static meta. No property has a setter, so this class offers no
 * way to change these values. The writable settings are on AdaptorVMFexEthProfile, which is the
 * one class name listed in Meta.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A VM-FEX Ethernet interface of an adapter (adaptorVMFexEthIf).
    /// </summary>
    public class AdaptorVMFexEthIf : ManagedObject
    {
        /// <summary>
        /// NameMeta is the only meta whose attribute name appears in the pattern
        /// "vmfex-eth-[name]". It must stay declared above Meta, because static field initializers
        /// run in declaration order.
        /// </summary>
        public static readonly UcsPropertyMeta NameMeta = new UcsPropertyMeta("Name", "name", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// ClassOfService is read-only here, while AdaptorEthUSNICProfile declares its own
        /// ReadWrite meta with the same attribute name; the two are separate static objects.
        /// </summary>
        public static readonly UcsPropertyMeta ClassOfServiceMeta = new UcsPropertyMeta("ClassOfService", "classOfService", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta IfTypeMeta = new UcsPropertyMeta("IfType", "ifType", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Mtu, Vlan and the uplink settings are strings too, so a value such as "1500" comes back
        /// as text that a caller must parse to get a number.
        /// </summary>
        public static readonly UcsPropertyMeta MtuMeta = new UcsPropertyMeta("Mtu", "mtu", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PxeBootMeta = new UcsPropertyMeta("PxeBoot", "pxeBoot", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta UplinkFailbackTimeoutMeta = new UcsPropertyMeta("UplinkFailbackTimeout", "uplinkFailbackTimeout", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta UplinkFailoverMeta = new UcsPropertyMeta("UplinkFailover", "uplinkFailover", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta UplinkPortMeta = new UcsPropertyMeta("UplinkPort", "uplinkPort", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VlanMeta = new UcsPropertyMeta("Vlan", "vlan", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VlanModeMeta = new UcsPropertyMeta("VlanMode", "vlanMode", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("AdaptorVMFexEthIf", "adaptorVMFexEthIf", "vmfex-eth-[name]", new string[] { "AdaptorVMFexEthProfile" }, NameMeta, ClassOfServiceMeta, IfTypeMeta, MtuMeta, PxeBootMeta, UplinkFailbackTimeoutMeta, UplinkFailoverMeta, UplinkPortMeta, VlanMeta, VlanModeMeta);

        public AdaptorVMFexEthIf()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// Has no setter, in line with NameMeta being ReadOnly; AdaptorVMFexEthProfile, by
        /// contrast, gives its Name a setter.
        /// </summary>
        public string Name
        {
            get { return GetAttribute(NameMeta); }
        }

        public string ClassOfService
        {
            get { return GetAttribute(ClassOfServiceMeta); }
        }

        public string IfType
        {
            get { return GetAttribute(IfTypeMeta); }
        }

        public string Mtu
        {
            get { return GetAttribute(MtuMeta); }
        }

        public string PxeBoot
        {
            get { return GetAttribute(PxeBootMeta); }
        }

        public string UplinkFailbackTimeout
        {
            get { return GetAttribute(UplinkFailbackTimeoutMeta); }
        }

        public string UplinkFailover
        {
            get { return GetAttribute(UplinkFailoverMeta); }
        }

        public string UplinkPort
        {
            get { return GetAttribute(UplinkPortMeta); }
        }

        public string Vlan
        {
            get { return GetAttribute(VlanMeta); }
        }

        public string VlanMode
        {
            get { return GetAttribute(VlanModeMeta); }
        }
    }
}
