namespace Calranex.Imc
{
    /// <summary>
    /// Managed object serverUtilization.
    /// </summary>
    public class ServerUtilization : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("ServerUtilization", "serverUtilization", "", new string[] { });

        public ServerUtilization()
            : base(Meta.XmlTag)
        {
        }
    }
}
