namespace Calranex.Imc
{
    /// <summary>
    /// Managed object networkAdapterEthIf.
    /// </summary>
    public class NetworkAdapterEthIf : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("NetworkAdapterEthIf", "networkAdapterEthIf", "", new string[] { });

        public NetworkAdapterEthIf()
            : base(Meta.XmlTag)
        {
        }
    }
}
