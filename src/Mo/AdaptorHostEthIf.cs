namespace Calranex.Imc
{
    /// <summary>
    /// Managed object adaptorHostEthIf.
    /// </summary>
    public class AdaptorHostEthIf : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("AdaptorHostEthIf", "adaptorHostEthIf", "host-eth-[name]", new string[] { });

        public AdaptorHostEthIf()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn(string name)
        {
            return Meta.MakeRn(name);
        }
    }
}
