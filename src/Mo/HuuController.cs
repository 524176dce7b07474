/*
 * Exposes the huuController element, whose only attribute, description, is read-only. Its
 * descriptor uses the fixed naming string "huu" with no bracketed slot, and lists three classes
 * declared alongside.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The host upgrade utility of a rack server (huuController).
    /// </summary>
    public class HuuController : ManagedObject
    {
        public static readonly UcsPropertyMeta DescriptionMeta = new UcsPropertyMeta("Description", "description", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("HuuController", "huuController", "huu", new string[] { "HuuFirmwareCatalog", "HuuFirmwareComponent", "HuuFirmwareUpdateStatus" }, DescriptionMeta);

        public HuuController()
            : base(Meta.XmlTag)
        {
        }

        public string Description
        {
            get { return GetAttribute(DescriptionMeta); }
        }
    }
}
