namespace Calranex.Imc
{
    /// <summary>
    /// Managed object storageControllerProps.
    /// </summary>
    public class StorageControllerProps : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageControllerProps", "storageControllerProps", "", new string[] { });

        public StorageControllerProps()
            : base(Meta.XmlTag)
        {
        }
    }
}
