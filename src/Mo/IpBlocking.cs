/*
 * Holds IP blocking settings. Description is read-only, while enable, failCount, failWindow and
 * penaltyTime are ReadWrite and have setters that pass the new value with its descriptor to the
 * inherited SetAttribute. Getters read through GetAttribute with the same descriptors, so each
 * property must keep the descriptor of its own name.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The IP blocking settings of a management interface (ipBlocking).
    /// </summary>
    public class IpBlocking : ManagedObject
    {
        public static readonly UcsPropertyMeta DescriptionMeta = new UcsPropertyMeta("Description", "description", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta EnableMeta = new UcsPropertyMeta("Enable", "enable", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// The counts and durations are typed as strings, so a caller writing them supplies text,
        /// and no range or number check happens in this class.
        /// </summary>
        public static readonly UcsPropertyMeta FailCountMeta = new UcsPropertyMeta("FailCount", "failCount", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta FailWindowMeta = new UcsPropertyMeta("FailWindow", "failWindow", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta PenaltyTimeMeta = new UcsPropertyMeta("PenaltyTime", "penaltyTime", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("IpBlocking", "ipBlocking", "ip-block", new string[] { }, DescriptionMeta, EnableMeta, FailCountMeta, FailWindowMeta, PenaltyTimeMeta);

        public IpBlocking()
            : base(Meta.XmlTag)
        {
        }

        public string Description
        {
            get { return GetAttribute(DescriptionMeta); }
        }

        public string Enable
        {
            get { return GetAttribute(EnableMeta); }
            // The setter forwards value as given, including null or an empty string; what
            // SetAttribute does with it is decided in the base class.
            set { SetAttribute(EnableMeta, value); }
        }

        public string FailCount
        {
            get { return GetAttribute(FailCountMeta); }
            set { SetAttribute(FailCountMeta, value); }
        }

        public string FailWindow
        {
            get { return GetAttribute(FailWindowMeta); }
            set { SetAttribute(FailWindowMeta, value); }
        }

        public string PenaltyTime
        {
            get { return GetAttribute(PenaltyTimeMeta); }
            set { SetAttribute(PenaltyTimeMeta, value); }
        }
    }
}
