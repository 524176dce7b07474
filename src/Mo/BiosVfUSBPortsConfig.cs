namespace Calranex.Imc
{
    /// <summary>
    /// Managed object biosVfUSBPortsConfig.
    /// </summary>
    public class BiosVfUSBPortsConfig : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosVfUSBPortsConfig", "biosVfUSBPortsConfig", "", new string[] { });

        public BiosVfUSBPortsConfig()
            : base(Meta.XmlTag)
        {
        }
    }
}
