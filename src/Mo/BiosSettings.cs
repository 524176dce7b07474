namespace Calranex.Imc
{
    /// <summary>
    /// Managed object biosSettings.
    /// </summary>
    public class BiosSettings : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosSettings", "biosSettings", "bios-settings", new string[] { });

        public BiosSettings()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn()
        {
            return Meta.MakeRn();
        }
    }
}
