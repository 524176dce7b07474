namespace Calranex.Imc
{
    /// <summary>
    /// Managed object adaptorVMFexEthIf.
    /// </summary>
    public class AdaptorVMFexEthIf : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("AdaptorVMFexEthIf", "adaptorVMFexEthIf", "vmfex-eth-[name]", new string[] { });

        public AdaptorVMFexEthIf()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn(string name)
        {
            return Meta.MakeRn(name);
        }
    }
}
