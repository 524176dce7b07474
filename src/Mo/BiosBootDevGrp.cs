namespace Calranex.Imc
{
    /// <summary>
    /// Managed object biosBootDevGrp.
    /// </summary>
    public class BiosBootDevGrp : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosBootDevGrp", "biosBootDevGrp", "bdg-[order]", new string[] { });

        public BiosBootDevGrp()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn(string order)
        {
            return Meta.MakeRn(order);
        }
    }
}
