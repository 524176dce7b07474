namespace Calranex.Imc
{
    /// <summary>
    /// Managed object biosBootDev.
    /// </summary>
    public class BiosBootDev : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosBootDev", "biosBootDev", "", new string[] { });

        public BiosBootDev()
            : base(Meta.XmlTag)
        {
        }
    }
}
