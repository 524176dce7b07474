namespace Calranex.Imc
{
    /// <summary>
    /// Managed object memoryArray.
    /// </summary>
    public class MemoryArray : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("MemoryArray", "memoryArray", "memarray-[id]", new string[] { });

        public MemoryArray()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn(string id)
        {
            return Meta.MakeRn(id);
        }
    }
}
