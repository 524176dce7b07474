namespace Calranex.Imc
{
    /// <summary>
    /// Managed object networkAdapterUnit.
    /// </summary>
    public class NetworkAdapterUnit : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("NetworkAdapterUnit", "networkAdapterUnit", "network-adapter-[slot]", new string[] { });

        public NetworkAdapterUnit()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn(string slot)
        {
            return Meta.MakeRn(slot);
        }
    }
}
