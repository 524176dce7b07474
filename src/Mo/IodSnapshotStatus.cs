/*
 * Reads the state of an I/O driver snapshot as ten read-only string attributes covering status,
 * times, image version, remote share location and report. Each static descriptor maps a property
 * to its XML attribute, and Meta gathers all ten under the fixed name "snapshotStatus". Each
 * getter passes its descriptor to the inherited GetAttribute.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The status of the latest I/O driver snapshot (iodSnapshotStatus).
    /// </summary>
    public class IodSnapshotStatus : ManagedObject
    {
        public static readonly UcsPropertyMeta CurrentStatusMeta = new UcsPropertyMeta("CurrentStatus", "currentStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta CurrentTimeMeta = new UcsPropertyMeta("CurrentTime", "currentTime", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta IodImageVersionMeta = new UcsPropertyMeta("IodImageVersion", "iodImageVersion", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// The remote share is split over three attributes, file, ip and path, which are read
        /// separately; no code here joins them into one location.
        /// </summary>
        public static readonly UcsPropertyMeta RemoteShareFileMeta = new UcsPropertyMeta("RemoteShareFile", "remoteShareFile", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta RemoteShareIpMeta = new UcsPropertyMeta("RemoteShareIp", "remoteShareIp", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta RemoteSharePathMeta = new UcsPropertyMeta("RemoteSharePath", "remoteSharePath", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// RunningTime, StartTime and CurrentTime are strings, so any elapsed-time arithmetic needs
        /// the caller to parse them.
        /// </summary>
        public static readonly UcsPropertyMeta RunningTimeMeta = new UcsPropertyMeta("RunningTime", "runningTime", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// SnapshotCancelOp is read-only like every other attribute here, so this class offers no
        /// setter through which to change it.
        /// </summary>
        public static readonly UcsPropertyMeta SnapshotCancelOpMeta = new UcsPropertyMeta("SnapshotCancelOp", "snapshotCancelOp", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// SnapshotReport is returned as raw text, and its format is not interpreted in this class.
        /// </summary>
        public static readonly UcsPropertyMeta SnapshotReportMeta = new UcsPropertyMeta("SnapshotReport", "snapshotReport", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta StartTimeMeta = new UcsPropertyMeta("StartTime", "startTime", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Meta has to follow the ten descriptors, since static fields are initialized in the order
        /// they appear.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("IodSnapshotStatus", "iodSnapshotStatus", "snapshotStatus", new string[] { }, CurrentStatusMeta, CurrentTimeMeta, IodImageVersionMeta, RemoteShareFileMeta, RemoteShareIpMeta, RemoteSharePathMeta, RunningTimeMeta, SnapshotCancelOpMeta, SnapshotReportMeta, StartTimeMeta);

        /// <summary>
        /// The constructor passes only the XML tag to ManagedObject.
        /// </summary>
        public IodSnapshotStatus()
            : base(Meta.XmlTag)
        {
        }

        public string CurrentStatus
        {
            get { return GetAttribute(CurrentStatusMeta); }
        }

        public string CurrentTime
        {
            get { return GetAttribute(CurrentTimeMeta); }
        }

        public string IodImageVersion
        {
            get { return GetAttribute(IodImageVersionMeta); }
        }

        public string RemoteShareFile
        {
            get { return GetAttribute(RemoteShareFileMeta); }
        }

        public string RemoteShareIp
        {
            get { return GetAttribute(RemoteShareIpMeta); }
        }

        public string RemoteSharePath
        {
            get { return GetAttribute(RemoteSharePathMeta); }
        }

        public string RunningTime
        {
            get { return GetAttribute(RunningTimeMeta); }
        }

        public string SnapshotCancelOp
        {
            get { return GetAttribute(SnapshotCancelOpMeta); }
        }

        public string SnapshotReport
        {
            get { return GetAttribute(SnapshotReportMeta); }
        }

        public string StartTime
        {
            get { return GetAttribute(StartTimeMeta); }
        }
    }
}
