namespace Calranex.Imc
{
    /// <summary>
    /// Managed object equipmentFanModule.
    /// </summary>
    public class EquipmentFanModule : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("EquipmentFanModule", "equipmentFanModule", "", new string[] { });

        public EquipmentFanModule()
            : base(Meta.XmlTag)
        {
        }
    }
}
