namespace Calranex.Imc
{
    /// <summary>
    /// Managed object biosBOT.
    /// </summary>
    public class BiosBOT : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosBOT", "biosBOT", "bdgep", new string[] { });

        public BiosBOT()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn()
        {
            return Meta.MakeRn();
        }
    }
}
