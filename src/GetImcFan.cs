#pragma warning disable 1591

namespace Calranex.Imc.Cmdlets
{
	using System.Reflection;
	using System.Collections;
	using System.Management.Automation;
	using System.Management.Automation.Runspaces;
	using Calranex.Imc;

	/// <summary>
	/// Gets Fan managed object(s).
	/// 
	/// If the Hierarchy switch is specified, managed objects containing this managed object in their hierarchy are also returned.
	/// 
	/// If the XtraProperty parameter is specified, managed objects having the specified properties are returned.
	/// 
	/// If the Filter parameter is specified, they are used to filter which managed objects are returned. Filter criteria should be specified in valid Lucene syntax.
	/// 
	///  WARNING: Hierarchy should only be used for troubleshooting. Final scripts should avoid using Hierarchy. Depending on the query, retrieving information with Hierarchy can take a long time.
	/// </summary>
	[Cmdlet(VerbsCommon.Get, "ImcFan", DefaultParameterSetName = "All")]
	[OutputType(typeof(EquipmentFan), typeof(ManagedObject))]
	public partial class GetImcFan : UcsRConnCmdlet
	{
		/// <summary>
		/// Per-invocation snapshot of the bound fan parameters, with one BoundParameters bit per
		/// parameter.
		/// </summary>
		protected new class GetImcFanArgs : UcsRConnCmdlet.UcsRCmdletArgs
		{
			/// <summary>
			/// The ParameterSet name for All parameters.
			/// </summary>
			public const string ARGS_PARAM_SET_ALL = "All";

			/// <summary>
			/// The ParameterSet name for FanModule parameters.
			/// </summary>
			public const string ARGS_PARAM_SET_FAN_MODULE = "FanModule";

			/// <summary>
			/// The Fanmodule parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_FAN_MODULE = 0x00000001;

			/// <summary>
			/// The Id parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_ID = 0x00000002;

			/// <summary>
			/// The Dn parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_DN = 0x00000004;

			/// <summary>
			/// The Model parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_MODEL = 0x00000008;

			/// <summary>
			/// The Module parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_MODULE = 0x00000010;

			/// <summary>
			/// The Operability parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_OPERABILITY = 0x00000020;

			/// <summary>
			/// The Power parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_POWER = 0x00000040;

			/// <summary>
			/// The Presence parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_PRESENCE = 0x00000080;

			/// <summary>
			/// The Serial parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_SERIAL = 0x00000100;

			/// <summary>
			/// The Thermal parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_THERMAL = 0x00000200;

			/// <summary>
			/// The Tray parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_TRAY = 0x00000400;

			/// <summary>
			/// The Vendor parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_VENDOR = 0x00000800;

			/// <summary>
			/// The Voltage parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_VOLTAGE = 0x00001000;

			/// <summary>
			/// The Hierarchy parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_HIERARCHY = 0x00002000;

			/// <summary>
			/// The Filter parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_FILTER = 0x00004000;

			/// <summary>
			/// The XtraProperty parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x00008000;


			/// <summary>
			/// FanModule parameter.
			/// </summary>
			public EquipmentFanModule FanModule { get; set; }

			/// <summary>
			/// Id parameter.
			/// </summary>
			public uint Id { get; set; }

			/// <summary>
			/// Dn parameter.
			/// </summary>
			public string Dn { get; set; }

			/// <summary>
			/// Model parameter.
			/// </summary>
			public string Model { get; set; }

			/// <summary>
			/// Module parameter.
			/// </summary>
			public uint Module { get; set; }

			/// <summary>
			/// Operability parameter.
			/// </summary>
			public string Operability { get; set; }

			/// <summary>
			/// Power parameter.
			/// </summary>
			public string Power { get; set; }

			/// <summary>
			/// Presence parameter.
			/// </summary>
			public string Presence { get; set; }

			/// <summary>
			/// Serial parameter.
			/// </summary>
			public string Serial { get; set; }

			/// <summary>
			/// Thermal parameter.
			/// </summary>
			public string Thermal { get; set; }

			/// <summary>
			/// Tray parameter.
			/// </summary>
			public uint Tray { get; set; }

			/// <summary>
			/// Vendor parameter.
			/// </summary>
			public string Vendor { get; set; }

			/// <summary>
			/// Voltage parameter.
			/// </summary>
			public string Voltage { get; set; }

			/// <summary>
			/// Hierarchy parameter.
			/// </summary>
			public SwitchParameter Hierarchy { get; set; }

			/// <summary>
			/// Filter parameter.
			/// </summary>
			public string Filter { get; set; }

			/// <summary>
			/// XtraProperty parameter.
			/// </summary>
			public Hashtable XtraProperty { get; set; }
		}

		#region ParameterDefinition

		/// <summary>
		/// FanModule parameter.
		/// </summary>
		[Parameter(
			ParameterSetName = GetImcFanArgs.ARGS_PARAM_SET_FAN_MODULE,
			ValueFromPipeline = true,
			Mandatory = true)]
		public EquipmentFanModule FanModule
		{
			// Mandatory in the FanModule set and taken from the pipeline; its dn restricts results
			// to fans beneath that module.
			get { return fanModule; }
			set { fanModule = value; }
		}

		/// <summary>
		/// Id parameter.
		/// </summary>
		[Parameter(Position = 1)]
		[ValidateRange(1, 8)]
		public uint Id
		{
			// Positional at 1 and limited to 1-8; a uint field defaults to 0, so BoundParameters,
			// not the value, shows whether it was given.
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// Dn parameter.
		/// </summary>
		[Parameter]
		[ValidateLength(0, 255)]
		[Dn]
		public string Dn
		{
			// Exact dn equality; a piped FanModule adds a prefix match instead.
			get { return dn; }
			set { dn = value; }
		}

		/// <summary>
		/// Model parameter.
		/// </summary>
		[Parameter]
		[ValidateLength(0, 510)]
		public string Model
		{
			// Length 0-510; an empty string is accepted and sent as an exact match.
			get { return model; }
			set { model = value; }
		}

		/// <summary>
		/// Module parameter.
		/// </summary>
		[Parameter]
		[ValidateRange(1, 8)]
		public uint Module
		{
			// Limited to 1-8 and compared as the decimal string of the number.
			get { return module; }
			set { module = value; }
		}

		/// <summary>
		/// Operability parameter.
		/// </summary>
		[Parameter]
		[ValidateSet("accessibility-problem", "auto-upgrade", "bios-post-timeout", "chassis-limit-exceeded", "config", "decomissioning", "degraded", "disabled", "discovery", "discovery-failed", "equipment-problem", "fabric-conn-problem", "fabric-unsupported-conn", "identify", "identity-unestablishable", "inoperable", "malformed-fru", "not-supported", "operable", "peer-comm-problem", "performance-problem", "post-failure", "power-problem", "powered-off", "removed", "thermal-problem", "unknown", "upgrade-problem", "voltage-problem", IgnoreCase = false)]
		public string Operability
		{
			// Case-sensitive set (IgnoreCase = false), so "Operable" is rejected; the value is
			// sent exactly as given.
			get { return operability; }
			set { operability = value; }
		}

		/// <summary>
		/// Power parameter.
		/// </summary>
		[Parameter]
		[ValidateSet("degraded", "error", "not-supported", "off", "offduty", "offline", "on", "online", "power-save", "test", "unknown", IgnoreCase = false)]
		public string Power
		{
			// Case-sensitive set of power states, passed as given.
			get { return power; }
			set { power = value; }
		}

		/// <summary>
		/// Presence parameter.
		/// </summary>
		[Parameter]
		[ValidateSet("empty", "equipped", "equipped-identity-unestablishable", "equipped-not-primary", "equipped-with-malformed-fru", "inaccessible", "mismatch", "mismatch-identity-unestablishable", "missing", "not-supported", "unauthorized", "unknown", IgnoreCase = false)]
		public string Presence
		{
			// Case-sensitive set of presence states, passed as given.
			get { return presence; }
			set { presence = value; }
		}

		/// <summary>
		/// Serial parameter.
		/// </summary>
		[Parameter]
		[ValidateLength(0, 510)]
		public string Serial
		{
			// Length 0-510 and matched exactly.
			get { return serial; }
			set { serial = value; }
		}

		/// <summary>
		/// Thermal parameter.
		/// </summary>
		[Parameter]
		[ValidateSet("lower-critical", "lower-non-critical", "lower-non-recoverable", "not-supported", "ok", "unknown", "upper-critical", "upper-non-critical", "upper-non-recoverable", IgnoreCase = false)]
		public string Thermal
		{
			// Case-sensitive threshold states; the same set as Voltage.
			get { return thermal; }
			set { thermal = value; }
		}

		/// <summary>
		/// Tray parameter.
		/// </summary>
		[Parameter]
		[ValidateRange(1, 8)]
		public uint Tray
		{
			// Limited to 1-8 and matched as a decimal string.
			get { return tray; }
			set { tray = value; }
		}

		/// <summary>
		/// Vendor parameter.
		/// </summary>
		[Parameter]
		[ValidateLength(0, 510)]
		public string Vendor
		{
			// Length 0-510 and matched exactly.
			get { return vendor; }
			set { vendor = value; }
		}

		/// <summary>
		/// Voltage parameter.
		/// </summary>
		[Parameter]
		[ValidateSet("lower-critical", "lower-non-critical", "lower-non-recoverable", "not-supported", "ok", "unknown", "upper-critical", "upper-non-critical", "upper-non-recoverable", IgnoreCase = false)]
		public string Voltage
		{
			// Case-sensitive threshold states; the same set as Thermal.
			get { return voltage; }
			set { voltage = value; }
		}

		/// <summary>
		/// Hierarchy parameter.
		/// </summary>
		[Parameter]
		public SwitchParameter Hierarchy
		{
			// Only whether it is bound matters, and only on the first argument set.
			get { return hierarchy; }
			set { hierarchy = value; }
		}

		/// <summary>
		/// Filter parameter.
		/// </summary>
		[Parameter]
		public string Filter
		{
			// Parsed for the equipmentFan class and ANDed with the other criteria.
			get { return filter; }
			set { filter = value; }
		}

		/// <summary>
		/// XtraProperty parameter.
		/// </summary>
		[Parameter]
		public Hashtable XtraProperty
		{
			// Non-empty keys are first-letter-lowered into property names; a null value is matched
			// as an empty string.
			get { return xtraProperty; }
			set { xtraProperty = value; }
		}

		#endregion
	}
}
#pragma warning restore 1591
