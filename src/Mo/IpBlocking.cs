namespace Calranex.Imc
{
    /// <summary>
    /// Managed object ipBlocking.
    /// </summary>
    public class IpBlocking : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("IpBlocking", "ipBlocking", "", new string[] { });

        public IpBlocking()
            : base(Meta.XmlTag)
        {
        }
    }
}
