/*
 * Wraps a biosBootDevGrp element, a group whose three string attributes descr, order and type are
 * all read-only and are fetched by GetAttribute with their descriptors. Its meta names BiosBootDev
 * as its one child class, the device wrapper with the same read-only descr and order pair, and its
 * pattern "bdg-[order]" brackets the order attribute.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A group of boot devices in the BIOS boot order (biosBootDevGrp).
    /// </summary>
    public class BiosBootDevGrp : ManagedObject
    {
        public static readonly UcsPropertyMeta DescrMeta = new UcsPropertyMeta("Descr", "descr", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OrderMeta = new UcsPropertyMeta("Order", "order", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta TypeMeta = new UcsPropertyMeta("Type", "type", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosBootDevGrp", "biosBootDevGrp", "bdg-[order]", new string[] { "BiosBootDev" }, DescrMeta, OrderMeta, TypeMeta);

        public BiosBootDevGrp()
            : base(Meta.XmlTag)
        {
        }

        public string Descr
        {
            get { return GetAttribute(DescrMeta); }
        }

        public string Order
        {
            get { return GetAttribute(OrderMeta); }
        }

        /// <summary>
        /// Type has the same getter-only form, so a group's type can be read from the element but
        /// not set through this wrapper.
        /// </summary>
        public string Type
        {
            get { return GetAttribute(TypeMeta); }
        }
    }
}
