/*
 * Wraps the one-time boot device object, whose Device is writable and Name is read-only, both as
 * string attributes. Meta gives the fixed rn "one-time-boot" and no child classes.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The device a server boots from once, at its next boot (oneTimeBootDevice).
    /// </summary>
    public class OneTimeBootDevice : ManagedObject
    {
        public static readonly UcsPropertyMeta DeviceMeta = new UcsPropertyMeta("Device", "device", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta NameMeta = new UcsPropertyMeta("Name", "name", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("OneTimeBootDevice", "oneTimeBootDevice", "one-time-boot", new string[] { }, DeviceMeta, NameMeta);

        public OneTimeBootDevice()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// The only setter in this class; it writes through SetAttribute with DeviceMeta and does
        /// no checking of the value itself.
        /// </summary>
        public string Device
        {
            get { return GetAttribute(DeviceMeta); }
            set { SetAttribute(DeviceMeta, value); }
        }

        public string Name
        {
            get { return GetAttribute(NameMeta); }
        }
    }
}
