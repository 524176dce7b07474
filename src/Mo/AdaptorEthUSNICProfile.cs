namespace Calranex.Imc
{
    /// <summary>
    /// Managed object adaptorEthUSNICProfile.
    /// </summary>
    public class AdaptorEthUSNICProfile : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("AdaptorEthUSNICProfile", "adaptorEthUSNICProfile", "", new string[] { });

        public AdaptorEthUSNICProfile()
            : base(Meta.XmlTag)
        {
        }
    }
}
