/*
 * Retrieves storageLocalDiskSlotEp objects from an IMC connection as a PowerShell Get cmdlet.
 * PowerShell binds parameters into the fields. GetCmdletArgs then copies the bound ones into an
 * args object that keeps one bit per parameter, and ProcessUcsR hands one or more such objects to
 * ProcessUcsRTask. There each args object becomes an AND of equality, parent-dn and user-filter
 * conditions, and the groups are ORed together. One ConfigResolveClass request is built from the
 * result and passed to CmdletUtils.HandleConfigResolveClass, typed as StorageLocalDiskSlotEp.
 */
using System;
using System.Collections;
using System.Management.Automation;
using System.Text.RegularExpressions;
using Calranex.Imc;
using Calranex.Imc.Cmdlets;

namespace Calranex.Imc.Cmdlets
{
    #pragma warning disable 1591
	/// <summary>
	/// Implements the command to retrieve Managed Object StorageLocalDiskSlotEp
	/// </summary>
	///
    [OutputType(typeof(StorageLocalDiskSlotEp), typeof(ManagedObject))]
	[Cmdlet(VerbsCommon.Get, "ImcStorageLocalDiskSlotEp", DefaultParameterSetName = GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_SET_ALL)]
	public class GetImcStorageLocalDiskSlotEp : UcsRConnCmdlet
	{
	    #pragma warning restore 1591

		private const string VERB = "Get";
		private const string NOUN = "ImcStorageLocalDiskSlotEp";

		/// <summary>
		/// Backing fields for the parameters below. They are copied into the args object only when
		/// IsBound reports the parameter as set, so their default values are never sent as filters
		/// on their own.
		/// </summary>
		private ComputeBoard computeBoard;
		private uint id;
		private string dn;
		private string operability;
		private string presence;
		private SwitchParameter hierarchy;
		private string filter;
		private Hashtable xtraProperty;

		/// <summary>
		/// Gives the same task type for every handle and argument set. ProcessUcsRTask is written
		/// to take an array of argument sets and merge them into one request.
		/// </summary>
		protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
		{
			return UcsRTaskType.CombineArgs;
		}

		/// <summary>
		/// Builds one query from every argument set, and each set contributes one OR branch, so an
		/// object is returned if it matches all conditions of any one set. For example, one set
		/// with Id 3 and Operability "operable" gives an AND of two equality tests, which becomes
		/// the only OR child and is then placed in the final filter.
		/// </summary>
		protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
		{
			#pragma warning disable 219
			OrFilter oFilter = new OrFilter();

			// The cast in this foreach throws InvalidCastException if an element is not a
			// GetImcStorageLocalDiskSlotEpArgs.
			foreach (GetImcStorageLocalDiskSlotEpArgs arg in cmdletArgs)
			{
				// parent-dn, optional
				string parentDn = null;
				// A given ComputeBoard narrows results to objects whose dn lies under its dn.
				// Without one, parentDn stays null and no scope test is added.
				if (arg.IsBound(GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_COMPUTE_BOARD))
				{
				    parentDn = arg.ComputeBoard.Dn;
				}
					// prepare the "scoped" filter

				        AndFilter andFilter = new AndFilter();

				        if (arg.IsBound(GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_DN))
				        {
				            andFilter.AddChild(new EqFilter{Class="storageLocalDiskSlotEp",Property="dn",Value=arg.Dn.ToString()});
				        }

				        // Id is a uint, so 0 is a valid value. The bound flag, not the value,
				        // decides whether it filters, and the value is sent as decimal text such
				        // as "3".
				        if (arg.IsBound(GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_ID))
				        {
				            andFilter.AddChild(new EqFilter{Class="storageLocalDiskSlotEp",Property="id",Value=arg.Id.ToString()});
				        }

				        // Operability and Presence are sent exactly as typed, because ValidateSet
				        // with IgnoreCase false has already rejected values that differ in case.
				        if (arg.IsBound(GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_OPERABILITY))
				        {
				            andFilter.AddChild(new EqFilter{Class="storageLocalDiskSlotEp",Property="operability",Value=arg.Operability.ToString()});
				        }

				        if (arg.IsBound(GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_PRESENCE))
				        {
				            andFilter.AddChild(new EqFilter{Class="storageLocalDiskSlotEp",Property="presence",Value=arg.Presence.ToString()});
				        }

					// Each non-empty key becomes one more equality test on the property named by
					// FirstCharLower(key), and a null value is sent as an empty string. Keys must
					// be strings, since the foreach cast throws otherwise.
					if (arg.IsBound(GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_XTRA_PROPERTY))
					{
						foreach (string key in arg.XtraProperty.Keys)
						{
							if (!string.IsNullOrEmpty(key))
							{
								andFilter.AddChild(new EqFilter { Class = "storageLocalDiskSlotEp", Property = CmdletUtils.FirstCharLower(key), Value = arg.XtraProperty[key] == null ? "" : arg.XtraProperty[key].ToString() });
							}
						}
					}

				    // The dn is escaped, anchored at the start and followed by a slash, so only
				    // descendants match and not the parent itself: "sys/rack-unit-1/board" gives
				    // "^sys/rack-unit-1/board/".
				    if (!string.IsNullOrEmpty(parentDn))
				    {
				          andFilter.AddChild(new WcardFilter{Class="storageLocalDiskSlotEp",Property="dn",Value="^" + Regex.Escape(parentDn) + "/"});
				    }

								// add operator-filter

				    if (arg.IsBound(GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_FILTER))
				    {
				        // The user's filter text is converted for this class, adjusted by
				        // FixFilter and added as one child, so it is ANDed with the other
				        // conditions of the same set.
				        AbstractFilter removeBinaryOpFilter = CmdletUtils.ConvertToAbstractFilter(arg.Filter, "storageLocalDiskSlotEp");
						  	CmdletUtils.FixFilter(removeBinaryOpFilter, "storageLocalDiskSlotEp");
				          andFilter.AddChild(removeBinaryOpFilter);
				    }

					// With two or more conditions the AND is kept and passed through
					// HandleFilterMaxComponentLimit with the handle. A single condition is moved
					// into the OR without its AND wrapper, and a set with no conditions adds
					// nothing.
					if (andFilter.GetChildCount() > 1)
					{
						oFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
					}
				    else if (andFilter.GetChildCount() == 1)
				    {
						foreach (AbstractFilter aFilter in andFilter.GetChild<AbstractFilter>())
						{
							oFilter.AddChild(aFilter);
						}
				    }
			}

						// The same collapsing repeats one level up. If no argument set produced
						// any condition, cFilter stays null and the request is built without a
						// filter.
						FilterFilter cFilter = null;
				  if (oFilter.GetChildCount() > 1)
				  {
					  cFilter = new FilterFilter();
					  cFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, oFilter));
				  }
				  else if (oFilter.GetChildCount() == 1)
				  {
					  cFilter = new FilterFilter();
					  foreach (AbstractFilter aFilter in oFilter.GetChild<AbstractFilter>())
					  {
						  cFilter.AddChild(aFilter);
					  }
				  }

				// Hierarchy is read from the first argument set only and sent as the text "true"
				// or "false"; later sets do not change it.
				GetImcStorageLocalDiskSlotEpArgs args = cmdletArgs[0] as GetImcStorageLocalDiskSlotEpArgs;
				ConfigResolveClass cResolveClass = MethodFactory.ConfigResolveClass(hUcs, "storageLocalDiskSlotEp", cFilter, args.IsBound(GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
				CmdletUtils.HandleConfigResolveClass<StorageLocalDiskSlotEp>(task, hUcs, cResolveClass, cb);
		}

		/// <summary>
		/// Mandatory only in the ComputeBoard parameter set and accepted from the pipeline. In the
		/// default All set it may be omitted.
		/// </summary>
		[Parameter(ParameterSetName = GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_SET_COMPUTE_BOARD, Mandatory = true, ValueFromPipeline = true)]
		[MoPattern("computeBoard", "([^/]+)", @"sys/rack-unit-$1/board")]
		public ComputeBoard ComputeBoard 
		{ 
			get
			{
				return computeBoard;
			}

			set
			{
				computeBoard = value;
			}
		}
		
		/// <summary>
		/// Position 1 lets Id be given without its name.
		/// </summary>
		[Parameter(Position = 1)]
		public uint Id 
		{ 
			get
			{
				return id;
			}

			set
			{
				id = value;
			}
		}
		
		/// <summary>
		/// Limited to 255 characters and tested for equality against dn, unlike ComputeBoard, which
		/// matches everything below a dn.
		/// </summary>
		[Dn]
		[Parameter]
		[ValidateLength (0, 255)]
		public string Dn 
		{ 
			get
			{
				return dn;
			}

			set
			{
				dn = value;
			}
		}
		
		[Parameter]
		[ValidateSet("accessibility-problem",
			"auto-upgrade",
			"bios-post-timeout",
			"chassis-limit-exceeded",
			"config",
			"decomissioning",
			"degraded",
			"disabled",
			"discovery",
			"discovery-failed",
			"equipment-problem",
			"fabric-conn-problem",
			"fabric-unsupported-conn",
			"identify",
			"identity-unestablishable",
			"inoperable",
			"malformed-fru",
			"not-supported",
			"operable",
			"peer-comm-problem",
			"performance-problem",
			"post-failure",
			"power-problem",
			"powered-off",
			"removed",
			"thermal-problem",
			"unknown",
			"upgrade-problem",
			"voltage-problem",IgnoreCase = false)
		]
		public string Operability 
		{ 
			get
			{
				return operability;
			}

			set
			{
				operability = value;
			}
		}
		
		[Parameter]
		[ValidateSet("empty",
			"equipped",
			"equipped-identity-unestablishable",
			"equipped-not-primary",
			"equipped-with-malformed-fru",
			"inaccessible",
			"mismatch",
			"mismatch-identity-unestablishable",
			"missing",
			"not-supported",
			"unauthorized",
			"unknown",IgnoreCase = false)
		]
		public string Presence 
		{ 
			get
			{
				return presence;
			}

			set
			{
				presence = value;
			}
		}
		
		// hierarchy
		[Parameter]
		public SwitchParameter Hierarchy 
		{
			get
			{
				return hierarchy;
			}

			set
			{
				hierarchy = value;
			}
		}

		[Parameter]
		public string Filter 
		{
			get
			{
				return filter;
			}

			set
			{
				filter = value;
			}
		}

		[Parameter]
		public Hashtable XtraProperty 
		{ 
			get 
			{ 
				return xtraProperty; 
			} 

			set 
			{ 
				xtraProperty = value; 
			} 
		}

		/// <summary>
		/// Copies each bound parameter and sets its bit, so ProcessUcsRTask can tell a parameter
		/// left out from one given its default value.
		/// </summary>
		protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
		{
			GetImcStorageLocalDiskSlotEpArgs args = new GetImcStorageLocalDiskSlotEpArgs();
			args.ParameterSetName = ParameterSetName;
			if (IsBound("ComputeBoard"))
			{
				args.ComputeBoard = computeBoard;
				args.BoundParameters |= GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_COMPUTE_BOARD;
			}
			if (IsBound("Id"))
			{
				args.Id = id;
				args.BoundParameters |= GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_ID;
			}
			if (IsBound("Dn"))
			{
				args.Dn = dn;
				args.BoundParameters |= GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_DN;
			}
			if (IsBound("Operability"))
			{
				args.Operability = operability;
				args.BoundParameters |= GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_OPERABILITY;
			}
			if (IsBound("Presence"))
			{
				args.Presence = presence;
				args.BoundParameters |= GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_PRESENCE;
			}
			if (IsBound("Hierarchy"))
			{
				args.Hierarchy = hierarchy;
				args.BoundParameters |= GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_HIERARCHY;
			}
			if (IsBound("Filter"))
			{
				args.Filter = filter;
				args.BoundParameters |= GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_FILTER;
			}
			if (IsBound("XtraProperty"))
			{
				args.XtraProperty = xtraProperty;
				args.BoundParameters |= GetImcStorageLocalDiskSlotEpArgs.ARGS_PARAM_XTRA_PROPERTY;
			}

			return args;
		}

		/// <summary>
		/// Returns the board's own handle as the only connection when a ComputeBoard carrying a
		/// handle was given; otherwise returns null.
		/// </summary>
		protected override ImcHandle[] DeductImcHandle()
		{
			if (computeBoard != null && computeBoard.GetHandle() != null)
			{
				return new ImcHandle[] {computeBoard.GetHandle()};
			}
			return null;
		}

		// The following supports the passively-resolving mechanism
		protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
		{
			// cb is the inherited control block. The static worker needs it passed in for DumpXml
			// and for result handling.
			ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
		}

		/// <summary>
		/// Carries one invocation's values, and BoundParameters records which of them were set.
		/// </summary>
		protected class GetImcStorageLocalDiskSlotEpArgs : UcsRCmdletArgs
		{
			/// <summary>
			/// ARGS_PARAM_SET_ALL is the default set named in the Cmdlet attribute. The
			/// ComputeBoard set name must match the ParameterSetName on that property.
			/// </summary>
			public const string ARGS_PARAM_SET_ALL = "All";
			public const string ARGS_PARAM_SET_COMPUTE_BOARD = "ComputeBoard";

			/// <summary>
			/// Each flag is a distinct power of two, so any combination can be ORed into
			/// BoundParameters. A new parameter needs the next free bit, 0x100.
			/// </summary>
			public const ulong ARGS_PARAM_COMPUTE_BOARD = 0x1UL;
			public const ulong ARGS_PARAM_ID = 0x2UL;
			public const ulong ARGS_PARAM_DN = 0x4UL;
			public const ulong ARGS_PARAM_OPERABILITY = 0x8UL;
			public const ulong ARGS_PARAM_PRESENCE = 0x10UL;

			public const ulong ARGS_PARAM_HIERARCHY = 0x20UL;
			public const ulong ARGS_PARAM_FILTER = 0x40UL;
			public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x80UL;

		    public ComputeBoard ComputeBoard { get; set; }

			public uint Id { get; set; }

			public string Dn { get; set; }

			public string Operability { get; set; }

			public string Presence { get; set; }

			public SwitchParameter Hierarchy { get; set; }

			public string Filter { get; set; }

			public Hashtable XtraProperty { get; set; }

		}

	}
}
