/*
 * Describes a fault record with eighteen read-only string attributes, covering its code, cause,
 * description, severities, acknowledgement, timestamps and affected DN. Each attribute is read
 * through GetAttribute with its own static meta. Meta builds the name from the pattern
 * "fault-[code]", so the fault's Code, not its Id, enters the name, and it lists no further
 * classes. ComputeBoard, ComputeRackUnit, EquipmentFan and EquipmentPsu all name FaultInst in
 * their own Meta lists.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A fault raised on a component (faultInst).
    /// </summary>
    public class FaultInst : ManagedObject
    {
        /// <summary>
        /// CodeMeta is the meta that the pattern "fault-[code]" refers to. IdMeta is a separate
        /// attribute declared further down.
        /// </summary>
        public static readonly UcsPropertyMeta CodeMeta = new UcsPropertyMeta("Code", "code", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta AckMeta = new UcsPropertyMeta("Ack", "ack", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// AffectedDN is a plain string. This class does not resolve it to an object, so callers
        /// look it up themselves if they need it.
        /// </summary>
        public static readonly UcsPropertyMeta AffectedDNMeta = new UcsPropertyMeta("AffectedDN", "affectedDN", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta CauseMeta = new UcsPropertyMeta("Cause", "cause", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ChangeSetMeta = new UcsPropertyMeta("ChangeSet", "changeSet", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Created and LastTransition are strings, not DateTime values, so sorting or comparing
        /// them as times needs parsing by the caller.
        /// </summary>
        public static readonly UcsPropertyMeta CreatedMeta = new UcsPropertyMeta("Created", "created", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DescrMeta = new UcsPropertyMeta("Descr", "descr", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// HighestSeverity, OrigSeverity, PrevSeverity and Severity are four separate attributes
        /// with no link between them in this code. Nothing here orders severities or checks one
        /// against another.
        /// </summary>
        public static readonly UcsPropertyMeta HighestSeverityMeta = new UcsPropertyMeta("HighestSeverity", "highestSeverity", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta LastTransitionMeta = new UcsPropertyMeta("LastTransition", "lastTransition", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta LcMeta = new UcsPropertyMeta("Lc", "lc", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OccurMeta = new UcsPropertyMeta("Occur", "occur", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OrigSeverityMeta = new UcsPropertyMeta("OrigSeverity", "origSeverity", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PrevSeverityMeta = new UcsPropertyMeta("PrevSeverity", "prevSeverity", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta RuleMeta = new UcsPropertyMeta("Rule", "rule", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SeverityMeta = new UcsPropertyMeta("Severity", "severity", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta TagsMeta = new UcsPropertyMeta("Tags", "tags", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta TypeMeta = new UcsPropertyMeta("Type", "type", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Eighteen metas are passed in declaration order. Because static field initializers run
        /// top to bottom, every one must appear above this line, or Meta receives null for it.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("FaultInst", "faultInst", "fault-[code]", new string[] { }, CodeMeta, AckMeta, AffectedDNMeta, CauseMeta, ChangeSetMeta, CreatedMeta, DescrMeta, HighestSeverityMeta, IdMeta, LastTransitionMeta, LcMeta, OccurMeta, OrigSeverityMeta, PrevSeverityMeta, RuleMeta, SeverityMeta, TagsMeta, TypeMeta);

        public FaultInst()
            : base(Meta.XmlTag)
        {
        }

        public string Code
        {
            get { return GetAttribute(CodeMeta); }
        }

        /// <summary>
        /// Ack is read-only here, so a fault cannot be acknowledged by setting this property.
        /// </summary>
        public string Ack
        {
            get { return GetAttribute(AckMeta); }
        }

        public string AffectedDN
        {
            get { return GetAttribute(AffectedDNMeta); }
        }

        public string Cause
        {
            get { return GetAttribute(CauseMeta); }
        }

        public string ChangeSet
        {
            get { return GetAttribute(ChangeSetMeta); }
        }

        public string Created
        {
            get { return GetAttribute(CreatedMeta); }
        }

        public string Descr
        {
            get { return GetAttribute(DescrMeta); }
        }

        public string HighestSeverity
        {
            get { return GetAttribute(HighestSeverityMeta); }
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }

        public string LastTransition
        {
            get { return GetAttribute(LastTransitionMeta); }
        }

        public string Lc
        {
            get { return GetAttribute(LcMeta); }
        }

        public string Occur
        {
            get { return GetAttribute(OccurMeta); }
        }

        public string OrigSeverity
        {
            get { return GetAttribute(OrigSeverityMeta); }
        }

        public string PrevSeverity
        {
            get { return GetAttribute(PrevSeverityMeta); }
        }

        public string Rule
        {
            get { return GetAttribute(RuleMeta); }
        }

        public string Severity
        {
            get { return GetAttribute(SeverityMeta); }
        }

        public string Tags
        {
            get { return GetAttribute(TagsMeta); }
        }

        /// <summary>
        /// This Type is a fault attribute with its own TypeMeta. It is unrelated to the TypeMeta
        /// objects of the firmware classes, since each class declares its own static fields.
        /// </summary>
        public string Type
        {
            get { return GetAttribute(TypeMeta); }
        }
    }
}
