namespace Calranex.Imc
{
    /// <summary>
    /// The power budget of a server (powerBudget).
    /// </summary>
    public class PowerBudget : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("PowerBudget", "powerBudget", "budget", new string[] { "AdvancedPowerProfile", "FaultInst" });

        public PowerBudget()
            : base(Meta.XmlTag)
        {
        }
    }
}
