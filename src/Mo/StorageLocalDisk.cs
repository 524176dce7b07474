/*
 * Holds a single read-only string attribute, id, named in Meta's "pd-[id]" pattern, and Meta's
 * array lists three class names: FaultInst, StorageLocalDiskProps and StorageOperation, the last
 * two of which are declared here with their own metas.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A physical disk behind a storage controller (storageLocalDisk).
    /// </summary>
    public class StorageLocalDisk : ManagedObject
    {
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageLocalDisk", "storageLocalDisk", "pd-[id]", new string[] { "FaultInst", "StorageLocalDiskProps", "StorageOperation" }, IdMeta);

        public StorageLocalDisk()
            : base(Meta.XmlTag)
        {
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }
    }
}
