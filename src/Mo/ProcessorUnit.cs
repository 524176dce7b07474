/*
 * Gives typed, read-only access to one processor. Twelve string metas map property names to XML
 * attribute names and are bundled into Meta in declaration order. Meta also carries the rn pattern
 * "cpu-[id]" and two child classes, ProcessorEnvStats and FaultInst. The constructor passes Meta's
 * XML tag to the ManagedObject base. Each getter reads its value through GetAttribute with its own
 * meta; there are no setters because every meta is ReadOnly.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A processor of a server (processorUnit).
    /// </summary>
    public class ProcessorUnit : ManagedObject
    {
        /// <summary>
        /// Id's XML name matches the bracketed token of the rn pattern.
        /// </summary>
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ArchMeta = new UcsPropertyMeta("Arch", "arch", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Cores, CoresEnabled and Threads are counts held as strings; comparing "8" cores with
        /// "16" threads as text puts "8" after "16", so parse them first.
        /// </summary>
        public static readonly UcsPropertyMeta CoresMeta = new UcsPropertyMeta("Cores", "cores", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta CoresEnabledMeta = new UcsPropertyMeta("CoresEnabled", "coresEnabled", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ModelMeta = new UcsPropertyMeta("Model", "model", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OperStateMeta = new UcsPropertyMeta("OperState", "operState", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta PresenceMeta = new UcsPropertyMeta("Presence", "presence", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// The capital D in socketDesignation differs from PidCatalogCpu's socketdesignation, so
        /// attribute names are not shared between the two classes.
        /// </summary>
        public static readonly UcsPropertyMeta SocketDesignationMeta = new UcsPropertyMeta("SocketDesignation", "socketDesignation", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Speed is a string, and the meta records no unit for it.
        /// </summary>
        public static readonly UcsPropertyMeta SpeedMeta = new UcsPropertyMeta("Speed", "speed", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SteppingMeta = new UcsPropertyMeta("Stepping", "stepping", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ThreadsMeta = new UcsPropertyMeta("Threads", "threads", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VendorMeta = new UcsPropertyMeta("Vendor", "vendor", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Kept below all twelve metas: static initializers run in textual order, and any meta
        /// declared later would be null in this list.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("ProcessorUnit", "processorUnit", "cpu-[id]", new string[] { "ProcessorEnvStats", "FaultInst" }, IdMeta, ArchMeta, CoresMeta, CoresEnabledMeta, ModelMeta, OperStateMeta, PresenceMeta, SocketDesignationMeta, SpeedMeta, SteppingMeta, ThreadsMeta, VendorMeta);

        public ProcessorUnit()
            : base(Meta.XmlTag)
        {
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }

        public string Arch
        {
            get { return GetAttribute(ArchMeta); }
        }

        public string Cores
        {
            get { return GetAttribute(CoresMeta); }
        }

        public string CoresEnabled
        {
            get { return GetAttribute(CoresEnabledMeta); }
        }

        public string Model
        {
            get { return GetAttribute(ModelMeta); }
        }

        public string OperState
        {
            get { return GetAttribute(OperStateMeta); }
        }

        /// <summary>
        /// Presence is returned as raw text and is not interpreted here, so any check for an absent
        /// processor belongs to the caller.
        /// </summary>
        public string Presence
        {
            get { return GetAttribute(PresenceMeta); }
        }

        public string SocketDesignation
        {
            get { return GetAttribute(SocketDesignationMeta); }
        }

        public string Speed
        {
            get { return GetAttribute(SpeedMeta); }
        }

        public string Stepping
        {
            get { return GetAttribute(SteppingMeta); }
        }

        public string Threads
        {
            get { return GetAttribute(ThreadsMeta); }
        }

        public string Vendor
        {
            get { return GetAttribute(VendorMeta); }
        }
    }
}
