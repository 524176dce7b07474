/*
 * Gives read-only access to a processor's environment readings: four string attributes and the
 * fixed rn "env-stats". ProcessorUnit lists ProcessorEnvStats as a child class, which ties this
 * object to a processor.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The temperature reading of a processor (processorEnvStats).
    /// </summary>
    public class ProcessorEnvStats : ManagedObject
    {
        public static readonly UcsPropertyMeta DescriptionMeta = new UcsPropertyMeta("Description", "description", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta IdMeta = new UcsPropertyMeta("Id", "id", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Temperature and TimeCollected are strings, so any unit or time parsing happens in the
        /// caller, not here.
        /// </summary>
        public static readonly UcsPropertyMeta TemperatureMeta = new UcsPropertyMeta("Temperature", "temperature", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta TimeCollectedMeta = new UcsPropertyMeta("TimeCollected", "timeCollected", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Unlike ProcessorUnit's "cpu-[id]", this rn has no bracketed token, even though an Id
        /// attribute exists.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("ProcessorEnvStats", "processorEnvStats", "env-stats", new string[] { }, DescriptionMeta, IdMeta, TemperatureMeta, TimeCollectedMeta);

        public ProcessorEnvStats()
            : base(Meta.XmlTag)
        {
        }

        public string Description
        {
            get { return GetAttribute(DescriptionMeta); }
        }

        public string Id
        {
            get { return GetAttribute(IdMeta); }
        }

        public string Temperature
        {
            get { return GetAttribute(TemperatureMeta); }
        }

        public string TimeCollected
        {
            get { return GetAttribute(TimeCollectedMeta); }
        }
    }
}
