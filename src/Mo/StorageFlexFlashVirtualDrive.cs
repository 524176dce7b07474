/*
 * Exposes one read-only string attribute, partitionId, whose XML name is the bracketed placeholder
 * in Meta's "vd-[partitionId]" pattern; the class-name array lists FaultInst, and the constructor
 * passes Meta.XmlTag to ManagedObject.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A virtual drive of a FlexFlash controller (storageFlexFlashVirtualDrive).
    /// </summary>
    public class StorageFlexFlashVirtualDrive : ManagedObject
    {
        public static readonly UcsPropertyMeta PartitionIdMeta = new UcsPropertyMeta("PartitionId", "partitionId", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageFlexFlashVirtualDrive", "storageFlexFlashVirtualDrive", "vd-[partitionId]", new string[] { "FaultInst" }, PartitionIdMeta);

        public StorageFlexFlashVirtualDrive()
            : base(Meta.XmlTag)
        {
        }

        public string PartitionId
        {
            get { return GetAttribute(PartitionIdMeta); }
        }
    }
}
