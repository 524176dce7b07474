/*
 * Gives read-only access to a PCIe slot. Its single attribute, Id, matches the bracketed token of
 * the rn pattern "equipped-slot-[id]", and Meta lists FaultInst as its one child class.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A PCIe slot of a rack server (pciEquipSlot).
    /// </summary>
    public class PciEquipSlot : ManagedObject
    {
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("PciEquipSlot", "pciEquipSlot", "equipped-slot-[id]", new string[] { "FaultInst" }, IdMeta);

        public PciEquipSlot()
            : base(Meta.XmlTag)
        {
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }
    }
}
