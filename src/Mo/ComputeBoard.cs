/*
 * Describes a server board as a ManagedObject with eight read-only string attributes. Each
 * attribute is declared once as a static UcsPropertyMeta and read back through the inherited
 * GetAttribute. Meta gathers those eight metas with the XML tag "computeBoard", the fixed name
 * "board" and a list of class names. Several of those names match classes shown alongside: the
 * power stats, temperature stats, TPM and fault classes. No property has a setter, which matches
 * the ReadOnly access type on every meta.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The motherboard of a server (computeBoard).
    /// </summary>
    public class ComputeBoard : ManagedObject
    {
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ModelMeta = new UcsPropertyMeta("Model", "model", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OperPowerMeta = new UcsPropertyMeta("OperPower", "operPower", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PerfMeta = new UcsPropertyMeta("Perf", "perf", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PowerMeta = new UcsPropertyMeta("Power", "power", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PresenceMeta = new UcsPropertyMeta("Presence", "presence", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SerialMeta = new UcsPropertyMeta("Serial", "serial", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VendorMeta = new UcsPropertyMeta("Vendor", "vendor", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// The property metas must stay above this line, because C# runs static field initializers
        /// in textual order and Meta would otherwise receive null for any meta declared after it.
        /// The class names in the array are plain strings, so renaming one of those classes does
        /// not update them, and the compiler will not flag a stale entry.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("ComputeBoard", "computeBoard", "board", new string[] { "ProcessorUnit", "MemoryArray", "ComputeMbPowerStats", "ComputeRackUnitMbTempStats", "EquipmentTpm", "StorageLocalDiskSlotEp", "StorageFlexFlashController", "FaultInst", "StorageController", "PidCatalog" }, IdMeta, ModelMeta, OperPowerMeta, PerfMeta, PowerMeta, PresenceMeta, SerialMeta, VendorMeta);

        /// <summary>
        /// Passes Meta.XmlTag to the base constructor. Static fields are initialized before the
        /// first instance is built, so Meta is already set when this runs.
        /// </summary>
        public ComputeBoard()
            : base(Meta.XmlTag)
        {
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }

        public string Model
        {
            get { return GetAttribute(ModelMeta); }
        }

        public string OperPower
        {
            get { return GetAttribute(OperPowerMeta); }
        }

        public string Perf
        {
            get { return GetAttribute(PerfMeta); }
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

        public string Vendor
        {
            get { return GetAttribute(VendorMeta); }
        }
    }
}
