/*
 * Wraps one entry of the firmware catalog as three read-only string attributes, each reached
 * through GetAttribute with its matching static descriptor.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A component of the host upgrade firmware catalog (huuFirmwareCatalogComponent).
    /// </summary>
    public class HuuFirmwareCatalogComponent : ManagedObject
    {
        public static readonly UcsPropertyMeta ComponentNameMeta = new UcsPropertyMeta("ComponentName", "componentName", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DescriptionMeta = new UcsPropertyMeta("Description", "description", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// The naming pattern "component-[id]" keys its slot on the id attribute, whereas
        /// HuuFirmwareComponent and HuuUpdateComponentStatus key the same prefix on component. The
        /// empty array lists no related classes.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("HuuFirmwareCatalogComponent", "huuFirmwareCatalogComponent", "component-[id]", new string[] { }, ComponentNameMeta, DescriptionMeta, IdMeta);

        public HuuFirmwareCatalogComponent()
            : base(Meta.XmlTag)
        {
        }

        public string ComponentName
        {
            get { return GetAttribute(ComponentNameMeta); }
        }

        public string Description
        {
            get { return GetAttribute(DescriptionMeta); }
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }
    }
}
