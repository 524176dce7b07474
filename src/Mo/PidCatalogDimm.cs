namespace Calranex.Imc
{
    /// <summary>
    /// Managed object pidCatalogDimm.
    /// </summary>
    public class PidCatalogDimm : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("PidCatalogDimm", "pidCatalogDimm", "", new string[] { });

        public PidCatalogDimm()
            : base(Meta.XmlTag)
        {
        }
    }
}
