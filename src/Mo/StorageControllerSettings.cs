namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageControllerSettings.
    /// </summary>
    public class StorageControllerSettings : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageControllerSettings", "storageControllerSettings", "", new string[] { });

        public StorageControllerSettings()
            : base(Meta.XmlTag)
        {
        }
    }
}
