namespace Calranex.Imc
{
    /// <summary>
    /// The BIOS token settings of a server (biosSettings).
    /// </summary>
    public class BiosSettings : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosSettings", "biosSettings", "bios-settings", new string[] { "BiosVfConsoleRedirection", "BiosVfPCISlotOptionROMEnable", "BiosVfUSBPortsConfig" });

        public BiosSettings()
            : base(Meta.XmlTag)
        {
        }
    }
}
