namespace Calranex.Imc
{
    /// <summary>
    /// Managed object commSnmpUser.
    /// </summary>
    public class CommSnmpUser : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("CommSnmpUser", "commSnmpUser", "", new string[] { });

        public CommSnmpUser()
            : base(Meta.XmlTag)
        {
        }
    }
}
