namespace Calranex.Imc
{
    /// <summary>
    /// Managed object biosPlatformDefaults.
    /// </summary>
    public class BiosPlatformDefaults : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosPlatformDefaults", "biosPlatformDefaults", "bios-defaults", new string[] { });

        public BiosPlatformDefaults()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn()
        {
            return Meta.MakeRn();
        }
    }
}
