/*
 * Implements a PowerShell Get cmdlet that queries storageFlexFlashOperationalProfile managed
 * objects, optionally narrowed by property values, a piped controller, a free-form filter string
 * and extra property pairs. GetCmdletArgs snapshots each invocation's bound parameters into a
 * nested args object, recording which were bound in a bit mask. ProcessUcsRCheck answers
 * CombineArgs, and ProcessUcsRTask takes an array of those args objects and builds one query from
 * them. Each args set becomes an AND of its conditions, the sets are ORed together, and the result
 * goes to one ConfigResolveClass call. The hierarchy flag for that call is read from the first
 * args set only.
 */
using System;
using System.Management.Automation;
using System.Collections;
using System.Text.RegularExpressions;
using System.Xml.Serialization;


namespace Calranex.Imc.Cmdlets
{
		/// <summary>
		/// Two parameter sets: "All" is the default, and "StorageFlexFlashController" makes the
		/// controller mandatory and bindable from the pipeline.
		/// </summary>
		[Cmdlet(VerbsCommon.Get, "ImcStorageFlexFlashOperationalProfile", DefaultParameterSetName = "All")]
	[OutputType(typeof(StorageFlexFlashOperationalProfile))]
	[OutputType(typeof(ManagedObject))]
	public class GetImcStorageFlexFlashOperationalProfile : UcsRConnCmdlet {

		private const string VERB = "Get";
		private const string NOUN = "ImcStorageFlexFlashOperationalProfile";
		
		/// <summary>
		/// The piped controller serves two purposes: its dn scopes the query in ProcessUcsRTask,
		/// and its handle picks the connection in DeductImcHandle.
		/// </summary>
		private StorageFlexFlashController storageFlexFlashController;

		private string adminAction;

		private string controller;

		private string dn;

		private string ioReadErrorThreshold;

		private string ioWriteErrorThreshold;

		private string operatingMode;

		private string raidPrimaryMember;

		private string raidSecondaryRole;

		private string rdErrCountSlot1Threshold;

		private string rdErrCountSlot2Threshold;

		private string virtualDrivesEnabled;

		private string wrErrCountSlot1Threshold;

		private string wrErrCountSlot2Threshold;

		/// <summary>
		/// Only whether this switch was bound reaches the query, through ARGS_PARAM_HIERARCHY, and
		/// only from the first args set.
		/// </summary>
		private SwitchParameter hierarchy;

		private string filter;

		private Hashtable xtraProperty;

		/// <summary>
		/// The answer does not depend on the handle or the args.
		/// </summary>
		protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs,UcsRCmdletArgs cmdletArgs)
		{
			return UcsRTaskType.CombineArgs;
		}

		/// <summary>
		/// Builds a single filter tree from every args set and runs one class query against hUcs.
		/// The tree has the form FilterFilter( OR( AND(conditions of set 1), AND(conditions of set
		/// 2), ... ) ), and single-child levels are collapsed. Results are handed to
		/// HandleConfigResolveClass together with task and cb.
		/// </summary>
		protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb) {
			// Collects one branch per args set, so an object matching any set's conditions is
			// returned.
			OrFilter orFilter = new OrFilter();
			foreach(UcsRCmdletArgs arg in cmdletArgs)
			{
				GetImcStorageFlexFlashOperationalProfileArgs args = arg as GetImcStorageFlexFlashOperationalProfileArgs;
				string storageFlexFlashControllerDn =  null;
				// The controller dn is only read here; the prefix filter built from it is added
				// after the property filters.
				if (args.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_STORAGE_FLEX_FLASH_CONTROLLER))
				{
					storageFlexFlashControllerDn = args.StorageFlexFlashController.Dn;
				}
				// Holds every condition of this one args set; all of them must match together.
				AndFilter andfilter = new AndFilter();

				// Each bound parameter adds an exact-match condition on the property of the same
				// meaning, comparing against the parameter's string form. Unbound parameters are
				// skipped even if their fields hold values.
				if (args.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_ADMIN_ACTION))
				{
					andfilter.AddChild(new EqFilter
					   {
						   Class = "storageFlexFlashOperationalProfile",
						   Property = "adminAction",
						   Value = args.AdminAction.ToString()
					   });
				}
				if (args.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_CONTROLLER))
				{
					andfilter.AddChild(new EqFilter
					   {
						   Class = "storageFlexFlashOperationalProfile",
						   Property = "controller",
						   Value = args.Controller.ToString()
					   });
				}
				if (args.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_DN))
				{
					andfilter.AddChild(new EqFilter
					   {
						   Class = "storageFlexFlashOperationalProfile",
						   Property = "dn",
						   Value = args.Dn.ToString()
					   });
				}
				if (args.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_IO_READ_ERROR_THRESHOLD))
				{
					andfilter.AddChild(new EqFilter
					   {
						   Class = "storageFlexFlashOperationalProfile",
						   Property = "ioReadErrorThreshold",
						   Value = args.IoReadErrorThreshold.ToString()
					   });
				}
				if (args.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_IO_WRITE_ERROR_THRESHOLD))
				{
					andfilter.AddChild(new EqFilter
					   {
						   Class = "storageFlexFlashOperationalProfile",
						   Property = "ioWriteErrorThreshold",
						   Value = args.IoWriteErrorThreshold.ToString()
					   });
				}
				if (args.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_OPERATING_MODE))
				{
					andfilter.AddChild(new EqFilter
					   {
						   Class = "storageFlexFlashOperationalProfile",
						   Property = "operatingMode",
						   Value = args.OperatingMode.ToString()
					   });
				}
				if (args.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_RAID_PRIMARY_MEMBER))
				{
					andfilter.AddChild(new EqFilter
					   {
						   Class = "storageFlexFlashOperationalProfile",
						   Property = "raidPrimaryMember",
						   Value = args.RaidPrimaryMember.ToString()
					   });
				}
				if (args.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_RAID_SECONDARY_ROLE))
				{
					andfilter.AddChild(new EqFilter
					   {
						   Class = "storageFlexFlashOperationalProfile",
						   Property = "raidSecondaryRole",
						   Value = args.RaidSecondaryRole.ToString()
					   });
				}
				if (args.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_RD_ERR_COUNT_SLOT1_THRESHOLD))
				{
					andfilter.AddChild(new EqFilter
					   {
						   Class = "storageFlexFlashOperationalProfile",
						   Property = "rdErrCountSlot1Threshold",
						   Value = args.RdErrCountSlot1Threshold.ToString()
					   });
				}
				if (args.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_RD_ERR_COUNT_SLOT2_THRESHOLD))
				{
					andfilter.AddChild(new EqFilter
					   {
						   Class = "storageFlexFlashOperationalProfile",
						   Property = "rdErrCountSlot2Threshold",
						   Value = args.RdErrCountSlot2Threshold.ToString()
					   });
				}
				if (args.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_VIRTUAL_DRIVES_ENABLED))
				{
					andfilter.AddChild(new EqFilter
					   {
						   Class = "storageFlexFlashOperationalProfile",
						   Property = "virtualDrivesEnabled",
						   Value = args.VirtualDrivesEnabled.ToString()
					   });
				}
				if (args.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_WR_ERR_COUNT_SLOT1_THRESHOLD))
				{
					andfilter.AddChild(new EqFilter
					   {
						   Class = "storageFlexFlashOperationalProfile",
						   Property = "wrErrCountSlot1Threshold",
						   Value = args.WrErrCountSlot1Threshold.ToString()
					   });
				}
				if (args.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_WR_ERR_COUNT_SLOT2_THRESHOLD))
				{
					andfilter.AddChild(new EqFilter
					   {
						   Class = "storageFlexFlashOperationalProfile",
						   Property = "wrErrCountSlot2Threshold",
						   Value = args.WrErrCountSlot2Threshold.ToString()
					   });
				}
				// Each extra key becomes a property name after passing through
				// CmdletUtils.FirstCharLower. A null value is compared as the empty string.
				if (args.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_XTRA_PROPERTY))
				{
					foreach(string key in args.XtraProperty.Keys)
					{
						// Null or empty keys are skipped so that no condition is built without a
						// property name.
						if (string.IsNullOrEmpty(key))
						{
							continue;
						}
						andfilter.AddChild(new EqFilter
						   {
						   Class = "storageFlexFlashOperationalProfile",
						   Property = CmdletUtils.FirstCharLower(key),
						   Value = args.XtraProperty[key]==null ? "" : args.XtraProperty[key].ToString()
						   });
					}
				}
				// Matches objects whose dn starts with the controller dn followed by "/", so only
				// objects beneath the controller match. Regex.Escape keeps regex characters in the
				// dn literal. The trailing "/" keeps dn "...-1" from also matching a sibling
				// "...-10/x".
				if (!String.IsNullOrEmpty(storageFlexFlashControllerDn))
				{
					andfilter.AddChild(new WcardFilter
					   {
						   Class = "storageFlexFlashOperationalProfile",
						   Property = "dn",
						   Value = "^"+Regex.Escape(storageFlexFlashControllerDn)+"/"
					   });
				}
				// The user's filter string is parsed for this class and passed through FixFilter,
				// then ANDed with the other conditions rather than replacing them.
				if (args.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_FILTER))
				{
					AbstractFilter f = CmdletUtils.ConvertToAbstractFilter(args.Filter, "storageFlexFlashOperationalProfile");
					CmdletUtils.FixFilter(f, "storageFlexFlashOperationalProfile");
					andfilter.AddChild(f);
				}
				// With two or more conditions, the AND goes through HandleFilterMaxComponentLimit
				// before joining the OR. With exactly one, that child joins the OR directly
				// without an AND wrapper. With none, this args set adds no branch.
				if (andfilter.GetChildCount() > 1)
				{
					orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andfilter));
				}
				else if (andfilter.GetChildCount() == 1)
				{
					foreach(AbstractFilter child in andfilter.GetChild<AbstractFilter>())
					{
						orFilter.AddChild(child);
					}
				}
			}

			// Stays null when no args set produced a condition, and is then passed as null to
			// ConfigResolveClass.
			FilterFilter filter = null;
			// The same collapse rule as the per-set AND: the OR is wrapped and size-limited only
			// when it has at least two branches.
			if (orFilter.GetChildCount() > 1)
			{
				filter = new FilterFilter();
				filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
			}
			else if (orFilter.GetChildCount() == 1)
			{
				filter = new FilterFilter();
				foreach(AbstractFilter child in orFilter.GetChild<AbstractFilter>())
				{
					filter.AddChild(child);
				}
			}
			// Assumes at least one args set is present; the hierarchy choice comes only from
			// element 0.
			GetImcStorageFlexFlashOperationalProfileArgs cmdLetArgs = cmdletArgs[0] as GetImcStorageFlexFlashOperationalProfileArgs;
			// The hierarchy flag travels as the string "true" or "false", and cb.DumpXml is passed
			// through with the request.
			ConfigResolveClass resp = MethodFactory.ConfigResolveClass(hUcs, "storageFlexFlashOperationalProfile", filter, cmdLetArgs.IsBound(GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
			// The generic argument fixes the result type as StorageFlexFlashOperationalProfile.
			CmdletUtils.HandleConfigResolveClass<StorageFlexFlashOperationalProfile>(task, hUcs, resp, cb);
		}
		/// <summary>
		/// The pattern takes two slash-free segments, and the template places them as $1 and $2.
		/// For example, "1/FlexFlash-0" yields
		/// "sys/rack-unit-1/board/storage-flexflash-FlexFlash-0".
		/// </summary>
		[Parameter(ParameterSetName = "StorageFlexFlashController", Mandatory = true, ValueFromPipeline = true)]
		[MoPatternAttribute("storageFlexFlashController", "([^/]+)/([^/]+)", "sys/rack-unit-$1/board/storage-flexflash-$2")]
		public StorageFlexFlashController StorageFlexFlashController
		{
			get { return storageFlexFlashController; }
			set { storageFlexFlashController = value; }
		}

		/// <summary>
		/// Case-sensitive, so "Clear-Errors" is rejected and only "clear-errors" is accepted.
		/// </summary>
		[Parameter]
		[ValidateSet(
			"clear-errors",IgnoreCase = false)]
		public string AdminAction
		{
			get { return adminAction; }
			set { adminAction = value; }
		}

		/// <summary>
		/// The length range includes 0, so an empty string passes validation and is bound like any
		/// other value.
		/// </summary>
		[Parameter]
		[ValidateLength(0,510)]
		public string Controller
		{
			get { return controller; }
			set { controller = value; }
		}

		[DnAttribute]
		[Parameter]
		[ValidateLength(0,255)]
		public string Dn
		{
			get { return dn; }
			set { dn = value; }
		}

		/// <summary>
		/// Accepts a decimal 0–255 with no leading zeros, or the empty string, since the group may
		/// occur zero times. For example, "0" and "255" pass, while "256" and "007" fail. The other
		/// threshold parameters use the same rule.
		/// </summary>
		[Parameter]
		[ValidatePattern(@"^([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5]){0,1}$")]
		public string IoReadErrorThreshold
		{
			get { return ioReadErrorThreshold; }
			set { ioReadErrorThreshold = value; }
		}

		[Parameter]
		[ValidatePattern(@"^([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5]){0,1}$")]
		public string IoWriteErrorThreshold
		{
			get { return ioWriteErrorThreshold; }
			set { ioWriteErrorThreshold = value; }
		}

		[Parameter]
		[ValidateLength(0,510)]
		public string OperatingMode
		{
			get { return operatingMode; }
			set { operatingMode = value; }
		}

		/// <summary>
		/// Matching is case-sensitive, so "Slot-1" is refused.
		/// </summary>
		[Parameter]
		[ValidateSet(
			"slot-1","slot-2",IgnoreCase = false)]
		public string RaidPrimaryMember
		{
			get { return raidPrimaryMember; }
			set { raidPrimaryMember = value; }
		}

		/// <summary>
		/// Case-sensitive as well; only the two lower-case words pass.
		/// </summary>
		[Parameter]
		[ValidateSet(
			"active","initializing",IgnoreCase = false)]
		public string RaidSecondaryRole
		{
			get { return raidSecondaryRole; }
			set { raidSecondaryRole = value; }
		}

		[Parameter]
		[ValidatePattern(@"^([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5]){0,1}$")]
		public string RdErrCountSlot1Threshold
		{
			get { return rdErrCountSlot1Threshold; }
			set { rdErrCountSlot1Threshold = value; }
		}

		[Parameter]
		[ValidatePattern(@"^([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5]){0,1}$")]
		public string RdErrCountSlot2Threshold
		{
			get { return rdErrCountSlot2Threshold; }
			set { rdErrCountSlot2Threshold = value; }
		}

		/// <summary>
		/// Free text of up to 30 characters, with no fixed value set.
		/// </summary>
		[Parameter]
		[ValidateLength(0,30)]
		public string VirtualDrivesEnabled
		{
			get { return virtualDrivesEnabled; }
			set { virtualDrivesEnabled = value; }
		}

		[Parameter]
		[ValidatePattern(@"^([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5]){0,1}$")]
		public string WrErrCountSlot1Threshold
		{
			get { return wrErrCountSlot1Threshold; }
			set { wrErrCountSlot1Threshold = value; }
		}

		[Parameter]
		[ValidatePattern(@"^([0-9]|[1-9][0-9]|1[0-9][0-9]|2[0-4][0-9]|25[0-5]){0,1}$")]
		public string WrErrCountSlot2Threshold
		{
			get { return wrErrCountSlot2Threshold; }
			set { wrErrCountSlot2Threshold = value; }
		}
		[Parameter]
		public SwitchParameter Hierarchy
		{
			get { return hierarchy; }
			set { hierarchy = value; }
		}
		
		/// <summary>
		/// Parsed by CmdletUtils.ConvertToAbstractFilter in ProcessUcsRTask, so a malformed string
		/// surfaces there rather than at binding time.
		/// </summary>
		[Parameter]
		public string Filter
		{
			get { return filter; }
			set { filter = value; }
		}

		/// <summary>
		/// Keys name extra properties to match; see the key handling in ProcessUcsRTask.
		/// </summary>
		[Parameter]
		public Hashtable XtraProperty
		{
			get { return xtraProperty; }
			set { xtraProperty = value; }
		}
		
		/// <summary>
		/// Copies only parameters that were actually bound and ORs each one's bit into
		/// BoundParameters. ProcessUcsRTask tests those bits, not the values. For example, binding
		/// Dn and Filter gives a mask of 8 | 32768 = 32776. ParameterSetName is copied as well.
		/// </summary>
		protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs) {
			GetImcStorageFlexFlashOperationalProfileArgs args = new GetImcStorageFlexFlashOperationalProfileArgs();
			args.ParameterSetName = this.ParameterSetName;
			if (IsBound("StorageFlexFlashController")) {
				args.StorageFlexFlashController = this.storageFlexFlashController;
				args.BoundParameters |=GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_STORAGE_FLEX_FLASH_CONTROLLER;
			}
			if (IsBound("AdminAction")) {
				args.AdminAction = this.adminAction;
				args.BoundParameters |=GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_ADMIN_ACTION;
			}
			if (IsBound("Controller")) {
				args.Controller = this.controller;
				args.BoundParameters |=GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_CONTROLLER;
			}
			if (IsBound("Dn")) {
				args.Dn = this.dn;
				args.BoundParameters |=GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_DN;
			}
			if (IsBound("IoReadErrorThreshold")) {
				args.IoReadErrorThreshold = this.ioReadErrorThreshold;
				args.BoundParameters |=GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_IO_READ_ERROR_THRESHOLD;
			}
			if (IsBound("IoWriteErrorThreshold")) {
				args.IoWriteErrorThreshold = this.ioWriteErrorThreshold;
				args.BoundParameters |=GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_IO_WRITE_ERROR_THRESHOLD;
			}
			if (IsBound("OperatingMode")) {
				args.OperatingMode = this.operatingMode;
				args.BoundParameters |=GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_OPERATING_MODE;
			}
			if (IsBound("RaidPrimaryMember")) {
				args.RaidPrimaryMember = this.raidPrimaryMember;
				args.BoundParameters |=GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_RAID_PRIMARY_MEMBER;
			}
			if (IsBound("RaidSecondaryRole")) {
				args.RaidSecondaryRole = this.raidSecondaryRole;
				args.BoundParameters |=GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_RAID_SECONDARY_ROLE;
			}
			if (IsBound("RdErrCountSlot1Threshold")) {
				args.RdErrCountSlot1Threshold = this.rdErrCountSlot1Threshold;
				args.BoundParameters |=GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_RD_ERR_COUNT_SLOT1_THRESHOLD;
			}
			if (IsBound("RdErrCountSlot2Threshold")) {
				args.RdErrCountSlot2Threshold = this.rdErrCountSlot2Threshold;
				args.BoundParameters |=GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_RD_ERR_COUNT_SLOT2_THRESHOLD;
			}
			if (IsBound("VirtualDrivesEnabled")) {
				args.VirtualDrivesEnabled = this.virtualDrivesEnabled;
				args.BoundParameters |=GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_VIRTUAL_DRIVES_ENABLED;
			}
			if (IsBound("WrErrCountSlot1Threshold")) {
				args.WrErrCountSlot1Threshold = this.wrErrCountSlot1Threshold;
				args.BoundParameters |=GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_WR_ERR_COUNT_SLOT1_THRESHOLD;
			}
			if (IsBound("WrErrCountSlot2Threshold")) {
				args.WrErrCountSlot2Threshold = this.wrErrCountSlot2Threshold;
				args.BoundParameters |=GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_WR_ERR_COUNT_SLOT2_THRESHOLD;
			}

			if (IsBound("Hierarchy")) {
				args.Hierarchy = this.hierarchy;
				args.BoundParameters |= GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_HIERARCHY;
			}

			if (IsBound("Filter")) {
				args.Filter = this.filter;
				args.BoundParameters |= GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_FILTER;
			}

			if (IsBound("XtraProperty")) {
				args.XtraProperty = this.xtraProperty;
				args.BoundParameters |= GetImcStorageFlexFlashOperationalProfileArgs.ARGS_PARAM_XTRA_PROPERTY;
			}
			return args;
		}
		
		/// <summary>
		/// Takes the handle from the piped controller when it has one; otherwise it returns null
		/// and names no handle.
		/// </summary>
		protected override ImcHandle[] DeductImcHandle() {
			if (storageFlexFlashController != null && storageFlexFlashController.GetHandle() != null) {
				return new ImcHandle[]{ storageFlexFlashController.GetHandle() };
			}
			return null;
		}
		/// <summary>
		/// Forwards to the static worker, adding the cb control block held by the base class.
		/// </summary>
		protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs) {
			ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
		}


		
		/// <summary>
		/// Snapshot of one invocation's parameters. Each ARGS_PARAM_ bit constant is a distinct
		/// power of two, from 1 up to 65536 (2^16), so the bits can be ORed into BoundParameters
		/// without overlap. The two ARGS_PARAM_SET strings equal the parameter set names declared
		/// on the cmdlet.
		/// </summary>
		protected class GetImcStorageFlexFlashOperationalProfileArgs : UcsRCmdletArgs {
			public const string ARGS_PARAM_SET_ALL = "All";
			public const string ARGS_PARAM_SET_STORAGE_FLEX_FLASH_CONTROLLER = "StorageFlexFlashController";
			public const UInt64 ARGS_PARAM_STORAGE_FLEX_FLASH_CONTROLLER = 1;
			public const UInt64 ARGS_PARAM_ADMIN_ACTION = 2;
			public const UInt64 ARGS_PARAM_CONTROLLER = 4;
			public const UInt64 ARGS_PARAM_DN = 8;
			public const UInt64 ARGS_PARAM_IO_READ_ERROR_THRESHOLD = 16;
			public const UInt64 ARGS_PARAM_IO_WRITE_ERROR_THRESHOLD = 32;
			public const UInt64 ARGS_PARAM_OPERATING_MODE = 64;
			public const UInt64 ARGS_PARAM_RAID_PRIMARY_MEMBER = 128;
			public const UInt64 ARGS_PARAM_RAID_SECONDARY_ROLE = 256;
			public const UInt64 ARGS_PARAM_RD_ERR_COUNT_SLOT1_THRESHOLD = 512;
			public const UInt64 ARGS_PARAM_RD_ERR_COUNT_SLOT2_THRESHOLD = 1024;
			public const UInt64 ARGS_PARAM_VIRTUAL_DRIVES_ENABLED = 2048;
			public const UInt64 ARGS_PARAM_WR_ERR_COUNT_SLOT1_THRESHOLD = 4096;
			public const UInt64 ARGS_PARAM_WR_ERR_COUNT_SLOT2_THRESHOLD = 8192;
			public const UInt64 ARGS_PARAM_HIERARCHY = 16384;
			public const UInt64 ARGS_PARAM_FILTER = 32768;
			public const UInt64 ARGS_PARAM_XTRA_PROPERTY = 65536;
			public StorageFlexFlashController StorageFlexFlashController { get; set; }
			public string AdminAction { get; set; }
			public string Controller { get; set; }
			public string Dn { get; set; }
			public string IoReadErrorThreshold { get; set; }
			public string IoWriteErrorThreshold { get; set; }
			public string OperatingMode { get; set; }
			public string RaidPrimaryMember { get; set; }
			public string RaidSecondaryRole { get; set; }
			public string RdErrCountSlot1Threshold { get; set; }
			public string RdErrCountSlot2Threshold { get; set; }
			public string VirtualDrivesEnabled { get; set; }
			public string WrErrCountSlot1Threshold { get; set; }
			public string WrErrCountSlot2Threshold { get; set; }
			public SwitchParameter Hierarchy { get; set; }
			public string Filter { get; set; }
			public Hashtable XtraProperty { get; set; }
		}
	}
}
