/*
 * Exposes one adapter interface object whose only setting, its name, is read-only, and whose Meta
 * lists AdaptorEthUSNICProfile among its class names.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A host Ethernet interface of an adapter (adaptorHostEthIf).
    /// </summary>
    public class AdaptorHostEthIf : ManagedObject
    {
        public static readonly UcsPropertyMeta NameMeta = new UcsPropertyMeta("Name", "name", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// The bracketed [name] in "host-eth-[name]" matches the attribute name carried by
        /// NameMeta.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("AdaptorHostEthIf", "adaptorHostEthIf", "host-eth-[name]", new string[] { "AdaptorEthISCSIProfile", "AdaptorEthUSNICProfile" }, NameMeta);

        public AdaptorHostEthIf()
            : base(Meta.XmlTag)
        {
        }

        public string Name
        {
            get { return GetAttribute(NameMeta); }
        }
    }
}
