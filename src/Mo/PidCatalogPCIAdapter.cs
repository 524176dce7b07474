namespace Calranex.Imc
{
    /// <summary>
    /// Managed object pidCatalogPCIAdapter.
    /// </summary>
    public class PidCatalogPCIAdapter : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("PidCatalogPCIAdapter", "pidCatalogPCIAdapter", "", new string[] { });

        public PidCatalogPCIAdapter()
            : base(Meta.XmlTag)
        {
        }
    }
}
