/*
 * Retrieves SNMP user configuration objects of class commSnmpUser through an ImcHandle and writes
 * them to the PowerShell pipeline. GetCmdletArgs copies each bound parameter into a
 * GetImcSnmpUserArgs object and records it in a bitmask. ProcessUcsRTask takes an array of these
 * objects and builds one equality condition per bound parameter. It ANDs the conditions within
 * each object, ORs them across objects, and wraps the result in a FilterFilter. A
 * ConfigResolveClass request then carries that filter, and CmdletUtils.HandleConfigResolveClass
 * handles the response.
 */
using System.Collections;
using System.Management.Automation;
namespace Calranex.Imc.Cmdlets
{
	#region Get-ImcSnmpUser

	///<summary>
	///Get Configuration about a set of SNMP users.
	///</summary>
	///<remarks>
	///Get Configuration about a set of SNMP users.
	///</remarks>
	[Cmdlet(VerbsCommon.Get, "ImcSnmpUser", DefaultParameterSetName="All")]
	[OutputType(typeof(CommSnmpUser), typeof(ManagedObject))]
	public class GetImcSnmpUser: UcsRConnCmdlet
	{
		private const string VERB = "Get";
		private const string NOUN = "ImcSnmpUser";
		
		#region get cmdlet attributes
		
		/// <summary>
		/// PowerShell rejects values outside 1 to 15 before binding. An unbound Id leaves the field
		/// at 0, so later code tests IsBound instead of the value.
		/// </summary>
		[Parameter(Position = 1)]
		[ValidateRange(1, 15)]
		public uint Id
		{
			get { return id; }
			set { id = value; }
		}
		
		private uint id;
		
			
		/// <summary>
		/// IgnoreCase = false means only the exact lowercase "clear" is accepted; "Clear" fails
		/// validation.
		/// </summary>
		[ValidateSet( new string[] {"clear",  }, IgnoreCase = false)]
		[Parameter]
		public string AdminAction
		{
			get { return adminAction; }
			set { adminAction = value; }
		}
		
		private string adminAction;
		
			
		/// <summary>
		/// The empty string is an allowed value. Because only IsBound is checked later, passing ""
		/// still adds a condition that auth equals "".
		/// </summary>
		[ValidateSet( new string[] {"",  "MD5",  "SHA",  }, IgnoreCase = false)]
		[Parameter]
		public string Auth
		{
			get { return auth; }
			set { auth = value; }
		}
		
		private string auth;
		
			
		/// <summary>
		/// The pattern accepts either an empty string or 8 to 64 characters. For example, a
		/// 7-character value fails, and so does a 65-character value.
		/// </summary>
		[ValidatePattern(@"^(.{8,64})?$")]
		[Parameter]
		public string AuthPwd
		{
			get { return authPwd; }
			set { authPwd = value; }
		}
		
		private string authPwd;
		
			
		[Dn]
		[ValidateLength(0, 255)]
		[Parameter]
		public string Dn
		{
			get { return dn; }
			set { dn = value; }
		}
		
		private string dn;
		
			
		/// <summary>
		/// Values longer than 31 characters are rejected at binding.
		/// </summary>
		[ValidateLength(0, 31)]
		[Parameter]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		
		private string name;
		
			
		[ValidateSet( new string[] {"",  "AES",  "DES",  }, IgnoreCase = false)]
		[Parameter]
		public string Privacy
		{
			get { return privacy; }
			set { privacy = value; }
		}
		
		private string privacy;
		
			
		[ValidatePattern(@"^(.{8,64})?$")]
		[Parameter]
		public string PrivacyPwd
		{
			get { return privacyPwd; }
			set { privacyPwd = value; }
		}
		
		private string privacyPwd;
		
			
		[ValidateSet( new string[] {"",  "authnopriv",  "authpriv",  "noauthnopriv",  }, IgnoreCase = false)]
		[Parameter]
		public string SecurityLevel
		{
			get { return securityLevel; }
			set { securityLevel = value; }
		}
		
		private string securityLevel;
		
		
		/// <summary>
		/// Only whether this switch is bound on the first args object decides the hierarchy flag
		/// sent with the query.
		/// </summary>
		[Parameter]
		public SwitchParameter Hierarchy
		{
			get { return hierarchy; }
			set { hierarchy = value; }
		}
		
		private SwitchParameter hierarchy;
		
					
		
		/// <summary>
		/// The text is converted into a filter for class commSnmpUser and ANDed with the other
		/// conditions from the same invocation.
		/// </summary>
		[Parameter]
		public string Filter
		{
			get { return filter; }
			set { filter = value; }
		}
		
		private string filter;
		
		/// <summary>
		/// Each non-empty key becomes a property name with its first character lowercased. Each
		/// value is compared for equality, and a null value is sent as "".
		/// </summary>
		[Parameter]
		public Hashtable XtraProperty
		{
			get { return xtraProperty; }
			set { xtraProperty = value; }			
		}
		
		private Hashtable xtraProperty;
		#endregion
		
		#region Ucsr specific
		
		/// <summary>
		/// Holds one invocation's parameter values; the BoundParameters bitmask records which of
		/// them were actually supplied.
		/// </summary>
		protected class GetImcSnmpUserArgs : UcsRConnCmdlet.UcsRCmdletArgs 
		{			
			public const string ARGS_PARAM_SET_ALL = "All";
			
			/// <summary>
			/// Each flag is a separate bit, 0 through 11, so they combine with OR. For example,
			/// binding Id and Name gives 0x1 | 0x20 = 0x21.
			/// </summary>
			public const ulong ARGS_PARAM_ID = 0x1UL<<0;
			public const ulong ARGS_PARAM_ADMIN_ACTION = 0x1UL<<1;
			public const ulong ARGS_PARAM_AUTH = 0x1UL<<2;
			public const ulong ARGS_PARAM_AUTH_PWD = 0x1UL<<3;
			public const ulong ARGS_PARAM_DN = 0x1UL<<4;
			public const ulong ARGS_PARAM_NAME = 0x1UL<<5;
			public const ulong ARGS_PARAM_PRIVACY = 0x1UL<<6;
			public const ulong ARGS_PARAM_PRIVACY_PWD = 0x1UL<<7;
			public const ulong ARGS_PARAM_SECURITY_LEVEL = 0x1UL<<8;
			public const ulong ARGS_PARAM_HIERARCHY = 0x1UL<<9;
			public const ulong ARGS_PARAM_FILTER = 0x1UL<<10;
			public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x1UL<<11;
						
			public uint Id 
			{
				set; get;
			}
			
			public string AdminAction 
			{
				set; get;
			}
			
			public string Auth 
			{
				set; get;
			}
			
			public string AuthPwd 
			{
				set; get;
			}
			
			public string Dn 
			{
				set; get;
			}
			
			public string Name 
			{
				set; get;
			}
			
			public string Privacy 
			{
				set; get;
			}
			
			public string PrivacyPwd 
			{
				set; get;
			}
			
			public string SecurityLevel 
			{
				set; get;
			}
			
			public SwitchParameter Hierarchy 
			{
				set; get;
			}
			
			public string Filter 
			{
				set; get;
			}
			
			public Hashtable XtraProperty 
			{
				set; get;
			}
			
		}
		
		/// <summary>
		/// Returns CombineArgs whatever the handle or arguments are.
		/// </summary>
		protected override UcsRTaskType ProcessUcsRCheck (ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
		{		
			return UcsRTaskType.CombineArgs; 
		}
		
		/// <summary>
		/// Builds one query from all the args objects, sends it, and passes the result to the
		/// shared handler.
		/// </summary>
		protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
			// Collects the per-invocation condition groups, so an object matches if it satisfies
			// any one of them.
			OrFilter oFilter = new OrFilter();

			foreach (UcsRCmdletArgs arg in cmdletArgs)
			{
				// Each element of cmdletArgs is expected to be a GetImcSnmpUserArgs built by
				// GetCmdletArgs.
				GetImcSnmpUserArgs targs = arg as GetImcSnmpUserArgs;
				// Groups every condition from this one args object, so all of them must match
				// together.
				AndFilter andFilter = new AndFilter();

				if (targs.IsBound(GetImcSnmpUserArgs.ARGS_PARAM_ADMIN_ACTION))
				{
					andFilter.AddChild(new EqFilter()
					{
						Class = "commSnmpUser",
						Property = "adminAction",
						Value = targs.AdminAction.ToString()
					});
				}
				if (targs.IsBound(GetImcSnmpUserArgs.ARGS_PARAM_AUTH))
				{
					andFilter.AddChild(new EqFilter()
					{
						Class = "commSnmpUser",
						Property = "auth",
						Value = targs.Auth.ToString()
					});
				}
				if (targs.IsBound(GetImcSnmpUserArgs.ARGS_PARAM_AUTH_PWD))
				{
					andFilter.AddChild(new EqFilter()
					{
						Class = "commSnmpUser",
						Property = "authPwd",
						Value = targs.AuthPwd.ToString()
					});
				}
				if (targs.IsBound(GetImcSnmpUserArgs.ARGS_PARAM_DN))
				{
					andFilter.AddChild(new EqFilter()
					{
						Class = "commSnmpUser",
						Property = "dn",
						Value = targs.Dn.ToString()
					});
				}
				if (targs.IsBound(GetImcSnmpUserArgs.ARGS_PARAM_ID))
				{
					// The uint is sent as its decimal text; for example, Id 3 becomes the value
					// "3".
					andFilter.AddChild(new EqFilter()
					{
						Class = "commSnmpUser",
						Property = "id",
						Value = targs.Id.ToString()
					});
				}
				if (targs.IsBound(GetImcSnmpUserArgs.ARGS_PARAM_NAME))
				{
					andFilter.AddChild(new EqFilter()
					{
						Class = "commSnmpUser",
						Property = "name",
						Value = targs.Name.ToString()
					});
				}
				if (targs.IsBound(GetImcSnmpUserArgs.ARGS_PARAM_PRIVACY))
				{
					andFilter.AddChild(new EqFilter()
					{
						Class = "commSnmpUser",
						Property = "privacy",
						Value = targs.Privacy.ToString()
					});
				}
				if (targs.IsBound(GetImcSnmpUserArgs.ARGS_PARAM_PRIVACY_PWD))
				{
					andFilter.AddChild(new EqFilter()
					{
						Class = "commSnmpUser",
						Property = "privacyPwd",
						Value = targs.PrivacyPwd.ToString()
					});
				}
				if (targs.IsBound(GetImcSnmpUserArgs.ARGS_PARAM_SECURITY_LEVEL))
				{
					andFilter.AddChild(new EqFilter()
					{
						Class = "commSnmpUser",
						Property = "securityLevel",
						Value = targs.SecurityLevel.ToString()
					});
				}
				if (targs.IsBound(GetImcSnmpUserArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
					// Empty or null keys are skipped, so they add no condition.
					foreach(string key in targs.XtraProperty.Keys)
					{
						if(!string.IsNullOrEmpty(key))
						{
							andFilter.AddChild(new EqFilter()
							{
								Class = "commSnmpUser",
								Property = CmdletUtils.FirstCharLower(key),
								Value = targs.XtraProperty[key] == null ? "" : targs.XtraProperty[key].ToString()
							});
						}
					}					
                }
				if (targs.IsBound(GetImcSnmpUserArgs.ARGS_PARAM_FILTER))
				{
					AbstractFilter raw_filter = CmdletUtils.ConvertToAbstractFilter(targs.Filter, "commSnmpUser");
					// FixFilter adjusts the converted filter for class commSnmpUser before it
					// joins the AND group.
					CmdletUtils.FixFilter(raw_filter, "commSnmpUser");
					andFilter.AddChild(raw_filter);
				}

				// With two or more conditions the AND group is passed through
				// HandleFilterMaxComponentLimit. A single condition is added to the OR without an
				// AND wrapper. With none, nothing is added, so this invocation narrows nothing.
				if (andFilter.GetChildCount() > 1)			
					oFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
				else if (andFilter.GetChildCount() == 1)
				{
					foreach (AbstractFilter singlefilter in andFilter.GetChild<AbstractFilter>())
					{
						oFilter.AddChild(singlefilter);
					}
				}
			}

			// Stays null when no args object contributed a condition, and is then passed as null
			// to ConfigResolveClass.
			FilterFilter filter = null;
			// The same pattern as the AND step applies here: wrap and limit when there are several
			// branches, or add the lone branch directly.
			if (oFilter.GetChildCount() > 1)			
			{
				filter = new FilterFilter();
				filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, oFilter));
			}
			else if (oFilter.GetChildCount() == 1)
			{
				filter = new FilterFilter();
				foreach (AbstractFilter singlefilter in oFilter.GetChild<AbstractFilter>())
				{
					filter.AddChild(singlefilter);
				}
			}
			
			// Hierarchy is read from the first args object only, so cmdletArgs must hold at least
			// one element.
			GetImcSnmpUserArgs arg0 = cmdletArgs[0] as GetImcSnmpUserArgs;

			// The hierarchy flag is sent as the string "true" or "false", and cb.DumpXml is passed
			// along with it.
			ConfigResolveClass crc  = MethodFactory.ConfigResolveClass(hUcs, "commSnmpUser",
																filter,
																arg0.IsBound(GetImcSnmpUserArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false",
																cb.DumpXml);
			CmdletUtils.HandleConfigResolveClass<CommSnmpUser>(task, hUcs, crc, cb);

		}
		
		/// <summary>
		/// Copies only the parameters PowerShell reports as bound, and sets the matching bit for
		/// each. This keeps an unbound parameter apart from one bound to a default-looking value
		/// such as 0 or "".
		/// </summary>
		protected override UcsRCmdletArgs GetCmdletArgs (ImcHandle hUcs)
		{
			GetImcSnmpUserArgs obj = new GetImcSnmpUserArgs();	
			obj.ParameterSetName = ParameterSetName;
			
			if (IsBound("Id"))
			{	
				obj.Id = this.id;
				obj.BoundParameters |= GetImcSnmpUserArgs.ARGS_PARAM_ID;
			}
			if (IsBound("AdminAction"))
			{	
				obj.AdminAction = this.adminAction;
				obj.BoundParameters |= GetImcSnmpUserArgs.ARGS_PARAM_ADMIN_ACTION;
			}
			if (IsBound("Auth"))
			{	
				obj.Auth = this.auth;
				obj.BoundParameters |= GetImcSnmpUserArgs.ARGS_PARAM_AUTH;
			}
			if (IsBound("AuthPwd"))
			{	
				obj.AuthPwd = this.authPwd;
				obj.BoundParameters |= GetImcSnmpUserArgs.ARGS_PARAM_AUTH_PWD;
			}
			if (IsBound("Dn"))
			{	
				obj.Dn = this.dn;
				obj.BoundParameters |= GetImcSnmpUserArgs.ARGS_PARAM_DN;
			}
			if (IsBound("Name"))
			{	
				obj.Name = this.name;
				obj.BoundParameters |= GetImcSnmpUserArgs.ARGS_PARAM_NAME;
			}
			if (IsBound("Privacy"))
			{	
				obj.Privacy = this.privacy;
				obj.BoundParameters |= GetImcSnmpUserArgs.ARGS_PARAM_PRIVACY;
			}
			if (IsBound("PrivacyPwd"))
			{	
				obj.PrivacyPwd = this.privacyPwd;
				obj.BoundParameters |= GetImcSnmpUserArgs.ARGS_PARAM_PRIVACY_PWD;
			}
			if (IsBound("SecurityLevel"))
			{	
				obj.SecurityLevel = this.securityLevel;
				obj.BoundParameters |= GetImcSnmpUserArgs.ARGS_PARAM_SECURITY_LEVEL;
			}
			if (IsBound("Hierarchy"))
			{	
				obj.Hierarchy = this.hierarchy;
				obj.BoundParameters |= GetImcSnmpUserArgs.ARGS_PARAM_HIERARCHY;
			}	
			if (IsBound("Filter"))
			{	
				obj.Filter = this.filter;
				obj.BoundParameters |= GetImcSnmpUserArgs.ARGS_PARAM_FILTER;
			}	
			if (IsBound("XtraProperty"))
			{	
				obj.XtraProperty = this.xtraProperty;
				obj.BoundParameters |= GetImcSnmpUserArgs.ARGS_PARAM_XTRA_PROPERTY;
			}				
			return obj;
		}
		#endregion Ucsr specific

		/// <summary>
		/// Forwards to the static builder and supplies this cmdlet's control block cb.
		/// </summary>
		protected override void ProcessUcsR (UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
		{
			ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
		}
		#region ICmdletAdditionalLogic Members

		/// <summary>
		/// Always returns null for the handle array.
		/// </summary>
		override protected ImcHandle[] DeductImcHandle()
		{
			return null;
		}
		#endregion


	} // public class GetImcSnmpUser
	#endregion get

} // namespace
