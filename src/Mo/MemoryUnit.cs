namespace Calranex.Imc
{
    /// <summary>
    /// Managed object memoryUnit.
    /// </summary>
    public class MemoryUnit : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("MemoryUnit", "memoryUnit", "mem-[id]", new string[] { });

        public MemoryUnit()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn(string id)
        {
            return Meta.MakeRn(id);
        }
    }
}
