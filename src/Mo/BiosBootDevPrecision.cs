/*
 * Wraps one biosBootDevPrecision entry with eight read-only string attributes: descr, lun, name,
 * order, port, slot, subtype and type. Each getter hands its static descriptor to GetAttribute,
 * and there is no setter, so the wrapper only reports values. The meta lists no child classes and
 * builds relative names from the pattern "bdvp-[order]", which brackets the order attribute.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A device of the BIOS precision boot order (biosBootDevPrecision).
    /// </summary>
    public class BiosBootDevPrecision : ManagedObject
    {
        public static readonly UcsPropertyMeta DescrMeta = new UcsPropertyMeta("Descr", "descr", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta LunMeta = new UcsPropertyMeta("Lun", "lun", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta NameMeta = new UcsPropertyMeta("Name", "name", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OrderMeta = new UcsPropertyMeta("Order", "order", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PortMeta = new UcsPropertyMeta("Port", "port", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SlotMeta = new UcsPropertyMeta("Slot", "slot", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SubtypeMeta = new UcsPropertyMeta("Subtype", "subtype", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta TypeMeta = new UcsPropertyMeta("Type", "type", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Every descriptor declared above is handed to the meta here, in alphabetical order by
        /// name.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosBootDevPrecision", "biosBootDevPrecision", "bdvp-[order]", new string[] { }, DescrMeta, LunMeta, NameMeta, OrderMeta, PortMeta, SlotMeta, SubtypeMeta, TypeMeta);

        public BiosBootDevPrecision()
            : base(Meta.XmlTag)
        {
        }

        public string Descr
        {
            get { return GetAttribute(DescrMeta); }
        }

        /// <summary>
        /// Lun, Port and Slot are strings like the rest, so numeric values arrive as text and any
        /// parsing is up to the caller.
        /// </summary>
        public string Lun
        {
            get { return GetAttribute(LunMeta); }
        }

        public string Name
        {
            get { return GetAttribute(NameMeta); }
        }

        /// <summary>
        /// Order is the attribute bracketed in the relative-name pattern, and it is read here like
        /// any other string.
        /// </summary>
        public string Order
        {
            get { return GetAttribute(OrderMeta); }
        }

        public string Port
        {
            get { return GetAttribute(PortMeta); }
        }

        public string Slot
        {
            get { return GetAttribute(SlotMeta); }
        }

        public string Subtype
        {
            get { return GetAttribute(SubtypeMeta); }
        }

        public string Type
        {
            get { return GetAttribute(TypeMeta); }
        }
    }
}
