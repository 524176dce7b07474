namespace Calranex.Imc
{
    /// <summary>
    /// Managed object adaptorEthISCSIProfile.
    /// </summary>
    public class AdaptorEthISCSIProfile : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("AdaptorEthISCSIProfile", "adaptorEthISCSIProfile", "", new string[] { });

        public AdaptorEthISCSIProfile()
            : base(Meta.XmlTag)
        {
        }
    }
}
