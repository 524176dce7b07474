namespace Calranex.Imc
{
    /// <summary>
    /// Managed object equipmentPsuColdRedundancy.
    /// </summary>
    public class EquipmentPsuColdRedundancy : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("EquipmentPsuColdRedundancy", "equipmentPsuColdRedundancy", "", new string[] { });

        public EquipmentPsuColdRedundancy()
            : base(Meta.XmlTag)
        {
        }
    }
}
