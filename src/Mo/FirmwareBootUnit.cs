namespace Calranex.Imc
{
    /// <summary>
    /// Managed object firmwareBootUnit.
    /// </summary>
    public class FirmwareBootUnit : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("FirmwareBootUnit", "firmwareBootUnit", "", new string[] { });

        public FirmwareBootUnit()
            : base(Meta.XmlTag)
        {
        }
    }
}
