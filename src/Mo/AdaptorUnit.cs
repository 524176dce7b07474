/*
 * Describes one adapter object that exposes only a read-only Id and lists four class names, among
 * them both interface classes shown here.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A network adapter card of a rack server (adaptorUnit).
    /// </summary>
    public class AdaptorUnit : ManagedObject
    {
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// The bracketed [id] in the pattern matches IdMeta's attribute name, id.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("AdaptorUnit", "adaptorUnit", "adaptor-[id]", new string[] { "MgmtController", "AdaptorHostEthIf", "AdaptorVMFexEthIf", "FaultInst" }, IdMeta);

        public AdaptorUnit()
            : base(Meta.XmlTag)
        {
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }
    }
}
