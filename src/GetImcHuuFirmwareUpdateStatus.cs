using System;
using System.Management.Automation;
using Calranex.Imc;
using System.Collections;


namespace Calranex.Imc.Cmdlets
{



    [Cmdlet(VerbsCommon.Get, "ImcHuuFirmwareUpdateStatus", DefaultParameterSetName = "All")]
    [OutputType(typeof(HuuFirmwareUpdateStatus))]
    [OutputType(typeof(ManagedObject))]

    /// <summary>

    ///Gets a List of ManagedObject/HuuFirmwareUpdateStatus objects.
    ///@ingroup CalranexUcsPSCmdletGet
    ///@par Synopsis
    ///<code>Get-ImcHuuFirmwareUpdateStatus [[-CurrentTime] <System.String>]  [[-Dn] <System.String>]  [[-HuuImageVersion] <System.String>]  [[-OverallStatus] <System.String>]  [[-UpdateEndTime] <System.String>]  [[-UpdateStartTime] <System.String>]      [-Hierarchy <System.Management.Automation.SwitchParameter>]  [-Filter <System.String>]  [-XtraProperty System.Collections.Hashtable]  [<CommonParameters>]</code>
    ///@par Description
    ///Gets a List of ManagedObject/HuuFirmwareUpdateStatus objects.
    ///@li Represents the status of the latest "firmware update" activity.
    ///@par Object type: ManagedObject/HuuFirmwareUpdateStatus
    ///@li <code>CurrentTime</code>: HuuFirmwareUpdateStatus's current time, format=date-time; An informational field that specifies the current time of DUT according to the client.
    ///@li <code>HuuImageVersion</code>: HuuFirmwareUpdateStatus's  HUU ISO Image Version, Huu Image's version; An informational field which specifies the current version of the Host Upgade Utility ISO.
    ///@li <code>OverallStatus</code>: HuuFirmwareUpdateStatus's overall status; The current activity of HUU; An informational field that specifies the latest HUU activity status. This could either be checking, downloading, or updating as per the last request.
    ///@li <code>UpdateEndTime</code>: HuuFirmwareUpdateStatus's FW update end time, format=date-time; An informational field stating the end time for the  firmware update operation or activity.
    ///@li <code>UpdateStartTime</code>: HuuFirmwareUpdateStatus's FW update start time, format=date-time; An informational field stating the start time for the firmware update operation or activity.
    ///
    ///@param CurrentTime optional parameter, System.String, HuuFirmwareUpdateStatus's current time, format=date-time; An informational field that specifies the current time of DUT according to the client.
    ///@param Dn optional parameter, System.String, HuuFirmwareUpdateStatus's distinguished name.
    ///@param HuuImageVersion optional parameter, System.String, HuuFirmwareUpdateStatus's  HUU ISO Image Version, Huu Image's version; An informational field which specifies the current version of the Host Upgade Utility ISO.
    ///@param OverallStatus optional parameter, System.String, HuuFirmwareUpdateStatus's overall status; The current activity of HUU; An informational field that specifies the latest HUU activity status. This could either be checking, downloading, or updating as per the last request.
    ///@param UpdateEndTime optional parameter, System.String, HuuFirmwareUpdateStatus's FW update end time, format=date-time; An informational field stating the end time for the  firmware update operation or activity.
    ///@param UpdateStartTime optional parameter, System.String, HuuFirmwareUpdateStatus's FW update start time, format=date-time; An informational field stating the start time for the firmware update operation or activity.
    ///@param Hierarchy optional parameter, System.Management.Automation.SwitchParameter, gets the HuuFirmwareUpdateStatus and all sub hierarchical children objects.
    ///@param Filter optional parameter, System.String, specify a filter string to fine tune the return value in MO filter syntax, e.g: "(p1, 'v1')" for simple filter or "and(or(eq(Fsm/rule.lun1id,0),lt(,27)),wcard(losup.dn,'sys'))" for complicated filter.
    ///@param XtraProperty optional parameter, System.Collections.Hashtable, HuuFirmwareUpdateStatus's Extra Property Name-Value Pairs.
    ///@return One or more HuuFirmwareUpdateStatus or ManagedObject objects.
    ///
    ///@par Example: Get HuuFirmwareUpdateStatus objects
    ///	@code
    ///	PS> Get-ImcHuuFirmwareUpdateStatus
    ///	@endcode
    ///	Get all HuuFirmwareUpdateStatus objects.
    ///
    ///@par Example: Get HuuFirmwareUpdateStatus objects with hierarchy
    ///	@code
    ///	PS> Get-ImcHuuFirmwareUpdateStatus -Hierarchy
    ///	@endcode
    ///	Get all HuuFirmwareUpdateStatus objects and all hierarchical child objects.
    /// </summary>
    public class GetImcHuuFirmwareUpdateStatus : UcsRConnCmdlet
    {
        #region Constants

                private const string VERB = "Get";
        private const string NOUN = "ImcHuuFirmwareUpdateStatus";


        #endregion

        #region Ucs R Handler Impl

        /// <summary>
        /// This overriden method defines how the remote operation should be done and whether 
        /// it uses template to create the task or traverse the object model to create the task.
        /// </summary>
        /// <param name="hUcs">The ucs handle used for the underlying communications.</param>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs) 
        {


			// CombineArgs is returned for every input, so all argument sets are always merged into
			// one task and one query by ProcessUcsRTask.
			return UcsRTaskType.CombineArgs; //default
		 
 
        }


        /// <summary>
        /// Renders a UcsRTask in accordance with the criterias specified in the Cmdlet arguments.
        /// </summary>
        /// <param name="task">The task to be built.</param>
        /// <param name="hUcs">The ucs handle to be used for the operation.</param>
        /// <param name="cmdletArgs">The cmdlet arguments relevant to the task.</param>
        /// <param name="cb">The ucs control block to be used.</param>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Each argument set becomes one AND group, and the groups are OR-ed together, so an
            // object is returned when it matches every bound parameter of at least one argument
            // set.
            OrFilter rootOrFilter = new OrFilter();


            foreach (UcsRCmdletArgs cmdletArg in cmdletArgs)
            {
                // The cast assumes every argument set passed in was built by GetCmdletArgs of this
                // cmdlet; any other type gives null here and the IsBound call below throws.
                GetImcHuuFirmwareUpdateStatusArgs args = cmdletArg as GetImcHuuFirmwareUpdateStatusArgs;

                // Unbound parameters add nothing to the group, so an argument set with no
                // filtering parameters contributes no condition at all.
                AndFilter childAndFilter = new AndFilter();


                if (args.IsBound(GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_CURRENT_TIME))
                {
                    childAndFilter.AddChild(new EqFilter() { Class = "huuFirmwareUpdateStatus", Property = "currentTime", Value = args.CurrentTime.ToString() });
                }
                if (args.IsBound(GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_DN))
                {
                    childAndFilter.AddChild(new EqFilter() { Class = "huuFirmwareUpdateStatus", Property = "dn", Value = args.Dn.ToString() });
                }
                if (args.IsBound(GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_HUU_IMAGE_VERSION))
                {
                    childAndFilter.AddChild(new EqFilter() { Class = "huuFirmwareUpdateStatus", Property = "huuImageVersion", Value = args.HuuImageVersion.ToString() });
                }
                if (args.IsBound(GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_OVERALL_STATUS))
                {
                    childAndFilter.AddChild(new EqFilter() { Class = "huuFirmwareUpdateStatus", Property = "overallStatus", Value = args.OverallStatus.ToString() });
                }
                if (args.IsBound(GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_UPDATE_END_TIME))
                {
                    childAndFilter.AddChild(new EqFilter() { Class = "huuFirmwareUpdateStatus", Property = "updateEndTime", Value = args.UpdateEndTime.ToString() });
                }
                if (args.IsBound(GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_UPDATE_START_TIME))
                {
                    childAndFilter.AddChild(new EqFilter() { Class = "huuFirmwareUpdateStatus", Property = "updateStartTime", Value = args.UpdateStartTime.ToString() });
                }
                if (args.IsBound(GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // Each non-empty key becomes one more equality test on the property of that
                    // name, with its first letter lowered to match the property naming used here,
                    // so a key "OverallStatus" tests "overallStatus".
                    foreach (string xProp in args.XtraProperty.Keys)
                    {
                        if (!string.IsNullOrEmpty(xProp))
                        {
                            // A null value is sent as an empty string rather than skipped, so the
                            // key still adds an equality condition against "".
                            childAndFilter.AddChild(new EqFilter() { Class = "huuFirmwareUpdateStatus", Property = CmdletUtils.FirstCharLower(xProp), Value = (args.XtraProperty[xProp] == null ? "" : args.XtraProperty[xProp].ToString())});
                        }
                    }

                }
                if (args.IsBound(GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_FILTER))
                {
                    // The free-form filter string is parsed against the same class and then AND-ed
                    // with the named parameters instead of replacing them.
                    AbstractFilter filterF = CmdletUtils.ConvertToAbstractFilter(args.Filter, "huuFirmwareUpdateStatus");
                    CmdletUtils.FixFilter(filterF, "huuFirmwareUpdateStatus");
                    childAndFilter.AddChild(filterF); 
                }

                // With two or more conditions the AND group is kept and passed through the
                // component limit handling; with exactly one the lone condition is added directly,
                // without a wrapping AND.
                if (childAndFilter.GetChildCount() > 1)
                {
                    // This call can reshape the group when it has more parts than the handle
                    // allows, so its result is added rather than childAndFilter itself.
                    rootOrFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, childAndFilter));
                }
                else if (childAndFilter.GetChildCount() == 1)
                {
                    foreach (AbstractFilter tmpChildFilter in childAndFilter.GetChild<AbstractFilter>())
                    {
                        rootOrFilter.AddChild(tmpChildFilter);
                    }
                }
            }


            // Stays null when no argument set bound any filtering parameter, and the class query
            // then runs with no filter.
            FilterFilter cookieFilter = null;

            // Same rule as for each AND group: several alternatives are wrapped in the OR and
            // limit-checked, while a single one goes into the outer filter unwrapped.
            if (rootOrFilter.GetChildCount() > 1)
            {
                cookieFilter = new FilterFilter();
                cookieFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, rootOrFilter));

            }
            else if (rootOrFilter.GetChildCount() == 1)
            {
                cookieFilter = new FilterFilter();
                foreach (AbstractFilter tmpChildFilter in rootOrFilter.GetChild<AbstractFilter>())
                {
                    cookieFilter.AddChild(tmpChildFilter);
                }
            }

            // Hierarchy is read only from the first argument set and applies to the whole combined
            // query; a Hierarchy switch in any later set has no effect.
            GetImcHuuFirmwareUpdateStatusArgs firstArg = cmdletArgs[0] as GetImcHuuFirmwareUpdateStatusArgs;
            // A single class query is issued for all argument sets together, so the combined
            // filter above is the only thing that tells them apart.
            ConfigResolveClass configResolveClassTask = MethodFactory.ConfigResolveClass(hUcs, "huuFirmwareUpdateStatus", cookieFilter, firstArg.IsBound(GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
            CmdletUtils.HandleConfigResolveClass<HuuFirmwareUpdateStatus>(task, hUcs, configResolveClassTask, cb);
        }
        #endregion

        #region Parameter Feilds
        private string currentTime;
        private string dn;
        private string huuImageVersion;
        private string overallStatus;
        private string updateEndTime;
        private string updateStartTime;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;

        #endregion

       #region Parameter Properties

        /// <summary>
        ///
        ///Represents the status of the latest "firmware update" activity. 
        ///<br> 
        ///CurrentTime's current time, format=date-time; An informational field that specifies the current time of DUT according to the client. .
        /// </summary>                                                
        /// 
        [Parameter]

        // Make sure the parameter value is valid
        [ValidateLength(0, 510)]


        public string CurrentTime
        {
          get 
          {
            return currentTime;
          }
          set 
          {
              currentTime = value;
          }
        }
        /// <summary>
        ///
        ///Represents the status of the latest "firmware update" activity. 
        ///<br> 
        ///HuuFirmwareUpdateStatus's distinguished name. .
        /// </summary>                                                
        /// 
        [Parameter]
        // Make sure the parameter value is valid
        [ValidateLength(0, 255)]


        [Dn]
 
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
        ///
        ///Represents the status of the latest "firmware update" activity. 
        ///<br> 
        ///HuuFirmwareUpdateStatus's  HUU ISO Image Version, Huu Image's version; An informational field which specifies the current version of the Host Upgade Utility ISO. .
        /// </summary>                                                
        /// 
        [Parameter]

        // Make sure the parameter value is valid
        [ValidateLength(0, 510)]


        public string HuuImageVersion
        {
          get 
          {
            return huuImageVersion;
          }
          set 
          {
              huuImageVersion = value;
          }
        }
        /// <summary>
        ///
        ///Represents the status of the latest "firmware update" activity. 
        ///<br> 
        ///HuuFirmwareUpdateStatus's overall status; The current activity of HUU; An informational field that specifies the latest HUU activity status. This could either be checking, downloading, or updating as per the last request. .
        /// </summary>                                                
        /// 
        [Parameter]

        // Make sure the parameter value is valid
        [ValidateLength(0, 510)]


        public string OverallStatus
        {
          get 
          {
            return overallStatus;
          }
          set 
          {
              overallStatus = value;
          }
        }
        /// <summary>
        ///
        ///Represents the status of the latest "firmware update" activity. 
        ///<br> 
        ///HuuFirmwareUpdateStatus's FW update end time, format=date-time; An informational field stating the end time for the  firmware update operation or activity. .
        /// </summary>                                                
        /// 
        [Parameter]

        // Make sure the parameter value is valid
        [ValidateLength(0, 510)]


        public string UpdateEndTime
        {
          get 
          {
            return updateEndTime;
          }
          set 
          {
              updateEndTime = value;
          }
        }
        /// <summary>
        ///
        ///Represents the status of the latest "firmware update" activity. 
        ///<br> 
        ///HuuFirmwareUpdateStatus's FW update start time, format=date-time; An informational field stating the start time for the firmware update operation or activity. .
        /// </summary>                                                
        /// 
        [Parameter]

        // Make sure the parameter value is valid
        [ValidateLength(0, 510)]


        public string UpdateStartTime
        {
          get 
          {
            return updateStartTime;
          }
          set 
          {
              updateStartTime = value;
          }
        }
        /// <summary>
        ///
        ///gets the HuuFirmwareUpdateStatus and all sub hierarchical children objects.
        /// </summary>                                                
        /// 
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
        /// <summary>
        ///
        ///specify a filter string to fine tune the return value in MO filter syntax, e.g: "(p1, 'v1')" for simple filter or "and(or(eq(Fsm/rule.lun1id,0),lt(,27)),wcard(losup.dn,'sys'))" for complicated filter.
        /// </summary>                                                
        /// 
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
        /// <summary>
        ///
        ///HuuFirmwareUpdateStatus's Extra Property Name-Value Pairs.
        /// </summary>                                                
        /// 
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
        #endregion

        #region Ucs R Hander
        /// <summary>
        /// Copies only the parameters the caller actually bound and records each one in
        /// BoundParameters; ProcessUcsRTask tests those bits, not the values, so a bound empty
        /// string still yields an equality filter.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcHuuFirmwareUpdateStatusArgs temp = new GetImcHuuFirmwareUpdateStatusArgs();
            temp.ParameterSetName = base.ParameterSetName;
            // IsBound uses the parameter name as declared, so renaming a property without changing
            // this string silently drops that filter.
            if (IsBound("CurrentTime"))
            {
                temp.CurrentTime = currentTime;
                temp.BoundParameters |= GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_CURRENT_TIME;
            }
            if (IsBound("Dn"))
            {
                temp.Dn = dn;
                temp.BoundParameters |= GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_DN;
            }
            if (IsBound("HuuImageVersion"))
            {
                temp.HuuImageVersion = huuImageVersion;
                temp.BoundParameters |= GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_HUU_IMAGE_VERSION;
            }
            if (IsBound("OverallStatus"))
            {
                temp.OverallStatus = overallStatus;
                temp.BoundParameters |= GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_OVERALL_STATUS;
            }
            if (IsBound("UpdateEndTime"))
            {
                temp.UpdateEndTime = updateEndTime;
                temp.BoundParameters |= GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_UPDATE_END_TIME;
            }
            if (IsBound("UpdateStartTime"))
            {
                temp.UpdateStartTime = updateStartTime;
                temp.BoundParameters |= GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_UPDATE_START_TIME;
            }
            if (IsBound("Hierarchy"))
            {
                temp.Hierarchy = hierarchy;
                temp.BoundParameters |= GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                temp.Filter = filter;
                temp.BoundParameters |= GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                temp.XtraProperty = xtraProperty;
                temp.BoundParameters |= GetImcHuuFirmwareUpdateStatusArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return temp;
        }

        /// <summary>
        /// A null result leaves handle selection to the base class.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {

            return null;
        }
        #endregion

        #region Ucs R Task
        /// <summary>
        /// cb is the control block held by the base class; it is passed on so the query can use its
        /// DumpXml setting.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }

        /// <summary>
        /// Holds one invocation's parameter values so that several invocations can be merged into
        /// one query.
        /// </summary>
        protected class GetImcHuuFirmwareUpdateStatusArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            #region ARGParameter

            /// <summary>
            /// Each parameter owns a separate bit so bound parameters can be OR-ed into
            /// BoundParameters and tested one at a time; a new parameter needs the next unused
            /// power of two, here 0x200.
            /// </summary>
            public const ulong ARGS_PARAM_CURRENT_TIME = 0x0000000000000001;
            public const ulong ARGS_PARAM_DN = 0x0000000000000002;
            public const ulong ARGS_PARAM_HUU_IMAGE_VERSION = 0x0000000000000004;
            public const ulong ARGS_PARAM_OVERALL_STATUS = 0x0000000000000008;
            public const ulong ARGS_PARAM_UPDATE_END_TIME = 0x0000000000000010;
            public const ulong ARGS_PARAM_UPDATE_START_TIME = 0x0000000000000020;
            public const ulong ARGS_PARAM_HIERARCHY = 0x0000000000000040;
            public const ulong ARGS_PARAM_FILTER = 0x0000000000000080;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x0000000000000100;
            public string CurrentTime
            {

                get;
                set;
            }
            public string Dn
            {

                get;
                set;
            }
            public string HuuImageVersion
            {

                get;
                set;
            }
            public string OverallStatus
            {

                get;
                set;
            }
            public string UpdateEndTime
            {

                get;
                set;
            }
            public string UpdateStartTime
            {

                get;
                set;
            }
            public SwitchParameter Hierarchy
            {

                get;
                set;
            }
            public string Filter
            {

                get;
                set;
            }
            public Hashtable XtraProperty
            {

                get;
                set;
            }
            #endregion
        }
        #endregion
    }
}
