namespace Calranex.Imc
{
    /// <summary>
    /// Managed object commSnmp.
    /// </summary>
    public class CommSnmp : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("CommSnmp", "commSnmp", "", new string[] { });

        public CommSnmp()
            : base(Meta.XmlTag)
        {
        }
    }
}
