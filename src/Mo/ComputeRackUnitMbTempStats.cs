/*
 * Carries a rack server board's ambient, front and rear temperatures, Ioh1Temp, Ioh2Temp and the
 * time they were collected, each as a read-only string read through GetAttribute. Meta gives the
 * fixed name "temp-stats" and lists no further classes, and ComputeBoard's Meta names this class
 * among its own. Any unit or number format lives in the string values themselves, because nothing
 * here parses them.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The temperature readings of a rack server's motherboard (computeRackUnitMbTempStats).
    /// </summary>
    public class ComputeRackUnitMbTempStats : ManagedObject
    {
        public static readonly UcsPropertyMeta AmbientTempMeta = new UcsPropertyMeta("AmbientTemp", "ambientTemp", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta FrontTempMeta = new UcsPropertyMeta("FrontTemp", "frontTemp", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta Ioh1TempMeta = new UcsPropertyMeta("Ioh1Temp", "ioh1Temp", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta Ioh2TempMeta = new UcsPropertyMeta("Ioh2Temp", "ioh2Temp", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta RearTempMeta = new UcsPropertyMeta("RearTemp", "rearTemp", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta TimeCollectedMeta = new UcsPropertyMeta("TimeCollected", "timeCollected", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Meta takes the six metas in the order declared above, with TimeCollected last.
        /// ComputeMbPowerStats has a meta of the same name, but the two are separate static
        /// objects, so changing one leaves the other as it is.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("ComputeRackUnitMbTempStats", "computeRackUnitMbTempStats", "temp-stats", new string[] { }, AmbientTempMeta, FrontTempMeta, Ioh1TempMeta, Ioh2TempMeta, RearTempMeta, TimeCollectedMeta);

        public ComputeRackUnitMbTempStats()
            : base(Meta.XmlTag)
        {
        }

        public string AmbientTemp
        {
            get { return GetAttribute(AmbientTempMeta); }
        }

        public string FrontTemp
        {
            get { return GetAttribute(FrontTempMeta); }
        }

        public string Ioh1Temp
        {
            get { return GetAttribute(Ioh1TempMeta); }
        }

        public string Ioh2Temp
        {
            get { return GetAttribute(Ioh2TempMeta); }
        }

        public string RearTemp
        {
            get { return GetAttribute(RearTempMeta); }
        }

        public string TimeCollected
        {
            get { return GetAttribute(TimeCollectedMeta); }
        }
    }
}
