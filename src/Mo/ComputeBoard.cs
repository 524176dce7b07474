namespace Calranex.Imc
{
    /// <summary>
    /// Managed object computeBoard.
    /// </summary>
    public class ComputeBoard : ManagedObject
    {
        public static readonly UcsMoMeta Meta = new UcsMoMeta("ComputeBoard", "computeBoard", "board", new string[] { });

        public ComputeBoard()
            : base(Meta.XmlTag)
        {
        }

        public static string MakeRn()
        {
            return Meta.MakeRn();
        }
    }
}
