/*
 * Gives read-only access to the power readings of one domain. Domain matches the bracketed token
 * of the rn pattern "pwrmonitor-[domain]". Average, Current, Maximum and Minimum are string
 * attributes read through GetAttribute with their metas.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The power readings of one domain of a server: CPU, memory or platform (powerMonitor).
    /// </summary>
    public class PowerMonitor : ManagedObject
    {
        public static readonly UcsPropertyMeta DomainMeta = new UcsPropertyMeta("Domain", "domain", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// The four readings are typed string, so comparing them, say Maximum against Current,
        /// needs parsing first; compared as text, "90" sorts after "100" because '9' follows '1'.
        /// </summary>
        public static readonly UcsPropertyMeta AverageMeta = new UcsPropertyMeta("Average", "average", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta CurrentMeta = new UcsPropertyMeta("Current", "current", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta MaximumMeta = new UcsPropertyMeta("Maximum", "maximum", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta MinimumMeta = new UcsPropertyMeta("Minimum", "minimum", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Comes after the five metas because static fields initialize top to bottom; no child
        /// classes are listed.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("PowerMonitor", "powerMonitor", "pwrmonitor-[domain]", new string[] { }, DomainMeta, AverageMeta, CurrentMeta, MaximumMeta, MinimumMeta);

        public PowerMonitor()
            : base(Meta.XmlTag)
        {
        }

        public string Domain
        {
            get { return GetAttribute(DomainMeta); }
        }

        public string Average
        {
            get { return GetAttribute(AverageMeta); }
        }

        public string Current
        {
            get { return GetAttribute(CurrentMeta); }
        }

        public string Maximum
        {
            get { return GetAttribute(MaximumMeta); }
        }

        public string Minimum
        {
            get { return GetAttribute(MinimumMeta); }
        }
    }
}
