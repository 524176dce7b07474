/*
 * Gives typed, read-only access to one memory module entry in the product id catalog. Eleven
 * string metas map .NET property names to XML attribute names and are passed to Meta in
 * declaration order. Meta also carries the rn pattern "pid-dimm-[name]" and no child classes. Each
 * getter hands its meta to GetAttribute on the ManagedObject base, whose constructor receives
 * Meta's XML tag.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A memory module in the product id catalog (pidCatalogDimm).
    /// </summary>
    public class PidCatalogDimm : ManagedObject
    {
        /// <summary>
        /// Capacity, Datawidth and Speed are declared as strings, so any numeric use needs parsing
        /// by the caller; nothing here converts or checks units.
        /// </summary>
        public static readonly UcsPropertyMeta CapacityMeta = new UcsPropertyMeta("Capacity", "capacity", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DatawidthMeta = new UcsPropertyMeta("Datawidth", "datawidth", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DescriptionMeta = new UcsPropertyMeta("Description", "description", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ManufacturerMeta = new UcsPropertyMeta("Manufacturer", "manufacturer", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta MfgidMeta = new UcsPropertyMeta("Mfgid", "mfgid", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ModelMeta = new UcsPropertyMeta("Model", "model", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// In this class, Name rather than an id matches the bracketed token of the rn pattern,
        /// unlike PidCatalogCpu, which uses id.
        /// </summary>
        public static readonly UcsPropertyMeta NameMeta = new UcsPropertyMeta("Name", "name", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OperabilityMeta = new UcsPropertyMeta("Operability", "operability", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PidMeta = new UcsPropertyMeta("Pid", "pid", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Serialnumber keeps the all-lower XML spelling; PidCatalogHdd declares a meta with the
        /// same name and XML attribute.
        /// </summary>
        public static readonly UcsPropertyMeta SerialnumberMeta = new UcsPropertyMeta("Serialnumber", "serialnumber", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SpeedMeta = new UcsPropertyMeta("Speed", "speed", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Placed after all eleven metas because static initializers run top to bottom; a meta
        /// declared below this line would be null when Meta is built.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("PidCatalogDimm", "pidCatalogDimm", "pid-dimm-[name]", new string[] { }, CapacityMeta, DatawidthMeta, DescriptionMeta, ManufacturerMeta, MfgidMeta, ModelMeta, NameMeta, OperabilityMeta, PidMeta, SerialnumberMeta, SpeedMeta);

        public PidCatalogDimm()
            : base(Meta.XmlTag)
        {
        }

        public string Capacity
        {
            get { return GetAttribute(CapacityMeta); }
        }

        public string Datawidth
        {
            get { return GetAttribute(DatawidthMeta); }
        }

        public string Description
        {
            get { return GetAttribute(DescriptionMeta); }
        }

        public string Manufacturer
        {
            get { return GetAttribute(ManufacturerMeta); }
        }

        public string Mfgid
        {
            get { return GetAttribute(MfgidMeta); }
        }

        public string Model
        {
            get { return GetAttribute(ModelMeta); }
        }

        /// <summary>
        /// Reads the attribute whose XML name matches the rn pattern's bracketed token.
        /// </summary>
        public string Name
        {
            get { return GetAttribute(NameMeta); }
        }

        public string Operability
        {
            get { return GetAttribute(OperabilityMeta); }
        }

        public string Pid
        {
            get { return GetAttribute(PidMeta); }
        }

        public string Serialnumber
        {
            get { return GetAttribute(SerialnumberMeta); }
        }

        public string Speed
        {
            get { return GetAttribute(SpeedMeta); }
        }
    }
}
