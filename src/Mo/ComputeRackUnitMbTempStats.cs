namespace Calranex.Imc
{
    /// <summary>
    /// Managed object computeRackUnitMbTempStats.
    /// </summary>
    public class ComputeRackUnitMbTempStats : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("ComputeRackUnitMbTempStats", "computeRackUnitMbTempStats", "", new string[] { });

        public ComputeRackUnitMbTempStats()
            : base(Meta.XmlTag)
        {
        }
    }
}
