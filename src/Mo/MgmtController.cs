/*
 * Wraps a management controller through four read-only string attributes and a parameterless
 * MakeRn. Meta carries the XML tag, the fixed pattern "mgmt" and a class array that includes
 * FirmwareRunning, declared alongside.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The management controller of a server or an adapter (mgmtController).
    /// </summary>
    public class MgmtController : ManagedObject
    {
        public static readonly UcsPropertyMeta ModelMeta = new UcsPropertyMeta("Model", "model", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SerialMeta = new UcsPropertyMeta("Serial", "serial", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VendorMeta = new UcsPropertyMeta("Vendor", "vendor", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SubjectMeta = new UcsPropertyMeta("Subject", "subject", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Meta must stay below its four descriptors because static fields initialize in textual
        /// order.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("MgmtController", "mgmtController", "mgmt", new string[] { "MgmtIf", "FirmwareRunning", "SysdebugMEpLog", "FirmwareBootDefinition", "CommSnmp" }, ModelMeta, SerialMeta, VendorMeta, SubjectMeta);

        public MgmtController()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// MakeRn takes no arguments, matching the pattern "mgmt", which has no bracketed slot,
        /// whereas FirmwareRunning.MakeRn needs one value for its slot.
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

        public string Subject
        {
            get { return GetAttribute(SubjectMeta); }
        }
    }
}
