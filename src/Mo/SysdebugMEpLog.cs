namespace Calranex.Imc
{
    /// <summary>
    /// Managed object sysdebugMEpLog.
    /// </summary>
    public class SysdebugMEpLog : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("SysdebugMEpLog", "sysdebugMEpLog", "", new string[] { });

        public SysdebugMEpLog()
            : base(Meta.XmlTag)
        {
        }
    }
}
