/*
 * Builds and runs a query on the computeRackUnitMbTempStats class from the bound parameters of
 * Get-ImcRackUnitMbTempStats. GetCmdletArgs records each bound parameter and its bit in a
 * GetImcRackUnitMbTempStatsArgs object. ProcessUcsRTask turns the bits of every such object into
 * an AND of conditions, ORs these across objects and wraps the result in a FilterFilter for one
 * ConfigResolveClass call. DeductImcHandle supplies the handle of a piped compute board when there
 * is one.
 */
#pragma warning disable 1591

namespace Calranex.Imc.Cmdlets
{
	using System;
	using System.Collections;
	using System.Text.RegularExpressions;
	using System.Management.Automation;
	using System.Management.Automation.Runspaces;
	using Calranex.Imc;

	public partial class GetImcRackUnitMbTempStats : UcsRConnCmdlet
	{
		// Verb and noun of the cmdlet.
		private const string VERB = VerbsCommon.Get;
		private const string NOUN = "ImcRackUnitMbTempStats";

		#region Fields

		/// <summary>
		/// Backing fields filled by parameter binding. Only the bound ones are copied into the
		/// argument object.
		/// </summary>
		private ComputeBoard computeBoard;
		private string ambientTemp;
		private string dn;
		private string frontTemp;
		private string ioh1Temp;
		private string ioh2Temp;
		private string rearTemp;
		private string timeCollected;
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
            // The task type is CombineArgs for every call, whatever handle or arguments are given.
            return UcsRConnCmdlet.UcsRTaskType.CombineArgs;
		}

		/// <summary>
		/// Retrieves UCSR task managed object(s).
		/// </summary>
		protected static new void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRConnCmdlet.UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
		{
            // Holds the alternatives: one entry per argument object that produced at least one
            // condition.
            OrFilter orFilter = new OrFilter();

			foreach (UcsRConnCmdlet.UcsRCmdletArgs arg in cmdletArgs)
			{
				// Each piped board or direct call arrives as its own argument object, tested here
				// through the bits set in GetCmdletArgs.
				GetImcRackUnitMbTempStatsArgs verbArgs = arg as GetImcRackUnitMbTempStatsArgs;
				string moDnPattern = null;

				if (verbArgs.IsBound(GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_COMPUTE_BOARD))
				{
					// The board's Dn is kept for a prefix match rather than an equality test, so
					// results are the statistics objects beneath that board.
					moDnPattern = verbArgs.ComputeBoard.Dn;
				}

				// AndFilter for properties.
				AndFilter propFilter = new AndFilter();

				// Property filters.
				if (verbArgs.IsBound(GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_AMBIENT_TEMP))
				{
					// The temperature parameters are already strings and are compared as the exact
					// text given, for example "35" against ambientTemp.
					propFilter.AddChild(new EqFilter()
					{
						Class = "computeRackUnitMbTempStats",
						Property = "ambientTemp",
						Value = verbArgs.AmbientTemp.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_DN))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "computeRackUnitMbTempStats",
						Property = "dn",
						Value = verbArgs.Dn.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_FRONT_TEMP))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "computeRackUnitMbTempStats",
						Property = "frontTemp",
						Value = verbArgs.FrontTemp.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_IOH1_TEMP))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "computeRackUnitMbTempStats",
						Property = "ioh1Temp",
						Value = verbArgs.Ioh1Temp.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_IOH2_TEMP))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "computeRackUnitMbTempStats",
						Property = "ioh2Temp",
						Value = verbArgs.Ioh2Temp.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_REAR_TEMP))
				{
					propFilter.AddChild(new EqFilter()
					{
						Class = "computeRackUnitMbTempStats",
						Property = "rearTemp",
						Value = verbArgs.RearTemp.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_TIME_COLLECTED))
				{
					// TimeCollected is matched as its literal text, so it must equal the stored
					// value character for character, including any fractional seconds.
					propFilter.AddChild(new EqFilter()
					{
						Class = "computeRackUnitMbTempStats",
						Property = "timeCollected",
						Value = verbArgs.TimeCollected.ToString()
					});
				}

				if (verbArgs.IsBound(GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_XTRA_PROPERTY))
				{
					// Keys that are null or empty are skipped. The rest are passed through
					// CmdletUtils.FirstCharLower to form property names, and a null value is
					// compared as "".
					foreach (string xtraName in verbArgs.XtraProperty.Keys)
					{
						if (!String.IsNullOrEmpty(xtraName))
						{
							propFilter.AddChild(new EqFilter()
							{
								Class = "computeRackUnitMbTempStats",
								Property = CmdletUtils.FirstCharLower(xtraName),
								Value = (verbArgs.XtraProperty[xtraName] == null) ? "" : verbArgs.XtraProperty[xtraName].ToString(),
							});
						}
					}
				}

				// Wildcard filters.
				if (!String.IsNullOrEmpty(moDnPattern))
				{
					// The pattern anchors at the start and requires a trailing slash. A board dn
					// "sys/rack-unit-1/board" yields "^sys/rack-unit-1/board/", which matches
					// objects below the board but not the board itself.
					propFilter.AddChild(new WcardFilter()
					{
						Class = "computeRackUnitMbTempStats",
						Property = "dn",
						Value = "^" + Regex.Escape(moDnPattern) + "/"
					});
				}

				if (verbArgs.IsBound(GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_FILTER))
				{
		            // The Filter text is parsed for this class and then passed through FixFilter.
		            // Only after that is it ANDed with the property conditions.
		            AbstractFilter absFilter = CmdletUtils.ConvertToAbstractFilter(verbArgs.Filter, "computeRackUnitMbTempStats");
		            CmdletUtils.FixFilter(absFilter, "computeRackUnitMbTempStats");
					propFilter.AddChild(absFilter);
				}

				// An argument with several conditions keeps its AndFilter, run through
				// HandleFilterMaxComponentLimit. One condition is added bare. Zero conditions
				// leave the OrFilter unchanged.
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

			// With several alternatives the OrFilter goes under the FilterFilter, and a single
			// alternative goes there directly. With none, filterFilter stays null and
			// ConfigResolveClass receives null.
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

			// The Hierarchy flag comes from the first argument object alone and applies to the
			// whole combined query.
			GetImcRackUnitMbTempStatsArgs args = cmdletArgs[0] as GetImcRackUnitMbTempStatsArgs;
			// Hierarchy becomes the text "true" or "false", depending on whether its bit was
			// bound.
			ConfigResolveClass method = MethodFactory.ConfigResolveClass(hUcs, "computeRackUnitMbTempStats", filterFilter, args.IsBound(GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);

			// Execute method
			CmdletUtils.HandleConfigResolveClass<ComputeRackUnitMbTempStats>(task, hUcs, method, cb);
		}

		#endregion

		#region Processing

		/// <summary>
		/// Collects the bound parameters into a cmdlet arguments object.
		/// </summary>
		protected override UcsRConnCmdlet.UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
		{
			// The parameter set name is copied so the argument object records whether a board was
			// piped in.
			GetImcRackUnitMbTempStatsArgs cmdletArgs = new GetImcRackUnitMbTempStatsArgs();
			cmdletArgs.ParameterSetName = base.ParameterSetName;

			if (IsBound("ComputeBoard"))
			{
				cmdletArgs.ComputeBoard = computeBoard;
				cmdletArgs.BoundParameters |= GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_COMPUTE_BOARD;
			}

			if (IsBound("AmbientTemp"))
			{
				cmdletArgs.AmbientTemp = ambientTemp;
				cmdletArgs.BoundParameters |= GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_AMBIENT_TEMP;
			}

			if (IsBound("Dn"))
			{
				cmdletArgs.Dn = dn;
				cmdletArgs.BoundParameters |= GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_DN;
			}

			if (IsBound("FrontTemp"))
			{
				cmdletArgs.FrontTemp = frontTemp;
				cmdletArgs.BoundParameters |= GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_FRONT_TEMP;
			}

			if (IsBound("Ioh1Temp"))
			{
				cmdletArgs.Ioh1Temp = ioh1Temp;
				cmdletArgs.BoundParameters |= GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_IOH1_TEMP;
			}

			if (IsBound("Ioh2Temp"))
			{
				cmdletArgs.Ioh2Temp = ioh2Temp;
				cmdletArgs.BoundParameters |= GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_IOH2_TEMP;
			}

			if (IsBound("RearTemp"))
			{
				cmdletArgs.RearTemp = rearTemp;
				cmdletArgs.BoundParameters |= GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_REAR_TEMP;
			}

			if (IsBound("TimeCollected"))
			{
				cmdletArgs.TimeCollected = timeCollected;
				cmdletArgs.BoundParameters |= GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_TIME_COLLECTED;
			}

			if (IsBound("Hierarchy"))
			{
				cmdletArgs.Hierarchy = hierarchy;
				cmdletArgs.BoundParameters |= GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_HIERARCHY;
			}

			if (IsBound("Filter"))
			{
				cmdletArgs.Filter = filter;
				cmdletArgs.BoundParameters |= GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_FILTER;
			}

			if (IsBound("XtraProperty"))
			{
				cmdletArgs.XtraProperty = xtraProperty;
				cmdletArgs.BoundParameters |= GetImcRackUnitMbTempStatsArgs.ARGS_PARAM_XTRA_PROPERTY;
			}

			return cmdletArgs;
		}

		/// <summary>
		/// Derives the handle from the piped compute board, if any.
		/// </summary>
		protected override ImcHandle[] DeductImcHandle()
		{
			// A handle is derived only when a board was supplied and it carries a handle.
			// Otherwise null is returned.
			if (computeBoard != null && computeBoard.GetHandle() != null)
			{
				return new ImcHandle[] { computeBoard.GetHandle() };
			}

			return null;
		}

		/// <summary>
		/// Processes the task for the given handle.
		/// </summary>
		protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRConnCmdlet.UcsRCmdletArgs[] cmdletArgs)
		{
			// Delegates to the static ProcessUcsRTask with the same task, handle, arguments and
			// cb.
			ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
		}

		#endregion
	}
}
#pragma warning restore 1591
