/*
 * Exposes three read-only string attributes, id, operability and presence, each through a getter
 * on GetAttribute; Meta's pattern "disk-[id]" contains the XML name of IdMeta, and its class-name
 * array is empty.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A disk slot of a rack server's board (storageLocalDiskSlotEp).
    /// </summary>
    public class StorageLocalDiskSlotEp : ManagedObject
    {
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Operability and Presence are separate attributes, and the class does not derive one from
        /// the other.
        /// </summary>
        public static readonly UcsPropertyMeta OperabilityMeta = new UcsPropertyMeta("Operability", "operability", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PresenceMeta = new UcsPropertyMeta("Presence", "presence", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageLocalDiskSlotEp", "storageLocalDiskSlotEp", "disk-[id]", new string[] { }, IdMeta, OperabilityMeta, PresenceMeta);

        public StorageLocalDiskSlotEp()
            : base(Meta.XmlTag)
        {
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }

        public string Operability
        {
            get { return GetAttribute(OperabilityMeta); }
        }

        public string Presence
        {
            get { return GetAttribute(PresenceMeta); }
        }
    }
}
