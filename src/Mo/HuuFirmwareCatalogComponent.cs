namespace Calranex.Imc
{
    /// <summary>
    /// Managed object huuFirmwareCatalogComponent.
    /// </summary>
    public class HuuFirmwareCatalogComponent : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("HuuFirmwareCatalogComponent", "huuFirmwareCatalogComponent", "", new string[] { });

        public HuuFirmwareCatalogComponent()
            : base(Meta.XmlTag)
        {
        }
    }
}
