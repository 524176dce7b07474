/*
 * Wraps a memory array with one read-only id attribute. The pattern "memarray-[id]" keys its slot
 * on that id, and the class array names MemoryUnit, declared alongside, and FaultInst.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The memory array of a server's motherboard (memoryArray).
    /// </summary>
    public class MemoryArray : ManagedObject
    {
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("MemoryArray", "memoryArray", "memarray-[id]", new string[] { "MemoryUnit", "FaultInst" }, IdMeta);

        public MemoryArray()
            : base(Meta.XmlTag)
        {
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }
    }
}
