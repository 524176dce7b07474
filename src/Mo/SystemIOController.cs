namespace Calranex.Imc
{
    /// <summary>
    /// A system I/O controller of a server (systemIOController).
    /// </summary>
    public class SystemIOController : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("SystemIOController", "systemIOController", "sioc-[id]", new string[] { "FirmwareBootDefinition" });

        public SystemIOController()
            : base(Meta.XmlTag)
        {
        }
    }
}
