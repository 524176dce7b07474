namespace Calranex.Imc
{
    /// <summary>
    /// Managed object processorUnit.
    /// </summary>
    public class ProcessorUnit : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("ProcessorUnit", "processorUnit", "cpu-[id]", new string[] { });

        public ProcessorUnit()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn(string id)
        {
            return Meta.MakeRn(id);
        }
    }
}
