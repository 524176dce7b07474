namespace Calranex.Imc
{
    /// <summary>
    /// Managed object huuFirmwareCatalog.
    /// </summary>
    public class HuuFirmwareCatalog : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("HuuFirmwareCatalog", "huuFirmwareCatalog", "", new string[] { });

        public HuuFirmwareCatalog()
            : base(Meta.XmlTag)
        {
        }
    }
}
