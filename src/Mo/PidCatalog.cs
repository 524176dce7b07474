namespace Calranex.Imc
{
    /// <summary>
    /// Managed object pidCatalog.
    /// </summary>
    public class PidCatalog : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("PidCatalog", "pidCatalog", "pid", new string[] { });

        public PidCatalog()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn()
        {
            return Meta.MakeRn();
        }
    }
}
