namespace Calranex.Imc
{
    /// <summary>
    /// Managed object powerMonitor.
    /// </summary>
    public class PowerMonitor : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("PowerMonitor", "powerMonitor", "", new string[] { });

        public PowerMonitor()
            : base(Meta.XmlTag)
        {
        }
    }
}
