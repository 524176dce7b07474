/*
 * Exposes an indicator LED's Id, Name, Color and OperState as read-only strings read through
 * GetAttribute. Meta names it with the pattern "indicator-led-[id]" and lists no further classes,
 * and ComputeRackUnit's Meta names this class.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// An indicator LED of a rack server (equipmentIndicatorLed).
    /// </summary>
    public class EquipmentIndicatorLed : ManagedObject
    {
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta NameMeta = new UcsPropertyMeta("Name", "name", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ColorMeta = new UcsPropertyMeta("Color", "color", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OperStateMeta = new UcsPropertyMeta("OperState", "operState", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Color and OperState are returned as raw strings. This class maps them to no enum or
        /// fixed set of values, so callers compare text.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("EquipmentIndicatorLed", "equipmentIndicatorLed", "indicator-led-[id]", new string[] { }, IdMeta, NameMeta, ColorMeta, OperStateMeta);

        public EquipmentIndicatorLed()
            : base(Meta.XmlTag)
        {
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }

        public string Name
        {
            get { return GetAttribute(NameMeta); }
        }

        public string Color
        {
            get { return GetAttribute(ColorMeta); }
        }

        public string OperState
        {
            get { return GetAttribute(OperStateMeta); }
        }
    }
}
