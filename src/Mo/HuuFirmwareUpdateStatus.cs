namespace Calranex.Imc
{
    /// <summary>
    /// Managed object huuFirmwareUpdateStatus.
    /// </summary>
    public class HuuFirmwareUpdateStatus : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("HuuFirmwareUpdateStatus", "huuFirmwareUpdateStatus", "", new string[] { });

        public HuuFirmwareUpdateStatus()
            : base(Meta.XmlTag)
        {
        }
    }
}
