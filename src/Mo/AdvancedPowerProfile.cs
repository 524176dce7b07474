namespace Calranex.Imc
{
    /// <summary>
    /// Managed object advancedPowerProfile.
    /// </summary>
    public class AdvancedPowerProfile : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("AdvancedPowerProfile", "advancedPowerProfile", "", new string[] { });

        public AdvancedPowerProfile()
            : base(Meta.XmlTag)
        {
        }
    }
}
