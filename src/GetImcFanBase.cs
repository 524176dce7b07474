/*
 * Turns the bound parameters of Get-ImcFan into one query on the equipmentFan class and runs it.
 * GetCmdletArgs copies each bound parameter into a GetImcFanArgs object and sets that parameter's
 * bit in BoundParameters. ProcessUcsRTask then tests those bits to decide which conditions to
 * build. For each argument object it ANDs that object's conditions, ORs the results across
 * objects, wraps them in a FilterFilter and hands a ConfigResolveClass method to
 * CmdletUtils.HandleConfigResolveClass. DeductImcHandle offers the handle of a piped fan module
 * when it has one.
 */
#pragma warning disable 1591

namespace Calranex.Imc.Cmdlets
{
	using System;
	using System.Reflection;
	using System.Collections;
	using System.Text.RegularExpressions;
	using System.Management.Automation;
	using System.Management.Automation.Runspaces;
	using Calranex.Imc;

	public partial class GetImcFan : UcsRConnCmdlet
	{
		// Verb and noun of the cmdlet.
		private const string VERB = VerbsCommon.Get;
		private const string NOUN = "ImcFan";

		#region Fields

		/// <summary>
		/// Backing fields for the public parameter properties. PowerShell binding fills them, and
		/// GetCmdletArgs copies out only the bound ones.
		/// </summary>
		private EquipmentFanModule fanModule;
		private uint id;
		private string dn;
		private string model;
		private uint module;
		private string operability;
		private string power;
		private string presence;
		private string serial;
		private string thermal;
		private uint tray;
		private string vendor;
		private string voltage;
		/// <summary>
		/// The query checks whether Hierarchy was bound, through its flag bit, and does not read
		/// this switch's value.
		/// </summary>
		private SwitchParameter hierarchy;
		private string filter;
		private Hashtable xtraProperty;

		#endregion

		#region Query

		/// <summary>
		/// Returns the task type used to process the arguments.
		/// </summary>
		protected override UcsRConnCmdlet.UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRConnCmdlet.UcsRCmdletArgs cmdletArgs)
		{
            // Returns CombineArgs whatever the handle or arguments are, so this choice never
            // depends on the input.
            return UcsRConnCmdlet.UcsRTaskType.CombineArgs;
		}

		/// <summary>
		/// Retrieves UCSR task managed object(s).
		/// </summary>
		protected static new void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRConnCmdlet.UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
		{
            // Collects one condition per argument object. The objects are alternatives, so a fan
            // matching any one of them is selected.
            OrFilter orFilter = new OrFilter();

			foreach (UcsRConnCmdlet.UcsRCmdletArgs arg in cmdletArgs)
			{
				// IsBound below tests the bits set in GetCmdletArgs. A parameter that was not
				// bound adds no condition, even though its field still holds a default such as 0
				// or null.
				GetImcFanArgs verbArgs = arg as GetImcFanArgs;
				string moDnPattern = null;

				// A piped fan module contributes its Dn, which becomes a prefix match further down
				// rather than an equality test.
				if (verbArgs.IsBound(GetImcFanArgs.ARGS_PARAM_FAN_MODULE))
				{
					moDnPattern = verbArgs.FanModule.Dn;
				}

				// AndFilter for properties.
				AndFilter propFilter = new AndFilter();

				// Property filters.
				if (verbArgs.IsBound(GetImcFanArgs.ARGS_PARAM_DN))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "equipmentFan",
						Property = "dn",
						Value = verbArgs.Dn.ToString()
					});
				}

				// Numeric parameters are compared as their decimal text, so Id 3 becomes the value
				// "3".
				if (verbArgs.IsBound(GetImcFanArgs.ARGS_PARAM_ID))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "equipmentFan",
						Property = "id",
						Value = verbArgs.Id.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcFanArgs.ARGS_PARAM_MODEL))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "equipmentFan",
						Property = "model",
						Value = verbArgs.Model.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcFanArgs.ARGS_PARAM_MODULE))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "equipmentFan",
						Property = "module",
						Value = verbArgs.Module.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcFanArgs.ARGS_PARAM_OPERABILITY))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "equipmentFan",
						Property = "operability",
						Value = verbArgs.Operability.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcFanArgs.ARGS_PARAM_POWER))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "equipmentFan",
						Property = "power",
						Value = verbArgs.Power.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcFanArgs.ARGS_PARAM_PRESENCE))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "equipmentFan",
						Property = "presence",
						Value = verbArgs.Presence.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcFanArgs.ARGS_PARAM_SERIAL))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "equipmentFan",
						Property = "serial",
						Value = verbArgs.Serial.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcFanArgs.ARGS_PARAM_THERMAL))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "equipmentFan",
						Property = "thermal",
						Value = verbArgs.Thermal.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcFanArgs.ARGS_PARAM_TRAY))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "equipmentFan",
						Property = "tray",
						Value = verbArgs.Tray.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcFanArgs.ARGS_PARAM_VENDOR))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "equipmentFan",
						Property = "vendor",
						Value = verbArgs.Vendor.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcFanArgs.ARGS_PARAM_VOLTAGE))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "equipmentFan",
						Property = "voltage",
						Value = verbArgs.Voltage.ToString()
					});
				}

				// Each non-empty key of XtraProperty adds an equality test. The key goes through
				// CmdletUtils.FirstCharLower to form the property name, and a null value is
				// compared as the empty string.
				if (verbArgs.IsBound(GetImcFanArgs.ARGS_PARAM_XTRA_PROPERTY))
				{
					foreach (string xtraName in verbArgs.XtraProperty.Keys)
					{
						if (!String.IsNullOrEmpty(xtraName))
						{
							propFilter.AddChild(new EqFilter()
							{
								Class = "equipmentFan",
								Property = CmdletUtils.FirstCharLower(xtraName),
								Value = (verbArgs.XtraProperty[xtraName] == null) ? "" : verbArgs.XtraProperty[xtraName].ToString(),
							});
						}
					}
				}

				// Wildcard filters.
				if (!String.IsNullOrEmpty(moDnPattern))
				{
					// Matches fans whose dn starts with the module's dn followed by a slash, so
					// objects below the module match but the module itself does not. Regex.Escape
					// keeps characters such as a dot literal: a module dn "sys/a.b" yields
					// "^sys/a\.b/".
					propFilter.AddChild(new WcardFilter()
					{
						Class = "equipmentFan",
						Property = "dn",
						Value = "^" + Regex.Escape(moDnPattern) + "/"
					});
				}

				// The free-form Filter text is parsed against the equipmentFan class and passed
				// through FixFilter before it is added, so it is ANDed with the property tests.
				if (verbArgs.IsBound(GetImcFanArgs.ARGS_PARAM_FILTER))
				{
		            AbstractFilter absFilter = CmdletUtils.ConvertToAbstractFilter(verbArgs.Filter, "equipmentFan");
		            CmdletUtils.FixFilter(absFilter, "equipmentFan");
					propFilter.AddChild(absFilter);
				}

				// Two or more conditions stay inside the AndFilter, which passes through
				// HandleFilterMaxComponentLimit. A single condition is moved out on its own. An
				// argument with no conditions adds nothing to the OrFilter.
				if (propFilter.GetChildCount() > 1)
				{
					// - If multiples filters are given, create an AndFilter between them.
					orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, propFilter));
				}
				else if (propFilter.GetChildCount() == 1)
				{
					// - If only 1 filter is given, add it to the OrFilter
					foreach (AbstractFilter filter in propFilter.GetChild<AbstractFilter>())
					{
						orFilter.AddChild(filter);
					}
				}
			}

			// Create method object.
			FilterFilter filterFilter = null;

			// The same collapsing happens one level up. Several alternatives keep the OrFilter,
			// one is placed directly under the FilterFilter, and none leaves filterFilter null.
			// For example, two piped modules with no other parameters give
			// FilterFilter(Or(prefix1, prefix2)).
			if (orFilter.GetChildCount() > 1)
			{
				// - If multiples filters are given, add the OrFilter between them.
				filterFilter = new FilterFilter();
				filterFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
			}
			else if (orFilter.GetChildCount() == 1)
			{
				// - If only 1 filter is given, add it to the FilterFilter
				filterFilter = new FilterFilter();
				foreach (AbstractFilter filter in orFilter.GetChild<AbstractFilter>())
				{
					filterFilter.AddChild(filter);
				}
			}

			// Hierarchy is read from the first argument object only, after all argument objects
			// have been merged into one filter.
			GetImcFanArgs args = cmdletArgs[0] as GetImcFanArgs;
			// The class name, the combined filter, "true" or "false" for Hierarchy and cb.DumpXml
			// go into the request, which HandleConfigResolveClass then executes with EquipmentFan
			// as its type argument.
			ConfigResolveClass method = MethodFactory.ConfigResolveClass(hUcs, "equipmentFan", filterFilter, args.IsBound(GetImcFanArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);

			// Execute method
			CmdletUtils.HandleConfigResolveClass<EquipmentFan>(task, hUcs, method, cb);
		}

		#endregion

		#region Processing

		/// <summary>
		/// Collects the bound parameters into a cmdlet arguments object.
		/// </summary>
		protected override UcsRConnCmdlet.UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
		{
			// ParameterSetName is copied so the argument object records whether the call came
			// through the FanModule set or the All set.
			GetImcFanArgs cmdletArgs = new GetImcFanArgs();
			cmdletArgs.ParameterSetName = base.ParameterSetName;

			if (IsBound("FanModule"))
			{
				cmdletArgs.FanModule = fanModule;
				cmdletArgs.BoundParameters |= GetImcFanArgs.ARGS_PARAM_FAN_MODULE;
			}

			if (IsBound("Id"))
			{
				cmdletArgs.Id = id;
				cmdletArgs.BoundParameters |= GetImcFanArgs.ARGS_PARAM_ID;
			}

			if (IsBound("Dn"))
			{
				cmdletArgs.Dn = dn;
				cmdletArgs.BoundParameters |= GetImcFanArgs.ARGS_PARAM_DN;
			}

			if (IsBound("Model"))
			{
				cmdletArgs.Model = model;
				cmdletArgs.BoundParameters |= GetImcFanArgs.ARGS_PARAM_MODEL;
			}

			if (IsBound("Module"))
			{
				cmdletArgs.Module = module;
				cmdletArgs.BoundParameters |= GetImcFanArgs.ARGS_PARAM_MODULE;
			}

			if (IsBound("Operability"))
			{
				cmdletArgs.Operability = operability;
				cmdletArgs.BoundParameters |= GetImcFanArgs.ARGS_PARAM_OPERABILITY;
			}

			if (IsBound("Power"))
			{
				cmdletArgs.Power = power;
				cmdletArgs.BoundParameters |= GetImcFanArgs.ARGS_PARAM_POWER;
			}

			if (IsBound("Presence"))
			{
				cmdletArgs.Presence = presence;
				cmdletArgs.BoundParameters |= GetImcFanArgs.ARGS_PARAM_PRESENCE;
			}

			if (IsBound("Serial"))
			{
				cmdletArgs.Serial = serial;
				cmdletArgs.BoundParameters |= GetImcFanArgs.ARGS_PARAM_SERIAL;
			}

			if (IsBound("Thermal"))
			{
				cmdletArgs.Thermal = thermal;
				cmdletArgs.BoundParameters |= GetImcFanArgs.ARGS_PARAM_THERMAL;
			}

			if (IsBound("Tray"))
			{
				cmdletArgs.Tray = tray;
				cmdletArgs.BoundParameters |= GetImcFanArgs.ARGS_PARAM_TRAY;
			}

			if (IsBound("Vendor"))
			{
				cmdletArgs.Vendor = vendor;
				cmdletArgs.BoundParameters |= GetImcFanArgs.ARGS_PARAM_VENDOR;
			}

			if (IsBound("Voltage"))
			{
				cmdletArgs.Voltage = voltage;
				cmdletArgs.BoundParameters |= GetImcFanArgs.ARGS_PARAM_VOLTAGE;
			}

			if (IsBound("Hierarchy"))
			{
				cmdletArgs.Hierarchy = hierarchy;
				cmdletArgs.BoundParameters |= GetImcFanArgs.ARGS_PARAM_HIERARCHY;
			}

			if (IsBound("Filter"))
			{
				cmdletArgs.Filter = filter;
				cmdletArgs.BoundParameters |= GetImcFanArgs.ARGS_PARAM_FILTER;
			}

			if (IsBound("XtraProperty"))
			{
				cmdletArgs.XtraProperty = xtraProperty;
				cmdletArgs.BoundParameters |= GetImcFanArgs.ARGS_PARAM_XTRA_PROPERTY;
			}

			return cmdletArgs;
		}

		/// <summary>
		/// Derives the handle from the piped fan module, if any.
		/// </summary>
		protected override ImcHandle[] DeductImcHandle()
		{
			// Both the module and its handle must be non-null. Otherwise null is returned and no
			// handle is taken from the pipeline input.
			if (fanModule != null && fanModule.GetHandle() != null)
			{
				return new ImcHandle[] { fanModule.GetHandle() };
			}

			return null;
		}

		/// <summary>
		/// Processes the task for the given handle.
		/// </summary>
		protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRConnCmdlet.UcsRCmdletArgs[] cmdletArgs)
		{
			// Forwards to the static ProcessUcsRTask and passes cb through unchanged.
			ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
		}

		#endregion
	}
}
#pragma warning restore 1591
