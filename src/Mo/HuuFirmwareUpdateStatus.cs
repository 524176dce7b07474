/*
 * Reports the state of a host firmware update as five read-only strings: three times, an image
 * version and an overall status. Meta lists HuuUpdateComponentStatus, declared alongside, by class
 * name.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The status of the latest host firmware update (huuFirmwareUpdateStatus).
    /// </summary>
    public class HuuFirmwareUpdateStatus : ManagedObject
    {
        public static readonly UcsPropertyMeta CurrentTimeMeta = new UcsPropertyMeta("CurrentTime", "currentTime", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta HuuImageVersionMeta = new UcsPropertyMeta("HuuImageVersion", "huuImageVersion", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OverallStatusMeta = new UcsPropertyMeta("OverallStatus", "overallStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta UpdateEndTimeMeta = new UcsPropertyMeta("UpdateEndTime", "updateEndTime", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta UpdateStartTimeMeta = new UcsPropertyMeta("UpdateStartTime", "updateStartTime", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// The fixed pattern "updateStatus" has no bracketed slot. The descriptors passed after the
        /// class array must each stay declared above this line, since static fields initialize in
        /// textual order.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("HuuFirmwareUpdateStatus", "huuFirmwareUpdateStatus", "updateStatus", new string[] { "HuuUpdateComponentStatus" }, CurrentTimeMeta, HuuImageVersionMeta, OverallStatusMeta, UpdateEndTimeMeta, UpdateStartTimeMeta);

        public HuuFirmwareUpdateStatus()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// CurrentTime, UpdateStartTime and UpdateEndTime are all typed as strings, so comparing or
        /// subtracting them needs the caller to parse the text first.
        /// </summary>
        public string CurrentTime
        {
            get { return GetAttribute(CurrentTimeMeta); }
        }

        public string HuuImageVersion
        {
            get { return GetAttribute(HuuImageVersionMeta); }
        }

        public string OverallStatus
        {
            get { return GetAttribute(OverallStatusMeta); }
        }

        public string UpdateEndTime
        {
            get { return GetAttribute(UpdateEndTimeMeta); }
        }

        public string UpdateStartTime
        {
            get { return GetAttribute(UpdateStartTimeMeta); }
        }
    }
}
