/*
 * Retrieves storageLocalDiskUsage objects from an IMC connection as a PowerShell Get cmdlet. Bound
 * parameters are copied by GetCmdletArgs into an args object, and a bit for each one is set in
 * BoundParameters. ProcessUcsR passes one or more of these objects to ProcessUcsRTask. That method
 * turns each object into an AND of equality tests, an optional dn-prefix test for a given
 * StorageVirtualDrive, and an optional user filter. It ORs the groups, wraps them in one
 * FilterFilter, and sends a single ConfigResolveClass request whose reply
 * CmdletUtils.HandleConfigResolveClass handles as StorageLocalDiskUsage.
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
	/// Implements the command to retrieve Managed Object StorageLocalDiskUsage
	/// </summary>
	///
    [OutputType(typeof(StorageLocalDiskUsage), typeof(ManagedObject))]
	[Cmdlet(VerbsCommon.Get, "ImcStorageLocalDiskUsage", DefaultParameterSetName = GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_SET_ALL)]
	public class GetImcStorageLocalDiskUsage : UcsRConnCmdlet
	{
	    #pragma warning restore 1591

		private const string VERB = "Get";
		private const string NOUN = "ImcStorageLocalDiskUsage";

		/// <summary>
		/// Backing fields for the parameters below. All descriptive values are kept as strings and
		/// sent as given, and a field reaches the query only when its parameter was bound.
		/// </summary>
		private StorageVirtualDrive storageVirtualDrive;
		private string physicalDrive;
		private string dn;
		private string numberOfBlocks;
		private string span;
		private string startingBlock;
		private string state;
		private string virtualDrive;
		private SwitchParameter hierarchy;
		private string filter;
		private Hashtable xtraProperty;

		/// <summary>
		/// Returns the same task type whatever the handle or arguments. The worker below is built
		/// to merge several argument sets into one request.
		/// </summary>
		protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
		{
			return UcsRTaskType.CombineArgs;
		}

		/// <summary>
		/// Every argument set becomes one OR branch, so results match all conditions of at least
		/// one set. For example, two sets, one with State "x" and one with Span "2", give two
		/// single conditions. Each is added to the OR without an AND wrapper, and the OR of two
		/// children is then limited and placed in the FilterFilter.
		/// </summary>
		protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
		{
			#pragma warning disable 219
			OrFilter oFilter = new OrFilter();

			// Elements are cast in the foreach, so any element of another args type throws
			// InvalidCastException.
			foreach (GetImcStorageLocalDiskUsageArgs arg in cmdletArgs)
			{
				// parent-dn, optional
				string parentDn = null;
				// With a StorageVirtualDrive given, its dn scopes the search to objects below it.
				// Otherwise parentDn stays null and no scope test is added.
				if (arg.IsBound(GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_STORAGE_VIRTUAL_DRIVE))
				{
				    parentDn = arg.StorageVirtualDrive.Dn;
				}
					// prepare the "scoped" filter

				        AndFilter andFilter = new AndFilter();

				        if (arg.IsBound(GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_DN))
				        {
				            // Dn is tested for equality, so it names one object, while the
				            // StorageVirtualDrive scope matches every object under a dn.
				            andFilter.AddChild(new EqFilter{Class="storageLocalDiskUsage",Property="dn",Value=arg.Dn.ToString()});
				        }

				        // NumberOfBlocks, PhysicalDrive, Span, StartingBlock, State and
				        // VirtualDrive are strings. Each bound one adds an equality test carrying
				        // its text unchanged, in the order written here.
				        if (arg.IsBound(GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_NUMBER_OF_BLOCKS))
				        {
				            andFilter.AddChild(new EqFilter{Class="storageLocalDiskUsage",Property="numberOfBlocks",Value=arg.NumberOfBlocks.ToString()});
				        }

				        if (arg.IsBound(GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_PHYSICAL_DRIVE))
				        {
				            andFilter.AddChild(new EqFilter{Class="storageLocalDiskUsage",Property="physicalDrive",Value=arg.PhysicalDrive.ToString()});
				        }

				        if (arg.IsBound(GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_SPAN))
				        {
				            andFilter.AddChild(new EqFilter{Class="storageLocalDiskUsage",Property="span",Value=arg.Span.ToString()});
				        }

				        if (arg.IsBound(GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_STARTING_BLOCK))
				        {
				            andFilter.AddChild(new EqFilter{Class="storageLocalDiskUsage",Property="startingBlock",Value=arg.StartingBlock.ToString()});
				        }

				        if (arg.IsBound(GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_STATE))
				        {
				            andFilter.AddChild(new EqFilter{Class="storageLocalDiskUsage",Property="state",Value=arg.State.ToString()});
				        }

				        if (arg.IsBound(GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_VIRTUAL_DRIVE))
				        {
				            andFilter.AddChild(new EqFilter{Class="storageLocalDiskUsage",Property="virtualDrive",Value=arg.VirtualDrive.ToString()});
				        }

					// Extra properties add one equality test per non-empty key, on the property
					// name given by FirstCharLower(key). A null value is sent as an empty string,
					// and keys must be strings or the foreach cast throws.
					if (arg.IsBound(GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_XTRA_PROPERTY))
					{
						foreach (string key in arg.XtraProperty.Keys)
						{
							if (!string.IsNullOrEmpty(key))
							{
								andFilter.AddChild(new EqFilter { Class = "storageLocalDiskUsage", Property = CmdletUtils.FirstCharLower(key), Value = arg.XtraProperty[key] == null ? "" : arg.XtraProperty[key].ToString() });
							}
						}
					}

				    // Escaping the dn and adding a trailing slash means only descendants match.
				    // For example, a dn "d" yields the anchored pattern "^d/", which excludes "d"
				    // itself.
				    if (!string.IsNullOrEmpty(parentDn))
				    {
				          andFilter.AddChild(new WcardFilter{Class="storageLocalDiskUsage",Property="dn",Value="^" + Regex.Escape(parentDn) + "/"});
				    }

								// add operator-filter

				    if (arg.IsBound(GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_FILTER))
				    {
				        // The user's filter text is converted for this class and adjusted by
				        // FixFilter. It is then ANDed with this set's other conditions as one
				        // child.
				        AbstractFilter removeBinaryOpFilter = CmdletUtils.ConvertToAbstractFilter(arg.Filter, "storageLocalDiskUsage");
						  	CmdletUtils.FixFilter(removeBinaryOpFilter, "storageLocalDiskUsage");
				          andFilter.AddChild(removeBinaryOpFilter);
				    }

					// Two or more conditions keep the AND, which passes through
					// HandleFilterMaxComponentLimit with the handle. One condition goes into the
					// OR on its own, and zero conditions add nothing for this set.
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

						// The same collapsing applies to the OR. When no set contributed a
						// condition, cFilter stays null and the request carries no filter.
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

				// Hierarchy comes only from the first argument set, as the text "true" or "false",
				// together with cb.DumpXml.
				GetImcStorageLocalDiskUsageArgs args = cmdletArgs[0] as GetImcStorageLocalDiskUsageArgs;
				ConfigResolveClass cResolveClass = MethodFactory.ConfigResolveClass(hUcs, "storageLocalDiskUsage", cFilter, args.IsBound(GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
				CmdletUtils.HandleConfigResolveClass<StorageLocalDiskUsage>(task, hUcs, cResolveClass, cb);
		}

		/// <summary>
		/// Mandatory and pipeline-bound only in the StorageVirtualDrive set. The default All set
		/// runs without it.
		/// </summary>
		[Parameter(ParameterSetName = GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_SET_STORAGE_VIRTUAL_DRIVE, Mandatory = true, ValueFromPipeline = true)]
		public StorageVirtualDrive StorageVirtualDrive 
		{ 
			get
			{
				return storageVirtualDrive;
			}

			set
			{
				storageVirtualDrive = value;
			}
		}
		
		/// <summary>
		/// Position 1 lets PhysicalDrive be passed without its name, and its length is capped at
		/// 510 characters like the other text filters.
		/// </summary>
		[Parameter(Position = 1)]
		[ValidateLength (0, 510)]
		public string PhysicalDrive 
		{ 
			get
			{
				return physicalDrive;
			}

			set
			{
				physicalDrive = value;
			}
		}
		
		/// <summary>
		/// Limited to 255 characters, half the cap on the other text parameters.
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
		[ValidateLength (0, 510)]
		public string NumberOfBlocks 
		{ 
			get
			{
				return numberOfBlocks;
			}

			set
			{
				numberOfBlocks = value;
			}
		}
		
		[Parameter]
		[ValidateLength (0, 510)]
		public string Span 
		{ 
			get
			{
				return span;
			}

			set
			{
				span = value;
			}
		}
		
		[Parameter]
		[ValidateLength (0, 510)]
		public string StartingBlock 
		{ 
			get
			{
				return startingBlock;
			}

			set
			{
				startingBlock = value;
			}
		}
		
		[Parameter]
		[ValidateLength (0, 510)]
		public string State 
		{ 
			get
			{
				return state;
			}

			set
			{
				state = value;
			}
		}
		
		[Parameter]
		[ValidateLength (0, 510)]
		public string VirtualDrive 
		{ 
			get
			{
				return virtualDrive;
			}

			set
			{
				virtualDrive = value;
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
		/// Copies only the bound parameters and sets their bits. This is how the worker tells an
		/// omitted parameter from one explicitly set to null or empty.
		/// </summary>
		protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
		{
			GetImcStorageLocalDiskUsageArgs args = new GetImcStorageLocalDiskUsageArgs();
			args.ParameterSetName = ParameterSetName;
			if (IsBound("StorageVirtualDrive"))
			{
				args.StorageVirtualDrive = storageVirtualDrive;
				args.BoundParameters |= GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_STORAGE_VIRTUAL_DRIVE;
			}
			if (IsBound("PhysicalDrive"))
			{
				args.PhysicalDrive = physicalDrive;
				args.BoundParameters |= GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_PHYSICAL_DRIVE;
			}
			if (IsBound("Dn"))
			{
				args.Dn = dn;
				args.BoundParameters |= GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_DN;
			}
			if (IsBound("NumberOfBlocks"))
			{
				args.NumberOfBlocks = numberOfBlocks;
				args.BoundParameters |= GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_NUMBER_OF_BLOCKS;
			}
			if (IsBound("Span"))
			{
				args.Span = span;
				args.BoundParameters |= GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_SPAN;
			}
			if (IsBound("StartingBlock"))
			{
				args.StartingBlock = startingBlock;
				args.BoundParameters |= GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_STARTING_BLOCK;
			}
			if (IsBound("State"))
			{
				args.State = state;
				args.BoundParameters |= GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_STATE;
			}
			if (IsBound("VirtualDrive"))
			{
				args.VirtualDrive = virtualDrive;
				args.BoundParameters |= GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_VIRTUAL_DRIVE;
			}
			if (IsBound("Hierarchy"))
			{
				args.Hierarchy = hierarchy;
				args.BoundParameters |= GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_HIERARCHY;
			}
			if (IsBound("Filter"))
			{
				args.Filter = filter;
				args.BoundParameters |= GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_FILTER;
			}
			if (IsBound("XtraProperty"))
			{
				args.XtraProperty = xtraProperty;
				args.BoundParameters |= GetImcStorageLocalDiskUsageArgs.ARGS_PARAM_XTRA_PROPERTY;
			}

			return args;
		}

		/// <summary>
		/// When a StorageVirtualDrive carrying a handle was given, that handle is returned as the
		/// only connection; otherwise null is returned.
		/// </summary>
		protected override ImcHandle[] DeductImcHandle()
		{
			if (storageVirtualDrive != null && storageVirtualDrive.GetHandle() != null)
			{
				return new ImcHandle[] {storageVirtualDrive.GetHandle()};
			}
			return null;
		}

		// The following supports the passively-resolving mechanism
		protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
		{
			// Hands the inherited control block cb to the static worker, which uses it for DumpXml
			// and result handling.
			ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
		}

		/// <summary>
		/// Holds one invocation's values, and BoundParameters marks which of them were given.
		/// </summary>
		protected class GetImcStorageLocalDiskUsageArgs : UcsRCmdletArgs
		{
			/// <summary>
			/// The All name must match DefaultParameterSetName on the Cmdlet attribute, and the
			/// StorageVirtualDrive name must match that property's ParameterSetName.
			/// </summary>
			public const string ARGS_PARAM_SET_ALL = "All";
			public const string ARGS_PARAM_SET_STORAGE_VIRTUAL_DRIVE = "StorageVirtualDrive";

			/// <summary>
			/// Each flag is its own power of two, so bound parameters combine with |= and are
			/// tested one by one. The next free bit for a new parameter is 0x800.
			/// </summary>
			public const ulong ARGS_PARAM_STORAGE_VIRTUAL_DRIVE = 0x1UL;
			public const ulong ARGS_PARAM_PHYSICAL_DRIVE = 0x2UL;
			public const ulong ARGS_PARAM_DN = 0x4UL;
			public const ulong ARGS_PARAM_NUMBER_OF_BLOCKS = 0x8UL;
			public const ulong ARGS_PARAM_SPAN = 0x10UL;
			public const ulong ARGS_PARAM_STARTING_BLOCK = 0x20UL;
			public const ulong ARGS_PARAM_STATE = 0x40UL;
			public const ulong ARGS_PARAM_VIRTUAL_DRIVE = 0x80UL;

			public const ulong ARGS_PARAM_HIERARCHY = 0x100UL;
			public const ulong ARGS_PARAM_FILTER = 0x200UL;
			public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x400UL;

		    public StorageVirtualDrive StorageVirtualDrive { get; set; }

			public string PhysicalDrive { get; set; }

			public string Dn { get; set; }

			public string NumberOfBlocks { get; set; }

			public string Span { get; set; }

			public string StartingBlock { get; set; }

			public string State { get; set; }

			public string VirtualDrive { get; set; }

			public SwitchParameter Hierarchy { get; set; }

			public string Filter { get; set; }

			public Hashtable XtraProperty { get; set; }

		}

	}
}
