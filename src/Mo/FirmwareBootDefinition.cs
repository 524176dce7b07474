/*
 * Wraps a single read-only attribute, Type, read through GetAttribute. Meta gives the fixed name
 * "fw-boot-def" and lists FirmwareBootUnit, another class in this set, as its one class name.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The firmware boot definition of a component (firmwareBootDefinition).
    /// </summary>
    public class FirmwareBootDefinition : ManagedObject
    {
        public static readonly UcsPropertyMeta TypeMeta = new UcsPropertyMeta("Type", "type", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("FirmwareBootDefinition", "firmwareBootDefinition", "fw-boot-def", new string[] { "FirmwareBootUnit" }, TypeMeta);

        public FirmwareBootDefinition()
            : base(Meta.XmlTag)
        {
        }

        public string Type
        {
            get { return GetAttribute(TypeMeta); }
        }
    }
}
