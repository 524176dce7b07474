namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageFlexFlashControllerProps.
    /// </summary>
    public class StorageFlexFlashControllerProps : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageFlexFlashControllerProps", "storageFlexFlashControllerProps", "", new string[] { });

        public StorageFlexFlashControllerProps()
            : base(Meta.XmlTag)
        {
        }
    }
}
