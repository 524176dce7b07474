/*
 * Queries the server for commSnmp objects and narrows the result by whichever parameters the
 * caller bound. GetCmdletArgs copies each bound parameter into a GetImcSnmpArgs object and sets
 * that parameter's bit in BoundParameters. ProcessUcsRTask reads those bits to build one AND
 * filter per args object, ORs the branches together, and wraps the result in a FilterFilter. That
 * filter and a hierarchy flag go to ConfigResolveClass, and the resulting task is handed to
 * HandleConfigResolveClass typed as CommSnmp.
 */
#pragma warning disable 1591

namespace Calranex.Imc.Cmdlets
{
	using System;
	using System.Collections;
	using System.Management.Automation;

	/// <summary>
	///		<para>
	///			<markup>
	///				<para>Get SNMP details configured on the server.</para>
	/// <para>Calranex C-series Rack Servers.</para>
	///			</markup>
	///		</para>
	/// </summary>
	///	<example>
	///		<code>PS C:\> Get-ImcSnmp</code>
	///		<para>Gets the SNMP information configured on the server.</para>
	///	</example>
	[System.Management.Automation.CmdletAttribute(VERB, NOUN, DefaultParameterSetName = "All")]
	[System.Management.Automation.OutputType(typeof(CommSnmp))]
	[System.Management.Automation.OutputType(typeof(ManagedObject))]
	public class GetImcSnmp : UcsRConnCmdlet
	{
		/// <summary>
		/// Holds one invocation's parameter values, with a bitmask recording which ones the caller
		/// actually supplied, so that ProcessUcsRTask can work on them apart from the cmdlet
		/// instance.
		/// </summary>
		protected class GetImcSnmpArgs : Calranex.Imc.Cmdlets.UcsRConnCmdlet.UcsRCmdletArgs
		{
			public const string ARGS_PARAM_SET_ALL = "All";

			/// <summary>
			/// Each constant is a distinct power of two, so bound parameters can be OR-ed into one
			/// mask without overlap; for example, AdminState and Port together give 1 | 64 = 65.
			/// </summary>
			public const ulong ARGS_PARAM_ADMIN_STATE = (ulong)1;

			public const ulong ARGS_PARAM_COM2_SEC = (ulong)2;

			public const ulong ARGS_PARAM_COMMUNITY = (ulong)4;

			public const ulong ARGS_PARAM_DESCR = (ulong)8;

			public const ulong ARGS_PARAM_DN = (ulong)16;

			public const ulong ARGS_PARAM_NAME = (ulong)32;

			public const ulong ARGS_PARAM_PORT = (ulong)64;

			public const ulong ARGS_PARAM_PROTO = (ulong)128;

			public const ulong ARGS_PARAM_SYS_CONTACT = (ulong)256;

			public const ulong ARGS_PARAM_SYS_LOCATION = (ulong)512;

			public const ulong ARGS_PARAM_TRAP_COMMUNITY = (ulong)1024;

			/// <summary>
			/// The Hierarchy bit never becomes a filter term; it is read only from the first args
			/// object to pick "true" or "false" for the query.
			/// </summary>
			public const ulong ARGS_PARAM_HIERARCHY = (ulong)2048;

			public const ulong ARGS_PARAM_FILTER = (ulong)4096;

			public const ulong ARGS_PARAM_XTRA_PROPERTY = (ulong)8192;

			public System.String AdminState { get; set; }

			public System.String Com2Sec { get; set; }

			public System.String Community { get; set; }

			public System.String Descr { get; set; }

			public System.String Dn { get; set; }

			public System.String Name { get; set; }

			/// <summary>
			/// A uint here defaults to 0 when unbound, but that value is never used because the
			/// Port filter is added only when its bit is set.
			/// </summary>
			public uint Port { get; set; }

			public System.String Proto { get; set; }

			public System.String SysContact { get; set; }

			public System.String SysLocation { get; set; }

			public System.String TrapCommunity { get; set; }

			public SwitchParameter Hierarchy { get; set; }

			public System.String Filter { get; set; }

			public System.Collections.Hashtable XtraProperty { get; set; }
		}

		/// <summary>
		/// VERB and NOUN feed CmdletAttribute, giving the command name Get-ImcSnmp.
		/// </summary>
		private const string VERB = "Get";

		private const string NOUN = "ImcSnmp";

		/// <summary>
		/// Backing fields for the cmdlet parameters; GetCmdletArgs copies them into the args object
		/// only when the matching parameter was bound.
		/// </summary>
		private System.String adminState;

		private System.String com2Sec;

		private System.String community;

		private System.String descr;

		private System.String dn;

		private System.String name;

		private uint port;

		private System.String proto;

		private System.String sysContact;

		private System.String sysLocation;

		private System.String trapCommunity;

		private SwitchParameter hierarchy;

		private System.String filter;

		private System.Collections.Hashtable xtraProperty;

		protected override UcsRConnCmdlet.UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRConnCmdlet.UcsRCmdletArgs cmdletArgs)
		{
			// Returns CombineArgs whatever the handle or args contain.
			return UcsRConnCmdlet.UcsRTaskType.CombineArgs;
		}

		/// <summary>
		/// Every element of cmdletArgs must be a GetImcSnmpArgs, because the as cast gives null
		/// otherwise and the first IsBound call on it would throw; the array must also be
		/// non-empty, since the hierarchy flag is read from element 0.
		/// </summary>
		protected static void ProcessUcsRTask(
				UcsRTask task,
				ImcHandle hUcs,
				Calranex.Imc.Cmdlets.UcsRConnCmdlet.UcsRCmdletArgs[] cmdletArgs,
				UcsRControlBlock cb)
		{
			// Gathers one branch per args object, so an object matches if it satisfies any one
			// invocation's criteria.
			OrFilter orFltr = new OrFilter();
			GetImcSnmpArgs myCmdletArgs;

			foreach (Calranex.Imc.Cmdlets.UcsRConnCmdlet.UcsRCmdletArgs myCmdletArg in cmdletArgs)
			{
				myCmdletArgs = myCmdletArg as GetImcSnmpArgs;
				
				// Within one args object all bound criteria must hold together.
				AndFilter andFltr = new AndFilter();
				// Each bound parameter adds an exact-equality test on the commSnmp property of the
				// same name, with the value sent as a string.
				if (myCmdletArgs.IsBound(GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_ADMIN_STATE))
				{
					andFltr.AddChild(new EqFilter
					{
						Class = "commSnmp",
						Property = "adminState",
						Value = myCmdletArgs.AdminState.ToString(),
					});
				}

				if (myCmdletArgs.IsBound(GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_COM2_SEC))
				{
					andFltr.AddChild(new EqFilter
					{
						Class = "commSnmp",
						Property = "com2Sec",
						Value = myCmdletArgs.Com2Sec.ToString(),
					});
				}

				if (myCmdletArgs.IsBound(GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_COMMUNITY))
				{
					andFltr.AddChild(new EqFilter
					{
						Class = "commSnmp",
						Property = "community",
						Value = myCmdletArgs.Community.ToString(),
					});
				}

				if (myCmdletArgs.IsBound(GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_DESCR))
				{
					andFltr.AddChild(new EqFilter
					{
						Class = "commSnmp",
						Property = "descr",
						Value = myCmdletArgs.Descr.ToString(),
					});
				}

				if (myCmdletArgs.IsBound(GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_DN))
				{
					andFltr.AddChild(new EqFilter
					{
						Class = "commSnmp",
						Property = "dn",
						Value = myCmdletArgs.Dn.ToString(),
					});
				}

				if (myCmdletArgs.IsBound(GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_NAME))
				{
					andFltr.AddChild(new EqFilter
					{
						Class = "commSnmp",
						Property = "name",
						Value = myCmdletArgs.Name.ToString(),
					});
				}

				if (myCmdletArgs.IsBound(GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_PORT))
				{
					// A uint turns into its decimal text, so a Port of 161 is compared as "161".
					andFltr.AddChild(new EqFilter
					{
						Class = "commSnmp",
						Property = "port",
						Value = myCmdletArgs.Port.ToString(),
					});
				}

				if (myCmdletArgs.IsBound(GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_PROTO))
				{
					andFltr.AddChild(new EqFilter
					{
						Class = "commSnmp",
						Property = "proto",
						Value = myCmdletArgs.Proto.ToString(),
					});
				}

				if (myCmdletArgs.IsBound(GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_SYS_CONTACT))
				{
					andFltr.AddChild(new EqFilter
					{
						Class = "commSnmp",
						Property = "sysContact",
						Value = myCmdletArgs.SysContact.ToString(),
					});
				}

				if (myCmdletArgs.IsBound(GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_SYS_LOCATION))
				{
					andFltr.AddChild(new EqFilter
					{
						Class = "commSnmp",
						Property = "sysLocation",
						Value = myCmdletArgs.SysLocation.ToString(),
					});
				}

				if (myCmdletArgs.IsBound(GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_TRAP_COMMUNITY))
				{
					andFltr.AddChild(new EqFilter
					{
						Class = "commSnmp",
						Property = "trapCommunity",
						Value = myCmdletArgs.TrapCommunity.ToString(),
					});
				}

				// Each non-empty key is passed through FirstCharLower to form the property name; a
				// null value is compared as the empty string. A key that is not a string makes the
				// foreach cast throw InvalidCastException.
				if (myCmdletArgs.IsBound(GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_XTRA_PROPERTY))
				{
					foreach (string key in myCmdletArgs.XtraProperty.Keys)
					{
						if (!string.IsNullOrEmpty(key))
						{
							andFltr.AddChild(new EqFilter{
								Class = "commSnmp",
								Property = CmdletUtils.FirstCharLower(key),
								Value = myCmdletArgs.XtraProperty[key] == null ? "" : myCmdletArgs.XtraProperty[key].ToString()
							});
						}
					}
				}

				// The free-form Filter text is parsed and adjusted for the commSnmp class, then
				// added as one more AND term next to the per-parameter tests.
				if (myCmdletArgs.IsBound(GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_FILTER))
				{
					AbstractFilter myFilter = CmdletUtils.ConvertToAbstractFilter(myCmdletArgs.Filter, "commSnmp");
					CmdletUtils.FixFilter(myFilter, "commSnmp");
					andFltr.AddChild(myFilter);
				}
				
				// More than one term goes through HandleFilterMaxComponentLimit as an AND. A
				// single term is added to the OR bare, with no wrapper; for example, binding only
				// Name adds just that EqFilter. With no terms this args object contributes
				// nothing.
				if (andFltr.GetChildCount() > 1)
				{
					orFltr.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFltr));
				}
				else if (andFltr.GetChildCount() == 1)
				{
					foreach (var childAndFltr in andFltr.GetChild<AbstractFilter>())
					{
						orFltr.AddChild(childAndFltr);
					}
				}
			}

			// The same collapse happens at the OR level. If no args object contributed a term,
			// filterFilter stays null and is passed to ConfigResolveClass as null.
			FilterFilter filterFilter = null;
			if (orFltr.GetChildCount() > 1)
			{
				filterFilter = new FilterFilter();
				filterFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFltr));
			}
			else if (orFltr.GetChildCount() == 1)
			{
				filterFilter = new FilterFilter();
				foreach (var childAndFltr in orFltr.GetChild<AbstractFilter>())
				{
					filterFilter.AddChild(childAndFltr);
				}
			}

			// The hierarchy choice comes from the first args object only; Hierarchy bits on later
			// elements are ignored.
			GetImcSnmpArgs myArgs = cmdletArgs[0] as GetImcSnmpArgs;
			// Passes the class name, the combined filter, the hierarchy flag as the text "true" or
			// "false", and the control block's DumpXml setting; the task it returns is then
			// handled together with the outer task and cb.
			var task1 = MethodFactory.ConfigResolveClass(hUcs, "commSnmp", filterFilter, myArgs.IsBound(GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
			CmdletUtils.HandleConfigResolveClass<CommSnmp>(task, hUcs, task1, cb);
		}

		#region Cmdlet Parameters

		/// <summary>
		/// The comparison is case-sensitive, so "Enabled" fails validation and only "disabled" or
		/// "enabled" are accepted.
		/// </summary>
		[ValidateSet(
			"disabled",
			"enabled",
			IgnoreCase = false)]
		[BooleanAttribute(false, false, false, true)]
		[Parameter(
			ValueFromPipeline = false,
			ValueFromPipelineByPropertyName = false,
			Mandatory = false
		)]
		public string AdminState
		{
			get
			{
				return adminState;
			}

			set
			{
				adminState = value;
			}
		}

		/// <summary>
		/// The allowed values are matched exactly as written, including the capital in "None".
		/// </summary>
		[ValidateSet(
			"None",
			"disabled",
			"full",
			"limited",
			IgnoreCase = false)]
		[Parameter(
			ValueFromPipeline = false,
			ValueFromPipelineByPropertyName = false,
			Mandatory = false
		)]
		public string Com2Sec
		{
			get
			{
				return com2Sec;
			}

			set
			{
				com2Sec = value;
			}
		}

		/// <summary>
		/// Allows zero to 18 characters from the listed set, so an empty string passes validation
		/// and becomes an equality test against "".
		/// </summary>
		[ValidatePattern("^[!#$%\\(\\)\\*\\+,\\-\\./:<=\\[\\]\\^_\\{\\}~a-zA-Z0-9]{0,18}$")]
		[Parameter(
			ValueFromPipeline = false,
			ValueFromPipelineByPropertyName = false,
			Mandatory = false
		)]
		public string Community
		{
			get
			{
				return community;
			}

			set
			{
				community = value;
			}
		}

		/// <summary>
		/// Up to 256 characters, and unlike Community the set includes a space.
		/// </summary>
		[ValidatePattern("^[ !#$%&\\(\\)\\*\\+,\\-\\./:;\\?@\\[\\]_\\{\\|\\}~a-zA-Z0-9]{0,256}$")]
		[Parameter(
			ValueFromPipeline = false,
			ValueFromPipelineByPropertyName = false,
			Mandatory = false
		)]
		public string Descr
		{
			get
			{
				return descr;
			}

			set
			{
				descr = value;
			}
		}

		/// <summary>
		/// Length is checked only within 0 to 255 here; the value is used as an exact match on the
		/// dn property.
		/// </summary>
		[ValidateLength(
			0,
			255)]
		[DnAttribute()]
		[Parameter(
			ValueFromPipeline = false,
			ValueFromPipelineByPropertyName = false,
			Mandatory = false
		)]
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

		/// <summary>
		/// Zero to 16 characters made of letters, digits, hyphen, period, colon or underscore.
		/// </summary>
		[ValidatePattern("^[\\-\\.:_a-zA-Z0-9]{0,16}$")]
		[Parameter(
			ValueFromPipeline = false,
			ValueFromPipelineByPropertyName = false,
			Mandatory = false
		)]
		public string Name
		{
			get
			{
				return name;
			}

			set
			{
				name = value;
			}
		}

		/// <summary>
		/// 0 cannot be passed explicitly because the range starts at 1.
		/// </summary>
		[ValidateRange(
			1,
			65535)]
		[Parameter(
			ValueFromPipeline = false,
			ValueFromPipelineByPropertyName = false,
			Mandatory = false
		)]
		public uint Port
		{
			get
			{
				return port;
			}

			set
			{
				port = value;
			}
		}

		[ValidateSet(
			"all",
			"none",
			"tcp",
			"udp",
			IgnoreCase = false)]
		[Parameter(
			ValueFromPipeline = false,
			ValueFromPipelineByPropertyName = false,
			Mandatory = false
		)]
		public string Proto
		{
			get
			{
				return proto;
			}

			set
			{
				proto = value;
			}
		}

		/// <summary>
		/// SysContact and SysLocation each accept 0 to 64 characters of any kind.
		/// </summary>
		[ValidateLength(
			0,
			64)]
		[Parameter(
			ValueFromPipeline = false,
			ValueFromPipelineByPropertyName = false,
			Mandatory = false
		)]
		public string SysContact
		{
			get
			{
				return sysContact;
			}

			set
			{
				sysContact = value;
			}
		}

		[ValidateLength(
			0,
			64)]
		[Parameter(
			ValueFromPipeline = false,
			ValueFromPipelineByPropertyName = false,
			Mandatory = false
		)]
		public string SysLocation
		{
			get
			{
				return sysLocation;
			}

			set
			{
				sysLocation = value;
			}
		}

		[ValidatePattern("^[!#$%\\(\\)\\*\\+,\\-\\./:<=\\[\\]\\^_\\{\\}~a-zA-Z0-9]{0,18}$")]
		[Parameter(
			ValueFromPipeline = false,
			ValueFromPipelineByPropertyName = false,
			Mandatory = false
		)]
		public string TrapCommunity
		{
			get
			{
				return trapCommunity;
			}

			set
			{
				trapCommunity = value;
			}
		}

		/// <summary>
		/// Only whether the parameter was bound matters: GetCmdletArgs sets the bit on binding, and
		/// ProcessUcsRTask tests the bit rather than the switch value, so -Hierarchy:$false still
		/// sends "true".
		/// </summary>
		[Parameter(
			ValueFromPipeline = false,
			ValueFromPipelineByPropertyName = false,
			Mandatory = false
		)]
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

		/// <summary>
		/// Free-form filter text that CmdletUtils.ConvertToAbstractFilter parses against the
		/// commSnmp class.
		/// </summary>
		[Parameter(
			ValueFromPipeline = false,
			ValueFromPipelineByPropertyName = false,
			Mandatory = false
		)]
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

		/// <summary>
		/// Extra property name/value pairs that become more equality tests, for properties with no
		/// parameter of their own.
		/// </summary>
		[Parameter(
			ValueFromPipeline = false,
			ValueFromPipelineByPropertyName = false,
			Mandatory = false
		)]
		public System.Collections.Hashtable XtraProperty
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

		#endregion

		/// <summary>
		/// Builds a fresh args object per call. For each bound parameter it copies the field and
		/// ORs in its bit; for example, -Name and -Port add 32 and 64 to BoundParameters. Unbound
		/// parameters keep their defaults and carry no bit, so ProcessUcsRTask ignores them.
		/// </summary>
		protected override UcsRConnCmdlet.UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
		{
			GetImcSnmpArgs myCmdletArgs = new GetImcSnmpArgs();

			myCmdletArgs.ParameterSetName = this.ParameterSetName;

			if (IsBound("AdminState"))
			{
				myCmdletArgs.AdminState = adminState;
				myCmdletArgs.BoundParameters |= GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_ADMIN_STATE;
			}

			

			if (IsBound("Com2Sec"))
			{
				myCmdletArgs.Com2Sec = com2Sec;
				myCmdletArgs.BoundParameters |= GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_COM2_SEC;
			}

			

			if (IsBound("Community"))
			{
				myCmdletArgs.Community = community;
				myCmdletArgs.BoundParameters |= GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_COMMUNITY;
			}

			

			if (IsBound("Descr"))
			{
				myCmdletArgs.Descr = descr;
				myCmdletArgs.BoundParameters |= GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_DESCR;
			}

			

			if (IsBound("Dn"))
			{
				myCmdletArgs.Dn = dn;
				myCmdletArgs.BoundParameters |= GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_DN;
			}

			

			if (IsBound("Name"))
			{
				myCmdletArgs.Name = name;
				myCmdletArgs.BoundParameters |= GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_NAME;
			}

			

			if (IsBound("Port"))
			{
				myCmdletArgs.Port = port;
				myCmdletArgs.BoundParameters |= GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_PORT;
			}

			

			if (IsBound("Proto"))
			{
				myCmdletArgs.Proto = proto;
				myCmdletArgs.BoundParameters |= GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_PROTO;
			}

			

			if (IsBound("SysContact"))
			{
				myCmdletArgs.SysContact = sysContact;
				myCmdletArgs.BoundParameters |= GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_SYS_CONTACT;
			}

			

			if (IsBound("SysLocation"))
			{
				myCmdletArgs.SysLocation = sysLocation;
				myCmdletArgs.BoundParameters |= GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_SYS_LOCATION;
			}

			

			if (IsBound("TrapCommunity"))
			{
				myCmdletArgs.TrapCommunity = trapCommunity;
				myCmdletArgs.BoundParameters |= GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_TRAP_COMMUNITY;
			}

			

			if (IsBound("Hierarchy"))
			{
				myCmdletArgs.Hierarchy = hierarchy;
				myCmdletArgs.BoundParameters |= GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_HIERARCHY;
			}

			

			if (IsBound("Filter"))
			{
				myCmdletArgs.Filter = filter;
				myCmdletArgs.BoundParameters |= GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_FILTER;
			}

			if (IsBound("XtraProperty"))
			{
				myCmdletArgs.XtraProperty = xtraProperty;
				myCmdletArgs.BoundParameters |= GetImcSnmp.GetImcSnmpArgs.ARGS_PARAM_XTRA_PROPERTY;
			}

			return myCmdletArgs;
		}

		/// <summary>
		/// Returns null in every case; this cmdlet derives no handle list of its own.
		/// </summary>
		protected override ImcHandle[] DeductImcHandle()
		{
			return null;
		}

		/// <summary>
		/// Forwards to the static ProcessUcsRTask and supplies the inherited control block cb,
		/// whose DumpXml setting reaches the query.
		/// </summary>
		protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRConnCmdlet.UcsRCmdletArgs[] cmdletArgs)
		{
			ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
		}
	}
}
