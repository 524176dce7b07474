namespace Calranex.Imc
{
    /// <summary>
    /// Managed object adaptorUnit.
    /// </summary>
    public class AdaptorUnit : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("AdaptorUnit", "adaptorUnit", "adaptor-[id]", new string[] { });

        public AdaptorUnit()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn(string id)
        {
            return Meta.MakeRn(id);
        }
    }
}
