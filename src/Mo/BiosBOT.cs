namespace Calranex.Imc
{
    /// <summary>
    /// The boot order table of a BIOS (biosBOT).
    /// </summary>
    public class BiosBOT : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosBOT", "biosBOT", "bdgep", new string[] { "BiosBootDevGrp", "BiosBootDevPrecision", "BiosBootMode" });

        public BiosBOT()
            : base(Meta.XmlTag)
        {
        }
    }
}
