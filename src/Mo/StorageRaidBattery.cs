/*
 * Exposes twenty-seven string attributes of a controller's battery, and only adminAction is
 * writable. Each property reads through GetAttribute with its UcsPropertyMeta, and AdminAction
 * also writes through SetAttribute, matching its ReadWrite meta. Meta combines the metas with the
 * fixed name "raid-battery" and an array naming FaultInst and StorageOperation, the latter
 * declared with its own Meta. The constructor passes Meta.XmlTag to ManagedObject.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The backup battery of a storage controller (storageRaidBattery).
    /// </summary>
    public class StorageRaidBattery : ManagedObject
    {
        /// <summary>
        /// AbsoluteStateOfCharge and RelativeStateOfCharge are two separate attributes, and the
        /// class does not compute either one from the capacity values.
        /// </summary>
        public static readonly UcsPropertyMeta AbsoluteStateOfChargeMeta = new UcsPropertyMeta("AbsoluteStateOfCharge", "absoluteStateOfCharge", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// This is the single ReadWrite meta in this class, so AdminAction is the one property with
        /// a setter. StorageFlexFlashOperationalProfile declares an attribute with the same XML
        /// name under its own meta.
        /// </summary>
        public static readonly UcsPropertyMeta AdminActionMeta = new UcsPropertyMeta("AdminAction", "adminAction", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta BatteryPresentMeta = new UcsPropertyMeta("BatteryPresent", "batteryPresent", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta BatteryStatusMeta = new UcsPropertyMeta("BatteryStatus", "batteryStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta BatteryTypeMeta = new UcsPropertyMeta("BatteryType", "batteryType", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ChargingStateMeta = new UcsPropertyMeta("ChargingState", "chargingState", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// This count is held as a string, so callers must parse it before comparing, because "9"
        /// sorts after "10" as text.
        /// </summary>
        public static readonly UcsPropertyMeta CompletedChargeCyclesMeta = new UcsPropertyMeta("CompletedChargeCycles", "completedChargeCycles", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Current, Voltage and DesignVoltage carry no unit in this class, and their getters return
        /// the GetAttribute result as is.
        /// </summary>
        public static readonly UcsPropertyMeta CurrentMeta = new UcsPropertyMeta("Current", "current", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DateOfManufactureMeta = new UcsPropertyMeta("DateOfManufacture", "dateOfManufacture", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// DesignCapacity, FullCapacity and RemainingCapacity are separate strings. A charge ratio
        /// needs two of them parsed, for example remaining 300 over full 600 gives 50 percent, and
        /// a full value of zero must be handled before dividing.
        /// </summary>
        public static readonly UcsPropertyMeta DesignCapacityMeta = new UcsPropertyMeta("DesignCapacity", "designCapacity", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta DesignVoltageMeta = new UcsPropertyMeta("DesignVoltage", "designVoltage", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ExpectedMarginOfErrorMeta = new UcsPropertyMeta("ExpectedMarginOfError", "expectedMarginOfError", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta FirmwareVersionMeta = new UcsPropertyMeta("FirmwareVersion", "firmwareVersion", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta FullCapacityMeta = new UcsPropertyMeta("FullCapacity", "fullCapacity", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta HealthMeta = new UcsPropertyMeta("Health", "health", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// The four learn-cycle attributes (requested, status, mode and next) are all read-only
        /// here, so this class offers no way to set any of them.
        /// </summary>
        public static readonly UcsPropertyMeta LearnCycleRequestedMeta = new UcsPropertyMeta("LearnCycleRequested", "learnCycleRequested", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta LearnCycleStatusMeta = new UcsPropertyMeta("LearnCycleStatus", "learnCycleStatus", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta LearnModeMeta = new UcsPropertyMeta("LearnMode", "learnMode", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta ManufacturerMeta = new UcsPropertyMeta("Manufacturer", "manufacturer", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta NextLearnCycleMeta = new UcsPropertyMeta("NextLearnCycle", "nextLearnCycle", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta RelativeStateOfChargeMeta = new UcsPropertyMeta("RelativeStateOfCharge", "relativeStateOfCharge", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta RemainingCapacityMeta = new UcsPropertyMeta("RemainingCapacity", "remainingCapacity", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// RetentionTime is text, and this class attaches no unit to it.
        /// </summary>
        public static readonly UcsPropertyMeta RetentionTimeMeta = new UcsPropertyMeta("RetentionTime", "retentionTime", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta SerialNumberMeta = new UcsPropertyMeta("SerialNumber", "serialNumber", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Temperature and TemperatureHigh are independent strings, and the class does not compare
        /// them.
        /// </summary>
        public static readonly UcsPropertyMeta TemperatureMeta = new UcsPropertyMeta("Temperature", "temperature", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta TemperatureHighMeta = new UcsPropertyMeta("TemperatureHigh", "temperatureHigh", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        public static readonly UcsPropertyMeta VoltageMeta = new UcsPropertyMeta("Voltage", "voltage", typeof(string), UcsPropertyMeta.AccessType.ReadOnly);
        /// <summary>
        /// Meta is declared after all twenty-seven metas, which textual-order static initialisation
        /// requires. The fixed name "raid-battery" has no bracketed placeholder, so nothing in it
        /// depends on an attribute value.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("StorageRaidBattery", "storageRaidBattery", "raid-battery", new string[] { "FaultInst", "StorageOperation" }, AbsoluteStateOfChargeMeta, AdminActionMeta, BatteryPresentMeta, BatteryStatusMeta, BatteryTypeMeta, ChargingStateMeta, CompletedChargeCyclesMeta, CurrentMeta, DateOfManufactureMeta, DesignCapacityMeta, DesignVoltageMeta, ExpectedMarginOfErrorMeta, FirmwareVersionMeta, FullCapacityMeta, HealthMeta, LearnCycleRequestedMeta, LearnCycleStatusMeta, LearnModeMeta, ManufacturerMeta, NextLearnCycleMeta, RelativeStateOfChargeMeta, RemainingCapacityMeta, RetentionTimeMeta, SerialNumberMeta, TemperatureMeta, TemperatureHighMeta, VoltageMeta);

        /// <summary>
        /// The constructor sets no attributes, so a new instance carries only the tag. AdminAction
        /// reads whatever GetAttribute returns for an unset attribute until a value is assigned.
        /// </summary>
        public StorageRaidBattery()
            : base(Meta.XmlTag)
        {
        }

        public string AbsoluteStateOfCharge
        {
            get { return GetAttribute(AbsoluteStateOfChargeMeta); }
        }

        /// <summary>
        /// Assigning a value only calls SetAttribute with AdminActionMeta, and this class does not
        /// check the string against any set of allowed values.
        /// </summary>
        public string AdminAction
        {
            get { return GetAttribute(AdminActionMeta); }
            set { SetAttribute(AdminActionMeta, value); }
        }

        public string BatteryPresent
        {
            get { return GetAttribute(BatteryPresentMeta); }
        }

        public string BatteryStatus
        {
            get { return GetAttribute(BatteryStatusMeta); }
        }

        public string BatteryType
        {
            get { return GetAttribute(BatteryTypeMeta); }
        }

        public string ChargingState
        {
            get { return GetAttribute(ChargingStateMeta); }
        }

        public string CompletedChargeCycles
        {
            get { return GetAttribute(CompletedChargeCyclesMeta); }
        }

        public string Current
        {
            get { return GetAttribute(CurrentMeta); }
        }

        public string DateOfManufacture
        {
            get { return GetAttribute(DateOfManufactureMeta); }
        }

        public string DesignCapacity
        {
            get { return GetAttribute(DesignCapacityMeta); }
        }

        public string DesignVoltage
        {
            get { return GetAttribute(DesignVoltageMeta); }
        }

        public string ExpectedMarginOfError
        {
            get { return GetAttribute(ExpectedMarginOfErrorMeta); }
        }

        /// <summary>
        /// FirmwareVersion stays text, so versions compare correctly only after splitting and
        /// parsing; for example, "10.1" sorts before "9.2" as a string.
        /// </summary>
        public string FirmwareVersion
        {
            get { return GetAttribute(FirmwareVersionMeta); }
        }

        public string FullCapacity
        {
            get { return GetAttribute(FullCapacityMeta); }
        }

        public string Health
        {
            get { return GetAttribute(HealthMeta); }
        }

        public string LearnCycleRequested
        {
            get { return GetAttribute(LearnCycleRequestedMeta); }
        }

        public string LearnCycleStatus
        {
            get { return GetAttribute(LearnCycleStatusMeta); }
        }

        public string LearnMode
        {
            get { return GetAttribute(LearnModeMeta); }
        }

        public string Manufacturer
        {
            get { return GetAttribute(ManufacturerMeta); }
        }

        public string NextLearnCycle
        {
            get { return GetAttribute(NextLearnCycleMeta); }
        }

        public string RelativeStateOfCharge
        {
            get { return GetAttribute(RelativeStateOfChargeMeta); }
        }

        public string RemainingCapacity
        {
            get { return GetAttribute(RemainingCapacityMeta); }
        }

        public string RetentionTime
        {
            get { return GetAttribute(RetentionTimeMeta); }
        }

        /// <summary>
        /// SerialNumber, like every attribute other than AdminAction, has a getter only, matching
        /// its ReadOnly meta.
        /// </summary>
        public string SerialNumber
        {
            get { return GetAttribute(SerialNumberMeta); }
        }

        public string Temperature
        {
            get { return GetAttribute(TemperatureMeta); }
        }

        public string TemperatureHigh
        {
            get { return GetAttribute(TemperatureHighMeta); }
        }

        /// <summary>
        /// This is the last property. A new attribute needs a meta declared above Meta, an entry in
        /// Meta's argument list and a property here.
        /// </summary>
        public string Voltage
        {
            get { return GetAttribute(VoltageMeta); }
        }
    }
}
