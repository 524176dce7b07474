/*
 * Holds a cold redundancy switch, Enabled, which can be read and set through GetAttribute and
 * SetAttribute, plus a read-only OverallStatus. Meta uses the fixed name "psu-cold-redundancy"
 * with no placeholder and lists no further classes.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The cold redundancy setting of the power supplies of a rack server (equipmentPsuColdRedundancy).
    /// </summary>
    public class EquipmentPsuColdRedundancy : ManagedObject
    {
        public static readonly UcsPropertyMeta EnabledMeta = new UcsPropertyMeta("Enabled", "enabled", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta OverallStatusMeta = new UcsPropertyMeta("OverallStatus", "overallStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("EquipmentPsuColdRedundancy", "equipmentPsuColdRedundancy", "psu-cold-redundancy", new string[] { }, EnabledMeta, OverallStatusMeta);

        public EquipmentPsuColdRedundancy()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// Enabled is a string, not a bool, so whatever value is assigned goes straight to
        /// SetAttribute without any check here.
        /// </summary>
        public string Enabled
        {
            get { return GetAttribute(EnabledMeta); }
            set { SetAttribute(EnabledMeta, value); }
        }

        public string OverallStatus
        {
            get { return GetAttribute(OverallStatusMeta); }
        }
    }
}
