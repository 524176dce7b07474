/*
 * Exposes the module's status and identity as nine read-only string attributes, each fetched by
 * GetAttribute with its own static meta. Meta uses the fixed name "tpm" and lists no further
 * classes, and ComputeBoard's Meta names EquipmentTpm among its classes. Nothing in this class can
 * change the module's state, because no property has a setter.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The trusted platform module of a server board (equipmentTpm).
    /// </summary>
    public class EquipmentTpm : ManagedObject
    {
        /// <summary>
        /// ActiveStatus and EnabledStatus are two separate attributes read independently. This
        /// class neither combines them nor checks one against the other.
        /// </summary>
        public static readonly UcsPropertyMeta ActiveStatusMeta = new UcsPropertyMeta("ActiveStatus", "activeStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta EnabledStatusMeta = new UcsPropertyMeta("EnabledStatus", "enabledStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ModelMeta = new UcsPropertyMeta("Model", "model", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OwnershipMeta = new UcsPropertyMeta("Ownership", "ownership", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PresenceMeta = new UcsPropertyMeta("Presence", "presence", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SerialMeta = new UcsPropertyMeta("Serial", "serial", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta TpmRevisionMeta = new UcsPropertyMeta("TpmRevision", "tpmRevision", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VendorMeta = new UcsPropertyMeta("Vendor", "vendor", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VersionMeta = new UcsPropertyMeta("Version", "version", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// The fixed name "tpm" has no placeholder, so the name carries no id. The nine metas are
        /// passed in declaration order and must all be declared above this line for the static
        /// initializer to see them.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("EquipmentTpm", "equipmentTpm", "tpm", new string[] { }, ActiveStatusMeta, EnabledStatusMeta, ModelMeta, OwnershipMeta, PresenceMeta, SerialMeta, TpmRevisionMeta, VendorMeta, VersionMeta);

        public EquipmentTpm()
            : base(Meta.XmlTag)
        {
        }

        public string ActiveStatus
        {
            get { return GetAttribute(ActiveStatusMeta); }
        }

        public string EnabledStatus
        {
            get { return GetAttribute(EnabledStatusMeta); }
        }

        public string Model
        {
            get { return GetAttribute(ModelMeta); }
        }

        public string Ownership
        {
            get { return GetAttribute(OwnershipMeta); }
        }

        public string Presence
        {
            get { return GetAttribute(PresenceMeta); }
        }

        public string Serial
        {
            get { return GetAttribute(SerialMeta); }
        }

        /// <summary>
        /// TpmRevision and Version are distinct attributes with separate metas. Both are plain
        /// strings, and nothing here compares or parses them.
        /// </summary>
        public string TpmRevision
        {
            get { return GetAttribute(TpmRevisionMeta); }
        }

        public string Vendor
        {
            get { return GetAttribute(VendorMeta); }
        }

        public string Version
        {
            get { return GetAttribute(VersionMeta); }
        }
    }
}
