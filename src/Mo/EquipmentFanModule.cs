/*
 * Models a fan module with ten read-only string attributes, the same set as EquipmentFan minus
 * Module, each read via GetAttribute with its own static meta. Meta's pattern
 * "fan-module-[tray]-[id]" has two placeholders, tray and id, which match attribute names of metas
 * declared here. Its only class name is "EquipmentFan", which links this class to the fan class in
 * the same set.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A fan module of a rack server (equipmentFanModule).
    /// </summary>
    public class EquipmentFanModule : ManagedObject
    {
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta TrayMeta = new UcsPropertyMeta("Tray", "tray", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ModelMeta = new UcsPropertyMeta("Model", "model", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OperabilityMeta = new UcsPropertyMeta("Operability", "operability", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PowerMeta = new UcsPropertyMeta("Power", "power", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PresenceMeta = new UcsPropertyMeta("Presence", "presence", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SerialMeta = new UcsPropertyMeta("Serial", "serial", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ThermalMeta = new UcsPropertyMeta("Thermal", "thermal", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VendorMeta = new UcsPropertyMeta("Vendor", "vendor", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VoltageMeta = new UcsPropertyMeta("Voltage", "voltage", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// These metas are separate objects from the same-named ones in EquipmentFan, so a change
        /// to this class's IdMeta or TrayMeta does not carry over. The pattern lists tray before
        /// id, while IdMeta is passed before TrayMeta. The shown code does not tie the pattern's
        /// order to the argument order.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("EquipmentFanModule", "equipmentFanModule", "fan-module-[tray]-[id]", new string[] { "EquipmentFan" }, IdMeta, TrayMeta, ModelMeta, OperabilityMeta, PowerMeta, PresenceMeta, SerialMeta, ThermalMeta, VendorMeta, VoltageMeta);

        public EquipmentFanModule()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// Id alone does not name the module, because the pattern also uses Tray, so both values
        /// enter the module's name.
        /// </summary>
        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }

        public string Tray
        {
            get { return GetAttribute(TrayMeta); }
        }

        public string Model
        {
            get { return GetAttribute(ModelMeta); }
        }

        public string Operability
        {
            get { return GetAttribute(OperabilityMeta); }
        }

        public string Power
        {
            get { return GetAttribute(PowerMeta); }
        }

        public string Presence
        {
            get { return GetAttribute(PresenceMeta); }
        }

        public string Serial
        {
            get { return GetAttribute(SerialMeta); }
        }

        public string Thermal
        {
            get { return GetAttribute(ThermalMeta); }
        }

        public string Vendor
        {
            get { return GetAttribute(VendorMeta); }
        }

        public string Voltage
        {
            get { return GetAttribute(VoltageMeta); }
        }
    }
}
