namespace Calranex.Imc
{
    /// <summary>
    /// Managed object systemIOController.
    /// </summary>
    public class SystemIOController : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("SystemIOController", "systemIOController", "sioc-[id]", new string[] { });

        public SystemIOController()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn(string id)
        {
            return Meta.MakeRn(id);
        }
    }
}
