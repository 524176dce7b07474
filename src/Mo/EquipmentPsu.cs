namespace Calranex.Imc
{
    /// <summary>
    /// Managed object equipmentPsu.
    /// </summary>
    public class EquipmentPsu : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("EquipmentPsu", "equipmentPsu", "psu-[id]", new string[] { });

        public EquipmentPsu()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn(string id)
        {
            return Meta.MakeRn(id);
        }
    }
}
