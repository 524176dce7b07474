/*
 * Gives read-only access to a server's utilization figures. Four string metas, for CPU, I/O,
 * memory and overall, are bundled into Meta with the fixed rn "utilization" and no child classes.
 * Each getter reads through GetAttribute with its meta.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The CPU, memory and I/O utilization of a server (serverUtilization).
    /// </summary>
    public class ServerUtilization : ManagedObject
    {
        /// <summary>
        /// All four are strings, and OverallUtilization is read as its own attribute; nothing here
        /// derives it from the other three.
        /// </summary>
        public static readonly UcsPropertyMeta CpuUtilizationMeta = new UcsPropertyMeta("CpuUtilization", "cpuUtilization", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta IoUtilizationMeta = new UcsPropertyMeta("IoUtilization", "ioUtilization", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta MemoryUtilizationMeta = new UcsPropertyMeta("MemoryUtilization", "memoryUtilization", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta OverallUtilizationMeta = new UcsPropertyMeta("OverallUtilization", "overallUtilization", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Declared after the four metas because static initializers run in order.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("ServerUtilization", "serverUtilization", "utilization", new string[] { }, CpuUtilizationMeta, IoUtilizationMeta, MemoryUtilizationMeta, OverallUtilizationMeta);

        public ServerUtilization()
            : base(Meta.XmlTag)
        {
        }

        public string CpuUtilization
        {
            get { return GetAttribute(CpuUtilizationMeta); }
        }

        public string IoUtilization
        {
            get { return GetAttribute(IoUtilizationMeta); }
        }

        public string MemoryUtilization
        {
            get { return GetAttribute(MemoryUtilizationMeta); }
        }

        public string OverallUtilization
        {
            get { return GetAttribute(OverallUtilizationMeta); }
        }
    }
}
