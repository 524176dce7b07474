/*
 * Gives typed, read-only access to one Ethernet port. Two string metas, Id and Mac, are bundled
 * into Meta with no child classes and the rn pattern "eth-[id]", whose bracketed token matches
 * IdMeta's XML name.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// An Ethernet port of a network adapter (networkAdapterEthIf).
    /// </summary>
    public class NetworkAdapterEthIf : ManagedObject
    {
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta MacMeta = new UcsPropertyMeta("Mac", "mac", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Kept after IdMeta and MacMeta because static initializers run top to bottom.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("NetworkAdapterEthIf", "networkAdapterEthIf", "eth-[id]", new string[] { }, IdMeta, MacMeta);

        public NetworkAdapterEthIf()
            : base(Meta.XmlTag)
        {
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }

        public string Mac
        {
            get { return GetAttribute(MacMeta); }
        }
    }
}
