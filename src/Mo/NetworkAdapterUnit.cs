/*
 * Gives typed, read-only access to one network adapter. Slot, Model and NumIntf are string
 * attributes read through GetAttribute with their metas. Meta names NetworkAdapterEthIf as the
 * only child class, which links this wrapper to the port wrapper.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A network adapter in a slot of a rack server (networkAdapterUnit).
    /// </summary>
    public class NetworkAdapterUnit : ManagedObject
    {
        /// <summary>
        /// Slot's XML name matches the bracketed token in the rn pattern "network-adapter-[slot]".
        /// </summary>
        public static readonly UcsPropertyMeta SlotMeta = new UcsPropertyMeta("Slot", "slot", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ModelMeta = new UcsPropertyMeta("Model", "model", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// NumIntf is typed string like the rest, so a caller must parse it to use it as a count.
        /// </summary>
        public static readonly UcsPropertyMeta NumIntfMeta = new UcsPropertyMeta("NumIntf", "numIntf", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("NetworkAdapterUnit", "networkAdapterUnit", "network-adapter-[slot]", new string[] { "NetworkAdapterEthIf" }, SlotMeta, ModelMeta, NumIntfMeta);

        public NetworkAdapterUnit()
            : base(Meta.XmlTag)
        {
        }

        public string Slot
        {
            get { return GetAttribute(SlotMeta); }
        }

        public string Model
        {
            get { return GetAttribute(ModelMeta); }
        }

        public string NumIntf
        {
            get { return GetAttribute(NumIntfMeta); }
        }
    }
}
