namespace Calranex.Imc
{
    /// <summary>
    /// Managed object equipmentTpm.
    /// </summary>
    public class EquipmentTpm : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("EquipmentTpm", "equipmentTpm", "", new string[] { });

        public EquipmentTpm()
            : base(Meta.XmlTag)
        {
        }
    }
}
