namespace Calranex.Imc
{
    /// <summary>
    /// The platform default values of the BIOS tokens (biosPlatformDefaults).
    /// </summary>
    public class BiosPlatformDefaults : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosPlatformDefaults", "biosPlatformDefaults", "bios-defaults", new string[] { "BiosVfConsoleRedirection", "BiosVfPCISlotOptionROMEnable", "BiosVfUSBPortsConfig" });

        public BiosPlatformDefaults()
            : base(Meta.XmlTag)
        {
        }
    }
}
