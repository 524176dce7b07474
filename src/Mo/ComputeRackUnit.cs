/*
 * Models a rack server with a read-only ServerId and Name and one writable label, UsrLbl, whose
 * setter goes through SetAttribute. Meta names the server with the pattern "rack-unit-[serverId]",
 * and MakeRn builds that name from an id without needing an instance. Its class-name list ties in
 * ComputeBoard, EquipmentFanModule, EquipmentPsu, EquipmentPsuColdRedundancy,
 * EquipmentIndicatorLed and FaultInst from this set.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// A rack server (computeRackUnit).
    /// </summary>
    public class ComputeRackUnit : ManagedObject
    {
        public static readonly UcsPropertyMeta ServerIdMeta = new UcsPropertyMeta("ServerId", "serverId", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta NameMeta = new UcsPropertyMeta("Name", "name", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta UsrLblMeta = new UcsPropertyMeta("UsrLbl", "usrLbl", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsMoMeta Meta = new UcsMoMeta("ComputeRackUnit", "computeRackUnit", "rack-unit-[serverId]", new string[] { "MgmtController", "BiosUnit", "ComputeBoard", "PowerBudget", "PowerMonitor", "ServerUtilization", "HuuController", "IodController", "AdaptorUnit", "NetworkAdapterUnit", "OneTimeBootDevice", "SystemIOController", "EquipmentFanModule", "EquipmentPsu", "EquipmentPsuColdRedundancy", "EquipmentIndicatorLed", "PciEquipSlot", "FaultInst" }, ServerIdMeta, NameMeta, UsrLblMeta);

        public ComputeRackUnit()
            : base(Meta.XmlTag)
        {
        }

        /// <summary>
        /// Hands the single id to Meta.MakeRn. The pattern has exactly one placeholder, serverId,
        /// which matches the one argument passed.
        /// </summary>
        public static string MakeRn(string serverId)
        {
            return Meta.MakeRn(serverId);
        }

        public string ServerId
        {
            get { return GetAttribute(ServerIdMeta); }
        }

        public string Name
        {
            get { return GetAttribute(NameMeta); }
        }

        /// <summary>
        /// This is the only settable property in the class, and its meta is the only one here
        /// declared ReadWrite. Adding a setter elsewhere goes together with changing that meta's
        /// access type.
        /// </summary>
        public string UsrLbl
        {
            get { return GetAttribute(UsrLblMeta); }
            set { SetAttribute(UsrLblMeta, value); }
        }
    }
}
