/*
 * Gives typed, read-only access to one disk entry in the product id catalog. Seven string metas
 * are bundled into Meta in declaration order with the rn pattern "pid-hdd-[disk]" and no child
 * classes. Each property reads its value through GetAttribute with its own meta.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A disk in the product id catalog (pidCatalogHdd).
    /// </summary>
    public class PidCatalogHdd : ManagedObject
    {
        public static readonly UcsPropertyMeta ControllerMeta = new UcsPropertyMeta("Controller", "controller", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DescriptionMeta = new UcsPropertyMeta("Description", "description", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// In this class, Disk rather than an id matches the bracketed token of the rn pattern
        /// below.
        /// </summary>
        public static readonly UcsPropertyMeta DiskMeta = new UcsPropertyMeta("Disk", "disk", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ModelMeta = new UcsPropertyMeta("Model", "model", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PidMeta = new UcsPropertyMeta("Pid", "pid", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SerialnumberMeta = new UcsPropertyMeta("Serialnumber", "serialnumber", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VendorMeta = new UcsPropertyMeta("Vendor", "vendor", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Depends on the seven metas above being initialized first, which static initializers
        /// guarantee only while Meta stays below them.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("PidCatalogHdd", "pidCatalogHdd", "pid-hdd-[disk]", new string[] { }, ControllerMeta, DescriptionMeta, DiskMeta, ModelMeta, PidMeta, SerialnumberMeta, VendorMeta);

        public PidCatalogHdd()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// Controller is a plain string attribute; nothing in this class links it to a
        /// StorageController object, so any match between the two is left to the caller.
        /// </summary>
        public string Controller
        {
            get { return GetAttribute(ControllerMeta); }
        }

        public string Description
        {
            get { return GetAttribute(DescriptionMeta); }
        }

        public string Disk
        {
            get { return GetAttribute(DiskMeta); }
        }

        public string Model
        {
            get { return GetAttribute(ModelMeta); }
        }

        public string Pid
        {
            get { return GetAttribute(PidMeta); }
        }

        public string Serialnumber
        {
            get { return GetAttribute(SerialnumberMeta); }
        }

        public string Vendor
        {
            get { return GetAttribute(VendorMeta); }
        }
    }
}
