namespace Calranex.Imc
{
    /// <summary>
    /// Managed object faultInst.
    /// </summary>
    public class FaultInst : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("FaultInst", "faultInst", "", new string[] { });

        public FaultInst()
            : base(Meta.XmlTag)
        {
        }
    }
}
