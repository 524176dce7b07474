namespace Calranex.Imc
{
    /// <summary>
    /// Managed object huuUpdateComponentStatus.
    /// </summary>
    public class HuuUpdateComponentStatus : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("HuuUpdateComponentStatus", "huuUpdateComponentStatus", "", new string[] { });

        public HuuUpdateComponentStatus()
            : base(Meta.XmlTag)
        {
        }
    }
}
