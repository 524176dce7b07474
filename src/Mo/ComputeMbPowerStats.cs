namespace Calranex.Imc
{
    /// <summary>
    /// Managed object computeMbPowerStats.
    /// </summary>
    public class ComputeMbPowerStats : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("ComputeMbPowerStats", "computeMbPowerStats", "", new string[] { });

        public ComputeMbPowerStats()
            : base(Meta.XmlTag)
        {
        }
    }
}
