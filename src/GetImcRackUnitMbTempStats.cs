#pragma warning disable 1591

namespace Calranex.Imc.Cmdlets
{
	using System;
	using System.Collections;
	using System.Management.Automation;
	using System.Management.Automation.Runspaces;
	using Calranex.Imc;

	/// <summary>
	/// Gets Compute Temperature Stats managed object(s).
	/// 
	/// If the Hierarchy switch is specified, managed objects containing this managed object in their hierarchy are also returned.
	/// 
	/// If the XtraProperty parameter is specified, managed objects having the specified properties are returned.
	/// 
	/// If the Filter parameter is specified, they are used to filter which managed objects are returned. Filter criteria should be specified in valid Lucene syntax.
	/// 
	///  WARNING: Hierarchy should only be used for troubleshooting. Final scripts should avoid using Hierarchy. Depending on the query, retrieving information with Hierarchy can take a long time.
	/// </summary>
	[Cmdlet(VerbsCommon.Get, "ImcRackUnitMbTempStats", DefaultParameterSetName = "All")]
	[OutputType(typeof(ComputeRackUnitMbTempStats), typeof(ManagedObject))]
	public partial class GetImcRackUnitMbTempStats : UcsRConnCmdlet
	{
		/// <summary>
		/// Per-invocation snapshot of the bound parameters; BoundParameters carries one bit per
		/// parameter so the query step can tell "not given" from a default value.
		/// </summary>
		protected new class GetImcRackUnitMbTempStatsArgs : UcsRConnCmdlet.UcsRCmdletArgs
		{
			/// <summary>
			/// The ParameterSet name for All parameters.
			/// </summary>
			public const string ARGS_PARAM_SET_ALL = "All";

			/// <summary>
			/// The ParameterSet name for ComputeBoard parameters.
			/// </summary>
			public const string ARGS_PARAM_SET_COMPUTE_BOARD = "ComputeBoard";

			/// <summary>
			/// The Computeboard parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_COMPUTE_BOARD = 0x00000001;

			/// <summary>
			/// The Ambienttemp parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_AMBIENT_TEMP = 0x00000002;

			/// <summary>
			/// The Dn parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_DN = 0x00000004;

			/// <summary>
			/// The Fronttemp parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_FRONT_TEMP = 0x00000008;

			/// <summary>
			/// The Ioh1temp parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_IOH1_TEMP = 0x00000010;

			/// <summary>
			/// The Ioh2temp parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_IOH2_TEMP = 0x00000020;

			/// <summary>
			/// The Reartemp parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_REAR_TEMP = 0x00000040;

			/// <summary>
			/// The Timecollected parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_TIME_COLLECTED = 0x00000080;

			/// <summary>
			/// The Hierarchy parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_HIERARCHY = 0x00000100;

			/// <summary>
			/// The Filter parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_FILTER = 0x00000200;

			/// <summary>
			/// The XtraProperty parameter bit flag.
			/// </summary>
			public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x00000400;


			/// <summary>
			/// ComputeBoard parameter.
			/// </summary>
			public ComputeBoard ComputeBoard { get; set; }

			/// <summary>
			/// AmbientTemp parameter.
			/// </summary>
			public string AmbientTemp { get; set; }

			/// <summary>
			/// Dn parameter.
			/// </summary>
			public string Dn { get; set; }

			/// <summary>
			/// FrontTemp parameter.
			/// </summary>
			public string FrontTemp { get; set; }

			/// <summary>
			/// Ioh1Temp parameter.
			/// </summary>
			public string Ioh1Temp { get; set; }

			/// <summary>
			/// Ioh2Temp parameter.
			/// </summary>
			public string Ioh2Temp { get; set; }

			/// <summary>
			/// RearTemp parameter.
			/// </summary>
			public string RearTemp { get; set; }

			/// <summary>
			/// TimeCollected parameter.
			/// </summary>
			public string TimeCollected { get; set; }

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
		/// ComputeBoard parameter.
		/// </summary>
		[Parameter(
			ParameterSetName = GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_SET_COMPUTE_BOARD,
			ValueFromPipeline = true,
			Mandatory = true)]
		[MoPattern(
			"computeBoard",
			"([^/]+)",
			"sys/rack-unit-$1/board")]
		public ComputeBoard ComputeBoard
		{
			// Mandatory and pipeline-bound in the ComputeBoard set, so each piped board produces
			// its own argument object and its own OR branch in the query.
			get { return computeBoard; }
			// Also read by DeductImcHandle, so a piped board decides which connection the query
			// runs against.
			set { computeBoard = value; }
		}

		/// <summary>
		/// AmbientTemp parameter.
		/// </summary>
		[Parameter]
		[UcsValidate(new string[] { "0-4294967295" }, new string[] { "" }, new string[] { })]
		public string AmbientTemp
		{
			// Kept as a string; UcsValidate checks it against the 0-4294967295 range and it is
			// sent to the server as given.
			get { return ambientTemp; }
			set { ambientTemp = value; }
		}

		/// <summary>
		/// Dn parameter.
		/// </summary>
		[Parameter]
		[ValidateLength(0, 255)]
		[Dn]
		public string Dn
		{
			// Matched exactly against the dn property, unlike ComputeBoard, which matches by dn
			// prefix.
			get { return dn; }
			set { dn = value; }
		}

		/// <summary>
		/// FrontTemp parameter.
		/// </summary>
		[Parameter]
		[UcsValidate(new string[] { "0-4294967295" }, new string[] { "" }, new string[] { })]
		public string FrontTemp
		{
			// Same range rule as AmbientTemp; compared by exact string equality, so "05" and "5"
			// are different values.
			get { return frontTemp; }
			set { frontTemp = value; }
		}

		/// <summary>
		/// Ioh1Temp parameter.
		/// </summary>
		[Parameter]
		[UcsValidate(new string[] { "0-4294967295" }, new string[] { "" }, new string[] { })]
		public string Ioh1Temp
		{
			// Exact-match filter value, validated to the 0-4294967295 range.
			get { return ioh1Temp; }
			set { ioh1Temp = value; }
		}

		/// <summary>
		/// Ioh2Temp parameter.
		/// </summary>
		[Parameter]
		[UcsValidate(new string[] { "0-4294967295" }, new string[] { "" }, new string[] { })]
		public string Ioh2Temp
		{
			// Exact-match filter value, validated to the 0-4294967295 range.
			get { return ioh2Temp; }
			set { ioh2Temp = value; }
		}

		/// <summary>
		/// RearTemp parameter.
		/// </summary>
		[Parameter]
		[UcsValidate(new string[] { "0-4294967295" }, new string[] { "" }, new string[] { })]
		public string RearTemp
		{
			// Exact-match filter value, validated to the 0-4294967295 range.
			get { return rearTemp; }
			set { rearTemp = value; }
		}

		/// <summary>
		/// TimeCollected parameter.
		/// </summary>
		[Parameter]
		[ValidatePattern("^([0-9]){4}-([0-9]){2}-([0-9]){2}T([0-9]){2}:([0-9]){2}:([0-9]){2}((\\.([0-9]){3})){0,1}$")]
		[DateTime]
		public string TimeCollected
		{
			// Must match yyyy-MM-ddTHH:mm:ss with optional .fff, for example
			// 2020-01-31T12:00:00.000; no time zone suffix is accepted by the pattern.
			get { return timeCollected; }
			set { timeCollected = value; }
		}

		/// <summary>
		/// Hierarchy parameter.
		/// </summary>
		[Parameter]
		public SwitchParameter Hierarchy
		{
			// Only whether it is bound matters to the query, and it is read from the first
			// argument set alone.
			get { return hierarchy; }
			set { hierarchy = value; }
		}

		/// <summary>
		/// Filter parameter.
		/// </summary>
		[Parameter]
		public string Filter
		{
			// Parsed into a filter tree for the temperature stats class and ANDed with the
			// property filters.
			get { return filter; }
			set { filter = value; }
		}

		/// <summary>
		/// XtraProperty parameter.
		/// </summary>
		[Parameter]
		public Hashtable XtraProperty
		{
			// Each non-empty key becomes an equality filter on that property name with its first
			// letter lowered; a null value is matched as an empty string.
			get { return xtraProperty; }
			set { xtraProperty = value; }
		}

		#endregion
	}
}
#pragma warning restore 1591
