namespace Calranex.Imc
{
    /// <summary>
    /// Managed object biosBootMode.
    /// </summary>
    public class BiosBootMode : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosBootMode", "biosBootMode", "", new string[] { });

        public BiosBootMode()
            : base(Meta.XmlTag)
        {
        }
    }
}
