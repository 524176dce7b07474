namespace Calranex.Imc
{
    /// <summary>
    /// Managed object pidCatalogHdd.
    /// </summary>
    public class PidCatalogHdd : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("PidCatalogHdd", "pidCatalogHdd", "", new string[] { });

        public PidCatalogHdd()
            : base(Meta.XmlTag)
        {
        }
    }
}
