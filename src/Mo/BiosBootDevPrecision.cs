namespace Calranex.Imc
{
    /// <summary>
    /// Managed object biosBootDevPrecision.
    /// </summary>
    public class BiosBootDevPrecision : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosBootDevPrecision", "biosBootDevPrecision", "", new string[] { });

        public BiosBootDevPrecision()
            : base(Meta.XmlTag)
        {
        }
    }
}
