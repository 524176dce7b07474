namespace Calranex.Imc
{
    /// <summary>
    /// Managed object pidCatalogCpu.
    /// </summary>
    public class PidCatalogCpu : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("PidCatalogCpu", "pidCatalogCpu", "", new string[] { });

        public PidCatalogCpu()
            : base(Meta.XmlTag)
        {
        }
    }
}
