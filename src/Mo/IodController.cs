/*
 * Exposes the iodController element through one read-only description attribute. Its fixed naming
 * string "iod" has no slot, and its class array lists IodSnapshotStatus, declared alongside.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The I/O driver utility of a rack server (iodController).
    /// </summary>
    public class IodController : ManagedObject
    {
        public static readonly UcsPropertyMeta DescriptionMeta = new UcsPropertyMeta("Description", "description", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("IodController", "iodController", "iod", new string[] { "IodSnapshotStatus" }, DescriptionMeta);

        public IodController()
            : base(Meta.XmlTag)
        {
        }

        public string Description
        {
            get { return GetAttribute(DescriptionMeta); }
        }
    }
}
