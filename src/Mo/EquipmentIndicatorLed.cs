namespace Calranex.Imc
{
    /// <summary>
    /// Managed object equipmentIndicatorLed.
    /// </summary>
    public class EquipmentIndicatorLed : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("EquipmentIndicatorLed", "equipmentIndicatorLed", "", new string[] { });

        public EquipmentIndicatorLed()
            : base(Meta.XmlTag)
        {
        }
    }
}
