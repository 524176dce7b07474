namespace Calranex.Imc
{
    /// <summary>
    /// Managed object huuController.
    /// </summary>
    public class HuuController : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("HuuController", "huuController", "", new string[] { });

        public HuuController()
            : base(Meta.XmlTag)
        {
        }
    }
}
