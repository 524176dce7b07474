/*
 * Holds a motherboard's consumed power, input current, input voltage and collection time as four
 * read-only string attributes read through GetAttribute. Its Meta uses the fixed name
 * "power-stats" with no placeholder and an empty class-name array, and ComputeBoard's Meta lists
 * this class by name.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The power readings of a motherboard (computeMbPowerStats).
    /// </summary>
    public class ComputeMbPowerStats : ManagedObject
    {
        public static readonly UcsPropertyMeta ConsumedPowerMeta = new UcsPropertyMeta("ConsumedPower", "consumedPower", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta InputCurrentMeta = new UcsPropertyMeta("InputCurrent", "inputCurrent", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta InputVoltageMeta = new UcsPropertyMeta("InputVoltage", "inputVoltage", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta TimeCollectedMeta = new UcsPropertyMeta("TimeCollected", "timeCollected", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// All four values are typed as string, so any numeric use needs parsing by the caller. The
        /// empty array means this Meta names no further classes.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("ComputeMbPowerStats", "computeMbPowerStats", "power-stats", new string[] { }, ConsumedPowerMeta, InputCurrentMeta, InputVoltageMeta, TimeCollectedMeta);

        public ComputeMbPowerStats()
            : base(Meta.XmlTag)
        {
        }

        public string ConsumedPower
        {
            get { return GetAttribute(ConsumedPowerMeta); }
        }

        public string InputCurrent
        {
            get { return GetAttribute(InputCurrentMeta); }
        }

        public string InputVoltage
        {
            get { return GetAttribute(InputVoltageMeta); }
        }

        public string TimeCollected
        {
            get { return GetAttribute(TimeCollectedMeta); }
        }
    }
}
