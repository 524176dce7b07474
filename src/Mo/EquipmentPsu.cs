/*
 * Represents a power supply with twelve read-only string attributes, including firmware version,
 * input, maximum output and several state fields. Each attribute is read through GetAttribute with
 * its static meta. Meta builds the name from "psu-[id]" and lists FaultInst as its one class name,
 * and ComputeRackUnit's Meta names EquipmentPsu. No property here has a setter.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A power supply unit of a rack server (equipmentPsu).
    /// </summary>
    public class EquipmentPsu : ManagedObject
    {
        /// <summary>
        /// IdMeta alone uses the longer constructor. After the access type it passes one string,
        /// "1-4", followed by two empty arrays. No other meta in these files gives these extra
        /// arguments. What the meta does with them is decided inside UcsPropertyMeta, not in this
        /// class.
        /// </summary>
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly, new string[] { "1-4" }, new string[] { }, new string[] { });
        public static readonly UcsPropertyMeta FwVersionMeta = new UcsPropertyMeta("FwVersion", "fwVersion", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta InputMeta = new UcsPropertyMeta("Input", "input", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta MaxOutputMeta = new UcsPropertyMeta("MaxOutput", "maxOutput", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ModelMeta = new UcsPropertyMeta("Model", "model", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OperabilityMeta = new UcsPropertyMeta("Operability", "operability", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PowerMeta = new UcsPropertyMeta("Power", "power", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PresenceMeta = new UcsPropertyMeta("Presence", "presence", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SerialMeta = new UcsPropertyMeta("Serial", "serial", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ThermalMeta = new UcsPropertyMeta("Thermal", "thermal", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VendorMeta = new UcsPropertyMeta("Vendor", "vendor", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VoltageMeta = new UcsPropertyMeta("Voltage", "voltage", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Twelve metas go to Meta in the same order as the fields. Each must be declared above
        /// this line, since a static initializer that reads a later field sees null.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("EquipmentPsu", "equipmentPsu", "psu-[id]", new string[] { "FaultInst" }, IdMeta, FwVersionMeta, InputMeta, MaxOutputMeta, ModelMeta, OperabilityMeta, PowerMeta, PresenceMeta, SerialMeta, ThermalMeta, VendorMeta, VoltageMeta);

        public EquipmentPsu()
            : base(Meta.XmlTag)
        {
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }

        public string FwVersion
        {
            get { return GetAttribute(FwVersionMeta); }
        }

        public string Input
        {
            get { return GetAttribute(InputMeta); }
        }

        /// <summary>
        /// MaxOutput, Input, Voltage and the other values come back as strings. Any arithmetic,
        /// such as comparing a reading against MaxOutput, needs parsing first.
        /// </summary>
        public string MaxOutput
        {
            get { return GetAttribute(MaxOutputMeta); }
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
