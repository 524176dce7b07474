namespace Calranex.Imc
{
    /// <summary>
    /// Managed object processorEnvStats.
    /// </summary>
    public class ProcessorEnvStats : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("ProcessorEnvStats", "processorEnvStats", "", new string[] { });

        public ProcessorEnvStats()
            : base(Meta.XmlTag)
        {
        }
    }
}
