/*
 * Wraps one power settings object with sixteen read-write string settings. Each is exposed as a
 * property whose getter and setter pass the same static UcsPropertyMeta to GetAttribute and
 * SetAttribute. The metas record the C# name, the camel-case attribute name and the access kind.
 * Meta bundles all sixteen with the tag given to the base constructor, an empty class-name array
 * and the fixed pattern "advpwrprof". Limits, throttle levels, timeouts and the remaining settings
 * are all plain strings, so this class neither parses, range-checks nor compares any value.
 */
namespace Calranex.Imc
{
    /// <summary>
    /// The advanced power capping profile of a server's power budget (advancedPowerProfile).
    /// </summary>
    public class AdvancedPowerProfile : ManagedObject
    {
        /// <summary>
        /// All sixteen metas must stay above Meta, because static field initializers run in
        /// declaration order and a meta declared later would still be null when Meta is built.
        /// </summary>
        public static readonly UcsPropertyMeta AllowThrottleMeta = new UcsPropertyMeta("AllowThrottle", "allowThrottle", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta CorrActionMeta = new UcsPropertyMeta("CorrAction", "corrAction", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta CorrTimeMeta = new UcsPropertyMeta("CorrTime", "corrTime", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// CpuPowerLimit, MemoryPowerLimit, ThermalPowLimit and PowerLimit are separate attributes
        /// that this class never compares, so "300" for CpuPowerLimit beside "200" for PowerLimit
        /// is passed on as given.
        /// </summary>
        public static readonly UcsPropertyMeta CpuPowerLimitMeta = new UcsPropertyMeta("CpuPowerLimit", "cpuPowerLimit", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// The throttle level names keep their shortened form, CpuSafeThrotLvl with attribute name
        /// cpuSafeThrotLvl; renaming the property would leave that attribute name as it is.
        /// </summary>
        public static readonly UcsPropertyMeta CpuSafeThrotLvlMeta = new UcsPropertyMeta("CpuSafeThrotLvl", "cpuSafeThrotLvl", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta HardCapMeta = new UcsPropertyMeta("HardCap", "hardCap", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta MemSafeThrotLvlMeta = new UcsPropertyMeta("MemSafeThrotLvl", "memSafeThrotLvl", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta MemoryPowerLimitMeta = new UcsPropertyMeta("MemoryPowerLimit", "memoryPowerLimit", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// MissRdgTimeout, CorrTime and SuspendPeriod are strings like the rest, so a time such as
        /// "30" reaches SetAttribute as text, with no unit attached in this class.
        /// </summary>
        public static readonly UcsPropertyMeta MissRdgTimeoutMeta = new UcsPropertyMeta("MissRdgTimeout", "missRdgTimeout", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta PlatSafeThrotLvlMeta = new UcsPropertyMeta("PlatSafeThrotLvl", "platSafeThrotLvl", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta PlatformThermalMeta = new UcsPropertyMeta("PlatformThermal", "platformThermal", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta PowerLimitMeta = new UcsPropertyMeta("PowerLimit", "powerLimit", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// ProfileEnabled is one attribute among sixteen, and its setter passes only
        /// ProfileEnabledMeta, so setting it changes no other setting here.
        /// </summary>
        public static readonly UcsPropertyMeta ProfileEnabledMeta = new UcsPropertyMeta("ProfileEnabled", "profileEnabled", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ProfileTypeMeta = new UcsPropertyMeta("ProfileType", "profileType", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta SuspendPeriodMeta = new UcsPropertyMeta("SuspendPeriod", "suspendPeriod", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        public static readonly UcsPropertyMeta ThermalPowLimitMeta = new UcsPropertyMeta("ThermalPowLimit", "thermalPowLimit", typeof(string), UcsPropertyMeta.AccessType.ReadWrite);
        /// <summary>
        /// Lists the sixteen metas in declaration order; a meta left out here still works through
        /// its property but is not among those given to UcsMoMeta.
        /// </summary>
        public static readonly UcsMoMeta Meta = new UcsMoMeta("AdvancedPowerProfile", "advancedPowerProfile", "advpwrprof", new string[] { }, AllowThrottleMeta, CorrActionMeta, CorrTimeMeta, CpuPowerLimitMeta, CpuSafeThrotLvlMeta, HardCapMeta, MemSafeThrotLvlMeta, MemoryPowerLimitMeta, MissRdgTimeoutMeta, PlatSafeThrotLvlMeta, PlatformThermalMeta, PowerLimitMeta, ProfileEnabledMeta, ProfileTypeMeta, SuspendPeriodMeta, ThermalPowLimitMeta);

        /// <summary>
        /// Hands Meta's tag to ManagedObject and gives none of the sixteen settings a value,
        /// leaving each to its setter.
        /// </summary>
        public AdvancedPowerProfile()
            : base(Meta.XmlTag)
        {
        }

        public string AllowThrottle
        {
            get { return GetAttribute(AllowThrottleMeta); }
            set { SetAttribute(AllowThrottleMeta, value); }
        }

        public string CorrAction
        {
            get { return GetAttribute(CorrActionMeta); }
            set { SetAttribute(CorrActionMeta, value); }
        }

        public string CorrTime
        {
            get { return GetAttribute(CorrTimeMeta); }
            set { SetAttribute(CorrTimeMeta, value); }
        }

        public string CpuPowerLimit
        {
            get { return GetAttribute(CpuPowerLimitMeta); }
            set { SetAttribute(CpuPowerLimitMeta, value); }
        }

        public string CpuSafeThrotLvl
        {
            get { return GetAttribute(CpuSafeThrotLvlMeta); }
            set { SetAttribute(CpuSafeThrotLvlMeta, value); }
        }

        public string HardCap
        {
            get { return GetAttribute(HardCapMeta); }
            set { SetAttribute(HardCapMeta, value); }
        }

        public string MemSafeThrotLvl
        {
            get { return GetAttribute(MemSafeThrotLvlMeta); }
            set { SetAttribute(MemSafeThrotLvlMeta, value); }
        }

        public string MemoryPowerLimit
        {
            get { return GetAttribute(MemoryPowerLimitMeta); }
            set { SetAttribute(MemoryPowerLimitMeta, value); }
        }

        public string MissRdgTimeout
        {
            get { return GetAttribute(MissRdgTimeoutMeta); }
            set { SetAttribute(MissRdgTimeoutMeta, value); }
        }

        public string PlatSafeThrotLvl
        {
            get { return GetAttribute(PlatSafeThrotLvlMeta); }
            set { SetAttribute(PlatSafeThrotLvlMeta, value); }
        }

        public string PlatformThermal
        {
            get { return GetAttribute(PlatformThermalMeta); }
            set { SetAttribute(PlatformThermalMeta, value); }
        }

        /// <summary>
        /// PowerLimit reads and writes the powerLimit attribute through the same meta, and like
        /// every setter here it passes null through unchanged.
        /// </summary>
        public string PowerLimit
        {
            get { return GetAttribute(PowerLimitMeta); }
            set { SetAttribute(PowerLimitMeta, value); }
        }

        public string ProfileEnabled
        {
            get { return GetAttribute(ProfileEnabledMeta); }
            set { SetAttribute(ProfileEnabledMeta, value); }
        }

        public string ProfileType
        {
            get { return GetAttribute(ProfileTypeMeta); }
            set { SetAttribute(ProfileTypeMeta, value); }
        }

        public string SuspendPeriod
        {
            get { return GetAttribute(SuspendPeriodMeta); }
            set { SetAttribute(SuspendPeriodMeta, value); }
        }

        public string ThermalPowLimit
        {
            get { return GetAttribute(ThermalPowLimitMeta); }
            set { SetAttribute(ThermalPowLimitMeta, value); }
        }
    }
}
