namespace Calranex.Imc
{
    /// <summary>
    /// The root above the system (topRoot).
    /// </summary>
    public class TopRoot : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("TopRoot", "topRoot", "", new string[] { "TopSystem" });

        public TopRoot()
            : base(Meta.XmlTag)
        {
        }
    }
}
