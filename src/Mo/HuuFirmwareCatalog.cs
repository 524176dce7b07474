/*
 * Reads the huuFirmwareCatalog element through two read-only string attributes. Meta is built
 * after both property descriptors, gives the XML tag for the base constructor and lists
 * HuuFirmwareCatalogComponent by class name.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The catalog of firmware that the host upgrade utility offers (huuFirmwareCatalog).
    /// </summary>
    public class HuuFirmwareCatalog : ManagedObject
    {
        public static readonly UcsPropertyMeta DescriptionMeta = new UcsPropertyMeta("Description", "description", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// numOfComponents is typed as a string, so a caller who wants a count must parse the text
        /// itself.
        /// </summary>
        public static readonly UcsPropertyMeta NumOfComponentsMeta = new UcsPropertyMeta("NumOfComponents", "numOfComponents", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("HuuFirmwareCatalog", "huuFirmwareCatalog", "firmwareCatalog", new string[] { "HuuFirmwareCatalogComponent" }, DescriptionMeta, NumOfComponentsMeta);

        public HuuFirmwareCatalog()
            : base(Meta.XmlTag)
        {
        }

        public string Description
        {
            get { return GetAttribute(DescriptionMeta); }
        }

        public string NumOfComponents
        {
            get { return GetAttribute(NumOfComponentsMeta); }
        }
    }
}
