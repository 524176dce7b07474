namespace Calranex.Imc
{
    /// <summary>
    /// Managed object pciEquipSlot.
    /// </summary>
    public class PciEquipSlot : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("PciEquipSlot", "pciEquipSlot", "equipped-slot-[id]", new string[] { });

        public PciEquipSlot()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn(string id)
        {
            return Meta.MakeRn(id);
        }
    }
}
