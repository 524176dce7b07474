namespace Calranex.Imc
{
    /// <summary>
    /// Managed object equipmentFan.
    /// </summary>
    public class EquipmentFan : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("EquipmentFan", "equipmentFan", "", new string[] { });

        public EquipmentFan()
            : base(Meta.XmlTag)
        {
        }
    }
}
