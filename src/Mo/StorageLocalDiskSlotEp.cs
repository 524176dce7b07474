namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageLocalDiskSlotEp.
    /// </summary>
    public class StorageLocalDiskSlotEp : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageLocalDiskSlotEp", "storageLocalDiskSlotEp", "", new string[] { });

        public StorageLocalDiskSlotEp()
            : base(Meta.XmlTag)
        {
        }
    }
}
