namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageFlexFlashController.
    /// </summary>
    public class StorageFlexFlashController : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageFlexFlashController", "storageFlexFlashController", "storage-flexflash-[id]", new string[] { });

        public StorageFlexFlashController()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn(string id)
        {
            return Meta.MakeRn(id);
        }
    }
}
