namespace Calranex.Imc
{
    /// <summary>
    /// Managed object memoryUnitEnvStats.
    /// </summary>
    public class MemoryUnitEnvStats : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("MemoryUnitEnvStats", "memoryUnitEnvStats", "", new string[] { });

        public MemoryUnitEnvStats()
            : base(Meta.XmlTag)
        {
        }
    }
}
