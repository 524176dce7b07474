namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageRaidBattery.
    /// </summary>
    public class StorageRaidBattery : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageRaidBattery", "storageRaidBattery", "", new string[] { });

        public StorageRaidBattery()
            : base(Meta.XmlTag)
        {
        }
    }
}
