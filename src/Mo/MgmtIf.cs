/*
 * Gives typed access to the management network interface object. Each static UcsPropertyMeta pairs
 * a .NET property name with its XML attribute name, the string type and an access kind. The
 * class-level Meta bundles these with the XML tag, the fixed rn "if-1" and one allowed child
 * class, IpBlocking. The constructor hands Meta.XmlTag to the ManagedObject base. Every property
 * then reads or writes through GetAttribute or SetAttribute keyed by its meta, and the class keeps
 * no instance fields of its own.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The management network interface (mgmtIf).
    /// </summary>
    public class MgmtIf : ManagedObject
    {
        /// <summary>
        /// Mac is the only ReadOnly meta here, so its property below has a getter and no setter;
        /// the other seven metas are ReadWrite and get both.
        /// </summary>
        public static readonly UcsPropertyMeta MacMeta = new UcsPropertyMeta("Mac", "mac", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ExtIpMeta = new UcsPropertyMeta("ExtIp", "extIp", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ExtGwMeta = new UcsPropertyMeta("ExtGw", "extGw", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ExtMaskMeta = new UcsPropertyMeta("ExtMask", "extMask", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta DhcpEnableMeta = new UcsPropertyMeta("DhcpEnable", "dhcpEnable", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta DnsAlternateMeta = new UcsPropertyMeta("DnsAlternate", "dnsAlternate", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta DnsPreferredMeta = new UcsPropertyMeta("DnsPreferred", "dnsPreferred", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta DnsUsingDhcpMeta = new UcsPropertyMeta("DnsUsingDhcp", "dnsUsingDhcp", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// Static field initializers run in textual order, so Meta must stay below the eight
        /// property metas it lists; placed above them, it would capture null references. The rn
        /// pattern "if-1" has no bracketed token, unlike the patterns of the other classes.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("MgmtIf", "mgmtIf", "if-1", new string[] { "IpBlocking" }, MacMeta, ExtIpMeta, ExtGwMeta, ExtMaskMeta, DhcpEnableMeta, DnsAlternateMeta, DnsPreferredMeta, DnsUsingDhcpMeta);

        public MgmtIf()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// Delegates to Meta; because the pattern holds no bracketed token tied to an attribute,
        /// the method needs no instance and takes no arguments.
        /// </summary>
        public static string MakeRn()
        {
            return Meta.MakeRn();
        }

        public string Mac
        {
            get { return GetAttribute(MacMeta); }
        }

        /// <summary>
        /// Settable values are plain strings, matching typeof(string) in the meta; nothing in this
        /// class checks that an address, gateway or mask is well formed before SetAttribute stores
        /// it.
        /// </summary>
        public string ExtIp
        {
            get { return GetAttribute(ExtIpMeta); }
            set { SetAttribute(ExtIpMeta, value); }
        }

        public string ExtGw
        {
            get { return GetAttribute(ExtGwMeta); }
            set { SetAttribute(ExtGwMeta, value); }
        }

        public string ExtMask
        {
            get { return GetAttribute(ExtMaskMeta); }
            set { SetAttribute(ExtMaskMeta, value); }
        }

        /// <summary>
        /// DhcpEnable, like DnsUsingDhcp, is a string rather than a bool, so callers set and
        /// compare text.
        /// </summary>
        public string DhcpEnable
        {
            get { return GetAttribute(DhcpEnableMeta); }
            set { SetAttribute(DhcpEnableMeta, value); }
        }

        public string DnsAlternate
        {
            get { return GetAttribute(DnsAlternateMeta); }
            set { SetAttribute(DnsAlternateMeta, value); }
        }

        public string DnsPreferred
        {
            get { return GetAttribute(DnsPreferredMeta); }
            set { SetAttribute(DnsPreferredMeta, value); }
        }

        public string DnsUsingDhcp
        {
            get { return GetAttribute(DnsUsingDhcpMeta); }
            set { SetAttribute(DnsUsingDhcpMeta, value); }
        }
    }
}
