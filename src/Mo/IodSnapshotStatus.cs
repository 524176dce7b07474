namespace Calranex.Imc
{
    /// <summary>
    /// Managed object iodSnapshotStatus.
    /// </summary>
    public class IodSnapshotStatus : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("IodSnapshotStatus", "iodSnapshotStatus", "", new string[] { });

        public IodSnapshotStatus()
            : base(Meta.XmlTag)
        {
        }
    }
}
