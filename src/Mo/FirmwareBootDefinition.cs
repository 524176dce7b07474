namespace Calranex.Imc
{
    /// <summary>
    /// Managed object firmwareBootDefinition.
    /// </summary>
    public class FirmwareBootDefinition : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("FirmwareBootDefinition", "firmwareBootDefinition", "", new string[] { });

        public FirmwareBootDefinition()
            : base(Meta.XmlTag)
        {
        }
    }
}
