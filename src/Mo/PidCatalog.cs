namespace Calranex.Imc
{
    /// <summary>
    /// The product id catalog of a rack server's board (pidCatalog).
    /// </summary>
    public class PidCatalog : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("PidCatalog", "pidCatalog", "pid", new string[] { "PidCatalogCpu", "PidCatalogDimm", "PidCatalogHdd", "PidCatalogPCIAdapter" });

        public PidCatalog()
            : base(Meta.XmlTag)
        {
        }
    }
}
