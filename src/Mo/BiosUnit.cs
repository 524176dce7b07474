/*
 * Wraps biosUnit, whose read-only model, serial and vendor strings come from GetAttribute. Its
 * meta names five child classes, among them BiosBOT, BiosPlatformDefaults and BiosSettings, which
 * in turn list the boot-order and BIOS token classes. The fixed relative name "bios" lets MakeRn
 * build it without any argument.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The BIOS of a server (biosUnit).
    /// </summary>
    public class BiosUnit : ManagedObject
    {
        public static readonly UcsPropertyMeta ModelMeta = new UcsPropertyMeta("Model", "model", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SerialMeta = new UcsPropertyMeta("Serial", "serial", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VendorMeta = new UcsPropertyMeta("Vendor", "vendor", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosUnit", "biosUnit", "bios", new string[] { "FirmwareRunning", "BiosBOT", "BiosPlatformDefaults", "BiosSettings", "FirmwareBootDefinition" }, ModelMeta, SerialMeta, VendorMeta);

        public BiosUnit()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// Delegates to the shared meta, so the result always follows the pattern declared above.
        /// </summary>
        public static string MakeRn()
        {
            return Meta.MakeRn();
        }

        public string Model
        {
            get { return GetAttribute(ModelMeta); }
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
