/*
 * Wraps one boot device element, biosBootDev, whose attributes are read as strings through their
 * static descriptors. Every property is read-only, so this class has no setter. Its relative-name
 * pattern "bdv-[order]" brackets the order attribute, and its empty array lists no child classes.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A boot device of a BIOS boot device group (biosBootDev).
    /// </summary>
    public class BiosBootDev : ManagedObject
    {
        public static readonly UcsPropertyMeta DescrMeta = new UcsPropertyMeta("Descr", "descr", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OrderMeta = new UcsPropertyMeta("Order", "order", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosBootDev", "biosBootDev", "bdv-[order]", new string[] { }, DescrMeta, OrderMeta);

        public BiosBootDev()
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
    }
}
