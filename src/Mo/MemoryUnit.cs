/*
 * Describes one memory module as seventeen read-only string attributes, covering location, bank,
 * capacity, clock, vendor and state. Every static descriptor pairs a property with its XML
 * attribute, and Meta bundles them with the XML tag and the pattern "mem-[id]". Each getter hands
 * its descriptor to the inherited GetAttribute. Its class array lists MemoryUnitEnvStats, declared
 * alongside, and FaultInst.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A memory module (DIMM) of a server (memoryUnit).
    /// </summary>
    public class MemoryUnit : ManagedObject
    {
        /// <summary>
        /// IdMeta is declared and passed to Meta first, ahead of the alphabetical rest. The id
        /// attribute fills the slot of the pattern "mem-[id]".
        /// </summary>
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Array is read as plain text, and nothing here looks up a MemoryArray from it.
        /// </summary>
        public static readonly UcsPropertyMeta ArrayMeta = new UcsPropertyMeta("Array", "array", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta BankLocatorMeta = new UcsPropertyMeta("BankLocator", "bankLocator", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Capacity, Clock and Width are strings with no unit attached in this class, so numeric
        /// use needs parsing by the caller.
        /// </summary>
        public static readonly UcsPropertyMeta CapacityMeta = new UcsPropertyMeta("Capacity", "capacity", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ClockMeta = new UcsPropertyMeta("Clock", "clock", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta FormFactorMeta = new UcsPropertyMeta("FormFactor", "formFactor", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta LocationMeta = new UcsPropertyMeta("Location", "location", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta MemoryTypeDetailMeta = new UcsPropertyMeta("MemoryTypeDetail", "memoryTypeDetail", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ModelMeta = new UcsPropertyMeta("Model", "model", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// OperState, Operability, Presence and Visibility are four separate status strings whose
        /// descriptors list no values, so callers compare raw text.
        /// </summary>
        public static readonly UcsPropertyMeta OperStateMeta = new UcsPropertyMeta("OperState", "operState", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OperabilityMeta = new UcsPropertyMeta("Operability", "operability", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PresenceMeta = new UcsPropertyMeta("Presence", "presence", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SerialMeta = new UcsPropertyMeta("Serial", "serial", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Type and MemoryTypeDetail are distinct attributes, read independently.
        /// </summary>
        public static readonly UcsPropertyMeta TypeMeta = new UcsPropertyMeta("Type", "type", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VendorMeta = new UcsPropertyMeta("Vendor", "vendor", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VisibilityMeta = new UcsPropertyMeta("Visibility", "visibility", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta WidthMeta = new UcsPropertyMeta("Width", "width", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Meta must stay below all seventeen descriptors, since C# initializes static fields in
        /// textual order and a later descriptor would still be null here.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("MemoryUnit", "memoryUnit", "mem-[id]", new string[] { "MemoryUnitEnvStats", "FaultInst" }, IdMeta, ArrayMeta, BankLocatorMeta, CapacityMeta, ClockMeta, FormFactorMeta, LocationMeta, MemoryTypeDetailMeta, ModelMeta, OperStateMeta, OperabilityMeta, PresenceMeta, SerialMeta, TypeMeta, VendorMeta, VisibilityMeta, WidthMeta);

        /// <summary>
        /// The constructor sets only the XML tag through the base class; values are read later
        /// through the getters.
        /// </summary>
        public MemoryUnit()
            : base(Meta.XmlTag)
        {
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }

        /// <summary>
        /// Inside this class the simple name Array resolves to this property, so any use of the
        /// System.Array type here has to be written fully qualified.
        /// </summary>
        public string Array
        {
            get { return GetAttribute(ArrayMeta); }
        }

        public string BankLocator
        {
            get { return GetAttribute(BankLocatorMeta); }
        }

        public string Capacity
        {
            get { return GetAttribute(CapacityMeta); }
        }

        public string Clock
        {
            get { return GetAttribute(ClockMeta); }
        }

        public string FormFactor
        {
            get { return GetAttribute(FormFactorMeta); }
        }

        public string Location
        {
            get { return GetAttribute(LocationMeta); }
        }

        public string MemoryTypeDetail
        {
            get { return GetAttribute(MemoryTypeDetailMeta); }
        }

        public string Model
        {
            get { return GetAttribute(ModelMeta); }
        }

        public string OperState
        {
            get { return GetAttribute(OperStateMeta); }
        }

        public string Operability
        {
            get { return GetAttribute(OperabilityMeta); }
        }

        public string Presence
        {
            get { return GetAttribute(PresenceMeta); }
        }

        public string Serial
        {
            get { return GetAttribute(SerialMeta); }
        }

        public string Type
        {
            get { return GetAttribute(TypeMeta); }
        }

        public string Vendor
        {
            get { return GetAttribute(VendorMeta); }
        }

        public string Visibility
        {
            get { return GetAttribute(VisibilityMeta); }
        }

        public string Width
        {
            get { return GetAttribute(WidthMeta); }
        }
    }
}
