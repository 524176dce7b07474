namespace Calranex.Imc
{
    /// <summary>
    /// Managed object huuFirmwareComponent.
    /// </summary>
    public class HuuFirmwareComponent : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("HuuFirmwareComponent", "huuFirmwareComponent", "", new string[] { });

        public HuuFirmwareComponent()
            : base(Meta.XmlTag)
        {
        }
    }
}
