namespace Calranex.Imc
{
    /// <summary>
    /// Managed object iodController.
    /// </summary>
    public class IodController : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("IodController", "iodController", "", new string[] { });

        public IodController()
            : base(Meta.XmlTag)
        {
        }
    }
}
