namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageFlexFlashOperationalProfile.
    /// </summary>
    public class StorageFlexFlashOperationalProfile : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageFlexFlashOperationalProfile", "storageFlexFlashOperationalProfile", "", new string[] { });

        public StorageFlexFlashOperationalProfile()
            : base(Meta.XmlTag)
        {
        }
    }
}
