namespace Calranex.Imc
{
    /// <summary>
    /// Managed object biosVfPCISlotOptionROMEnable.
    /// </summary>
    public class BiosVfPCISlotOptionROMEnable : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosVfPCISlotOptionROMEnable", "biosVfPCISlotOptionROMEnable", "", new string[] { });

        public BiosVfPCISlotOptionROMEnable()
            : base(Meta.XmlTag)
        {
        }
    }
}
