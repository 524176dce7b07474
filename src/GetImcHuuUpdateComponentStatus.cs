// Code GetImcHuuUpdateComponentStatus.cs from template cmdlet_get.tt

namespace Calranex.Imc.Cmdlets
{
    using System.Management.Automation;
    using Calranex.Imc;

    /// <summary> 
    /// <para> 
    /// The Ucs Manager Powershell cmdlet for getting ImcHuuUpdateComponentStatus.
    /// </para>
    /// </summary>
    /// 
    /// <example>
    /// <code>Get-ImcHuuUpdateComponentStatus</code>
    /// <para> This command will gets one ImcHuuUpdateComponentStatus managed object according to its parameters </para>
    /// </example>
    /// 
    [Cmdlet(VerbsCommon.Get, "ImcHuuUpdateComponentStatus", DefaultParameterSetName = "All")]
    [OutputType(typeof(HuuUpdateComponentStatus),
                typeof(ManagedObject))]
    public class GetImcHuuUpdateComponentStatus : UcsRConnCmdlet
    {
        /// <summary>
        /// Carries one input's parameter values from the cmdlet instance into the static
        /// ProcessUcsRTask. Each bound parameter's value sits in a property, and the fact that it
        /// was bound is recorded as a bit in BoundParameters. This way a property left at its
        /// default can be told apart from one the user set to that same value.
        /// </summary>
        protected class GetImcHuuUpdateComponentStatusArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            /// <summary>
            /// Each parameter owns one bit of the ulong mask, bits 0 through 18 here. Binding Dn
            /// and Slot, for example, gives 1&lt;&lt;4 | 1&lt;&lt;10 = 16 + 1024 = 1040. A new
            /// parameter needs the next free bit, and a ulong holds at most 64.
            /// </summary>
            public const ulong ARGS_PARAM_COMPONENT = 1uL << 0;
            public const ulong ARGS_PARAM_CNTRL_ID = 1uL << 1;
            public const ulong ARGS_PARAM_DESCRIPTION = 1uL << 2;
            public const ulong ARGS_PARAM_DEVICE_ID = 1uL << 3;
            public const ulong ARGS_PARAM_DN = 1uL << 4;
            public const ulong ARGS_PARAM_ERROR_DESCRIPTION = 1uL << 5;
            public const ulong ARGS_PARAM_ID = 1uL << 6;
            public const ulong ARGS_PARAM_MAC_ADDR = 1uL << 7;
            public const ulong ARGS_PARAM_NEW_VERSION = 1uL << 8;
            public const ulong ARGS_PARAM_RUNNING_VERSION = 1uL << 9;
            public const ulong ARGS_PARAM_SLOT = 1uL << 10;
            public const ulong ARGS_PARAM_SUB_DEVICE_ID = 1uL << 11;
            public const ulong ARGS_PARAM_SUB_VENDOR_ID = 1uL << 12;
            public const ulong ARGS_PARAM_UPDATE_STATUS = 1uL << 13;
            public const ulong ARGS_PARAM_VENDOR_ID = 1uL << 14;
            public const ulong ARGS_PARAM_VERIFY_STATUS = 1uL << 15;
            /// <summary>
            /// The last three bits belong to the query-shaping parameters Hierarchy, Filter and
            /// XtraProperty, which ProcessUcsRTask handles apart from the plain property matches.
            /// </summary>
            public const ulong ARGS_PARAM_HIERARCHY = 1uL << 16;
            public const ulong ARGS_PARAM_FILTER = 1uL << 17;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 1uL << 18;

            /// <summary>
            /// The Component of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public string Component { get; set; }

			/// <summary>
            /// The CntrlId of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public string CntrlId { get; set; }

			/// <summary>
            /// The Description of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public string Description { get; set; }

			/// <summary>
            /// The DeviceId of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public string DeviceId { get; set; }

			/// <summary>
            /// The Dn of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public string Dn { get; set; }

			/// <summary>
            /// The ErrorDescription of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public string ErrorDescription { get; set; }

			/// <summary>
            /// The Id of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public uint Id { get; set; }

			/// <summary>
            /// The MacAddr of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public string MacAddr { get; set; }

			/// <summary>
            /// The NewVersion of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public string NewVersion { get; set; }

			/// <summary>
            /// The RunningVersion of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public string RunningVersion { get; set; }

			/// <summary>
            /// The Slot of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public string Slot { get; set; }

			/// <summary>
            /// The SubDeviceId of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public string SubDeviceId { get; set; }

			/// <summary>
            /// The SubVendorId of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public string SubVendorId { get; set; }

			/// <summary>
            /// The UpdateStatus of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public string UpdateStatus { get; set; }

			/// <summary>
            /// The VendorId of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public string VendorId { get; set; }

			/// <summary>
            /// The VerifyStatus of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public string VerifyStatus { get; set; }

            /// <summary>
            /// The Hierarchy parameter of GetUcsManagedObject.
            /// </summary>
            public SwitchParameter Hierarchy { get; set; }

            /// <summary>
            /// The filter of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public string Filter { get; set; }

            /// <summary>
            /// The Xtra properties of the ImcHuuUpdateComponentStatus.
            /// </summary>
            public System.Collections.Hashtable XtraProperty { get; set; }
        }

        // constants
        private const string VERB = "Get";
        private const string NOUN = "ImcHuuUpdateComponentStatus";

        // data in member
		string component;
		string cntrlId;
		string description;
		string deviceId;
		string dn;
		string errorDescription;
		uint id;
		string macAddr;
		string newVersion;
		string runningVersion;
		string slot;
		string subDeviceId;
		string subVendorId;
		string updateStatus;
		string vendorId;
		string verifyStatus;

        /// <summary>
        /// Use the Hierarchy switch to deep search the child objects of matching ManagedObjects
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get { return hierarchy; }
            set { hierarchy = value; }
        }

        /// <summary>
        /// The filter of the ImcHuuUpdateComponentStatus.
        /// </summary>
        [Parameter]
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        /// <summary>
        /// The Xtra properties of the ImcHuuUpdateComponentStatus.
        /// </summary>
        [Parameter]
        public System.Collections.Hashtable XtraProperty
        {
            get { return xtraProperty; }
            set { xtraProperty = value; }
        }

        // extra data in member
        System.Management.Automation.SwitchParameter hierarchy;
        string filter;
        System.Collections.Hashtable xtraProperty;
        /// <summary>
        /// Returns CombineArgs. This fits ProcessUcsRTask, which takes an array of args objects and
        /// merges all of them into a single query rather than issuing one query per args object.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }
        /// <summary>
        /// Builds one filter for the huuUpdateComponentStatus class from every args object and
        /// sends it in a single ConfigResolveClass request. Within one args object all conditions
        /// must hold (AndFilter), and across args objects any one group may match (OrFilter). For
        /// two inputs, one with Slot "1" and one with Dn "x", the query becomes slot = "1" OR dn =
        /// "x".
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Collects the per-args condition groups; it stays empty when no args object has any
            // bound matching parameter.
            OrFilter filters = new OrFilter();
            foreach (GetImcHuuUpdateComponentStatusArgs args in cmdletArgs)
            {
                // Holds every condition of the current args object. Each bound property adds one
                // EqFilter that compares the lower-camel-case property name with the value as a
                // string.
                AndFilter filter = new AndFilter();
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_CNTRL_ID))
                {
                    // CntrlId is checked before Component; the order of children in the AND does
                    // not change which objects match.
                    filter.AddChild(new EqFilter { Class="huuUpdateComponentStatus", Property = "cntrlId", Value = args.CntrlId.ToString() });
                }
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_COMPONENT))
                {
                    filter.AddChild(new EqFilter { Class="huuUpdateComponentStatus", Property = "component", Value = args.Component.ToString() });
                }
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_DESCRIPTION))
                {
                    filter.AddChild(new EqFilter { Class="huuUpdateComponentStatus", Property = "description", Value = args.Description.ToString() });
                }
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_DEVICE_ID))
                {
                    filter.AddChild(new EqFilter { Class="huuUpdateComponentStatus", Property = "deviceId", Value = args.DeviceId.ToString() });
                }
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_DN))
                {
                    filter.AddChild(new EqFilter { Class="huuUpdateComponentStatus", Property = "dn", Value = args.Dn.ToString() });
                }
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_ERROR_DESCRIPTION))
                {
                    filter.AddChild(new EqFilter { Class="huuUpdateComponentStatus", Property = "errorDescription", Value = args.ErrorDescription.ToString() });
                }
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_ID))
                {
                    // Id is a uint, so its decimal text is compared; for example, 7 becomes "7".
                    // Because only the bit decides, binding -Id 0 still adds a condition for "0".
                    filter.AddChild(new EqFilter { Class="huuUpdateComponentStatus", Property = "id", Value = args.Id.ToString() });
                }
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_MAC_ADDR))
                {
                    filter.AddChild(new EqFilter { Class="huuUpdateComponentStatus", Property = "macAddr", Value = args.MacAddr.ToString() });
                }
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_NEW_VERSION))
                {
                    filter.AddChild(new EqFilter { Class="huuUpdateComponentStatus", Property = "newVersion", Value = args.NewVersion.ToString() });
                }
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_RUNNING_VERSION))
                {
                    filter.AddChild(new EqFilter { Class="huuUpdateComponentStatus", Property = "runningVersion", Value = args.RunningVersion.ToString() });
                }
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_SLOT))
                {
                    filter.AddChild(new EqFilter { Class="huuUpdateComponentStatus", Property = "slot", Value = args.Slot.ToString() });
                }
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_SUB_DEVICE_ID))
                {
                    filter.AddChild(new EqFilter { Class="huuUpdateComponentStatus", Property = "subDeviceId", Value = args.SubDeviceId.ToString() });
                }
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_SUB_VENDOR_ID))
                {
                    filter.AddChild(new EqFilter { Class="huuUpdateComponentStatus", Property = "subVendorId", Value = args.SubVendorId.ToString() });
                }
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_UPDATE_STATUS))
                {
                    filter.AddChild(new EqFilter { Class="huuUpdateComponentStatus", Property = "updateStatus", Value = args.UpdateStatus.ToString() });
                }
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_VENDOR_ID))
                {
                    filter.AddChild(new EqFilter { Class="huuUpdateComponentStatus", Property = "vendorId", Value = args.VendorId.ToString() });
                }
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_VERIFY_STATUS))
                {
                    filter.AddChild(new EqFilter { Class="huuUpdateComponentStatus", Property = "verifyStatus", Value = args.VerifyStatus.ToString() });
                }
                // Each non-empty key of the hashtable becomes an extra equality condition on the
                // property named by CmdletUtils.FirstCharLower(k). A null value is compared as the
                // empty string, and empty keys are skipped.
                if ( args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    foreach (string k in args.XtraProperty.Keys)
                    {
                        if (!string.IsNullOrEmpty(k))
                        {
                            filter.AddChild(new EqFilter { Class = "huuUpdateComponentStatus", 
                                Property = CmdletUtils.FirstCharLower(k), 
                                Value = (args.XtraProperty[k] == null? "" : args.XtraProperty[k].ToString()) });
                        }
                    }
                }
                // The free-form filter text is turned into a filter tree for this class and passed
                // through FixFilter for the same class. It is then ANDed with the other conditions
                // as one child, whatever its own inner shape.
                if (args.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter f = CmdletUtils.ConvertToAbstractFilter(args.Filter, "huuUpdateComponentStatus");
                    CmdletUtils.FixFilter(f, "huuUpdateComponentStatus");
                    filter.AddChild(f);
                }
                // With two or more conditions, the AND is kept and handed to
                // HandleFilterMaxComponentLimit, and its result goes into the OR. With exactly one
                // condition, the AND wrapper is dropped and the lone child goes straight into the
                // OR. With none, this args object adds nothing.
                if(filter.GetChildCount() > 1)
                {
                    filters.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, filter));
                }
                else if (filter.GetChildCount() == 1)
                {
                    foreach( AbstractFilter child in filter.GetChild<AbstractFilter>())
                    {
                        filters.AddChild (child);
                    }
                }
            }
            

            // f1 stays null when the OR collected nothing, and that null is what
            // ConfigResolveClass receives as its filter argument.
            FilterFilter f1 = null;

            // Applies the same collapse one level up. Several alternatives go through
            // HandleFilterMaxComponentLimit as one OR inside the FilterFilter, while a single
            // alternative is placed in the FilterFilter directly, without an OR around it.
            if (filters.GetChildCount() > 1)
            {
                f1 = new FilterFilter();
                f1.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, filters));
            }
            else if (filters.GetChildCount() == 1)
            {
                f1 = new FilterFilter();
                foreach (AbstractFilter child in filters.GetChild<AbstractFilter>())
                {
                    f1.AddChild(child);
                }
            }
            // Hierarchy is read only from the first args object, so its bit decides the hierarchy
            // flag for the whole combined query even when later args objects differ.
            GetImcHuuUpdateComponentStatusArgs getImcHuuUpdateComponentStatusArgs = cmdletArgs[0] as GetImcHuuUpdateComponentStatusArgs;
            // The class name, the combined filter, the hierarchy flag as the text "true" or
            // "false", and cb.DumpXml all go into one ConfigResolveClass call.
            var r = MethodFactory.ConfigResolveClass(hUcs, "huuUpdateComponentStatus", f1, getImcHuuUpdateComponentStatusArgs.IsBound(GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_HIERARCHY)? "true" : "false", cb.DumpXml);
           
            // The response r, together with the task, handle and cb, goes to
            // HandleConfigResolveClass typed as HuuUpdateComponentStatus, so turning the response
            // into output happens there and not in this method.
            CmdletUtils.HandleConfigResolveClass<HuuUpdateComponentStatus>(task, hUcs, r, cb);
		}
        // Parameters member
        [Parameter(Position = 1)]
        [ValidateLength(0, 510)]
		public string Component
        {
            // Component is the only parameter here with a Position, so it can be given without its
            // name. ValidateLength rejects text over 510 characters before the setter runs.
            get { return component; }
            set { component = value; }
        }

        /// <summary>
        /// CntrlId and the other text parameters below share the 0 to 510 length check. An empty
        /// string passes that check and, once bound, is matched as an empty value.
        /// </summary>
        [Parameter]
        [ValidateLength(0, 510)]
		public string CntrlId
        {
            get { return cntrlId; }
            set { cntrlId = value; }
        }

        [ValidateLength(0, 510)]
        [Parameter]
		public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [ValidateLength(0, 510)]
        [Parameter]
		public string DeviceId
        {
            get { return deviceId; }
            set { deviceId = value; }
        }

        /// <summary>
        /// Dn has a tighter limit of 255 characters, which ValidateLength enforces at binding time.
        /// </summary>
        [Parameter]
        [ValidateLength(0, 255)]
        [DnAttribute]
		public string Dn
        {
            get { return dn; }
            set { dn = value; }
        }

        [Parameter]
        [ValidateLength(0, 510)]
		public string ErrorDescription
        {
            get { return errorDescription; }
            set { errorDescription = value; }
        }

        /// <summary>
        /// Id has no length check. PowerShell rejects values that cannot convert to uint, such as
        /// negatives, before the setter runs.
        /// </summary>
        [Parameter]
		public uint Id
        {
            get { return id; }
            set { id = value; }
        }

        [ValidateLength(0, 510)]
        [Parameter]
		public string MacAddr
        {
            get { return macAddr; }
            set { macAddr = value; }
        }

        [ValidateLength(0, 510)]
        [Parameter]
		public string NewVersion
        {
            get { return newVersion; }
            set { newVersion = value; }
        }

        [Parameter]
        [ValidateLength(0, 510)]
		public string RunningVersion
        {
            get { return runningVersion; }
            set { runningVersion = value; }
        }

        [Parameter]
        [ValidateLength(0, 510)]
		public string Slot
        {
            get { return slot; }
            set { slot = value; }
        }

        [Parameter]
        [ValidateLength(0, 510)]
		public string SubDeviceId
        {
            get { return subDeviceId; }
            set { subDeviceId = value; }
        }

        [Parameter]
        [ValidateLength(0, 510)]
		public string SubVendorId
        {
            get { return subVendorId; }
            set { subVendorId = value; }
        }

        [Parameter]
        [ValidateLength(0, 510)]
		public string UpdateStatus
        {
            get { return updateStatus; }
            set { updateStatus = value; }
        }

        [ValidateLength(0, 510)]
        [Parameter]
		public string VendorId
        {
            get { return vendorId; }
            set { vendorId = value; }
        }

        [Parameter]
        [ValidateLength(0, 510)]
		public string VerifyStatus
        {
            get { return verifyStatus; }
            set { verifyStatus = value; }
        }


        
        // creates a new UcsRCmdletArgs object
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            // The static ProcessUcsRTask cannot reach this instance's fields, so each parameter
            // the user actually bound is copied into a fresh args object together with its bit.
            // Unbound parameters leave both the property default and the bit clear, and
            // ProcessUcsRTask then ignores them.
            GetImcHuuUpdateComponentStatusArgs cmdletArgs = new GetImcHuuUpdateComponentStatusArgs();
            // The parameter set name travels with the args; this cmdlet declares "All" as its
            // default set.
            cmdletArgs.ParameterSetName = ParameterSetName;
            if (IsBound("Component"))
            {
                cmdletArgs.Component = this.component;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_COMPONENT;
            }
            if (IsBound("CntrlId"))
            {
                cmdletArgs.CntrlId = this.cntrlId;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_CNTRL_ID;
            }
            if (IsBound("Description"))
            {
                cmdletArgs.Description = this.description;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_DESCRIPTION;
            }
            if (IsBound("DeviceId"))
            {
                cmdletArgs.DeviceId = this.deviceId;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_DEVICE_ID;
            }
            if (IsBound("Dn"))
            {
                cmdletArgs.Dn = this.dn;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_DN;
            }
            if (IsBound("ErrorDescription"))
            {
                cmdletArgs.ErrorDescription = this.errorDescription;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_ERROR_DESCRIPTION;
            }
            if (IsBound("Id"))
            {
                cmdletArgs.Id = this.id;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_ID;
            }
            if (IsBound("MacAddr"))
            {
                cmdletArgs.MacAddr = this.macAddr;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_MAC_ADDR;
            }
            if (IsBound("NewVersion"))
            {
                cmdletArgs.NewVersion = this.newVersion;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_NEW_VERSION;
            }
            if (IsBound("RunningVersion"))
            {
                cmdletArgs.RunningVersion = this.runningVersion;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_RUNNING_VERSION;
            }
            if (IsBound("Slot"))
            {
                cmdletArgs.Slot = this.slot;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_SLOT;
            }
            if (IsBound("SubDeviceId"))
            {
                cmdletArgs.SubDeviceId = this.subDeviceId;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_SUB_DEVICE_ID;
            }
            if (IsBound("SubVendorId"))
            {
                cmdletArgs.SubVendorId = this.subVendorId;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_SUB_VENDOR_ID;
            }
            if (IsBound("UpdateStatus"))
            {
                cmdletArgs.UpdateStatus = this.updateStatus;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_UPDATE_STATUS;
            }
            if (IsBound("VendorId"))
            {
                cmdletArgs.VendorId = this.vendorId;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_VENDOR_ID;
            }
            if (IsBound("VerifyStatus"))
            {
                cmdletArgs.VerifyStatus = this.verifyStatus;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_VERIFY_STATUS;
            }            
            // Hierarchy, Filter and XtraProperty are copied the same way. Their bits 16 to 18 let
            // ProcessUcsRTask tell an omitted switch, filter or hashtable from a bound one.
            if (IsBound("Hierarchy"))
            {
                cmdletArgs.Hierarchy = this.hierarchy;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                cmdletArgs.Filter = this.filter;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                cmdletArgs.XtraProperty = this.xtraProperty;
                cmdletArgs.BoundParameters |= GetImcHuuUpdateComponentStatusArgs.ARGS_PARAM_XTRA_PROPERTY;
            }

            return cmdletArgs;
        }

        // specify the target ImcHandle
        protected override ImcHandle[] DeductImcHandle()
        {
            return null;
        }

        // executed in a separate thread
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            // Forwards the task, the handle and the whole args array, together with the inherited
            // cb, to the static ProcessUcsRTask, which does all the query building.
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
