namespace Calranex.Imc
{
    /// <summary>
    /// Managed object adaptorVMFexEthProfile.
    /// </summary>
    public class AdaptorVMFexEthProfile : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("AdaptorVMFexEthProfile", "adaptorVMFexEthProfile", "", new string[] { });

        public AdaptorVMFexEthProfile()
            : base(Meta.XmlTag)
        {
        }
    }
}
