namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageController.
    /// </summary>
    public class StorageController : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageController", "storageController", "", new string[] { });

        public StorageController()
            : base(Meta.XmlTag)
        {
        }
    }
}
