namespace Calranex.Imc
{
    /// <summary>
    /// Managed object oneTimeBootDevice.
    /// </summary>
    public class OneTimeBootDevice : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("OneTimeBootDevice", "oneTimeBootDevice", "", new string[] { });

        public OneTimeBootDevice()
            : base(Meta.XmlTag)
        {
        }
    }
}
