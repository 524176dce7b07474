namespace Calranex.Imc
{
    /// <summary>
    /// Managed object biosVfConsoleRedirection.
    /// </summary>
    public class BiosVfConsoleRedirection : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("BiosVfConsoleRedirection", "biosVfConsoleRedirection", "", new string[] { });

        public BiosVfConsoleRedirection()
            : base(Meta.XmlTag)
        {
        }
    }
}
