namespace Calranex.Imc
{
    /// <summary>
    /// Managed object powerBudget.
    /// </summary>
    public class PowerBudget : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("PowerBudget", "powerBudget", "budget", new string[] { });

        public PowerBudget()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn()
        {
            return Meta.MakeRn();
        }
    }
}
