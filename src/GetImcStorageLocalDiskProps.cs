/*
 * Queries one connection for objects of class "storageLocalDiskProps" and emits them as
 * StorageLocalDiskProps results. GetCmdletArgs copies each bound parameter into a
 * GetImcStorageLocalDiskPropsArgs object and sets a matching bit in its BoundParameters mask.
 * ProcessUcsRCheck asks for the CombineArgs task type, and ProcessUcsRTask then receives an array
 * of such args objects. For each one it builds an AND of equality tests, dn-prefix wildcard tests
 * and a user filter. It ORs those per-args branches together, wraps the result in a FilterFilter,
 * and sends one ConfigResolveClass request whose reply goes to
 * CmdletUtils.HandleConfigResolveClass. DeductImcHandle takes the connection from a piped
 * StorageController or StorageLocalDisk when either carries a handle.
 */
using System;
using System.Collections;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Text.RegularExpressions;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// Gets storage local disk props.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcStorageLocalDiskProps", DefaultParameterSetName = "All")]
    [OutputType(typeof(StorageLocalDiskProps), typeof(ManagedObject))]
    public class GetImcStorageLocalDiskProps : UcsRConnCmdlet
    {
        /// <summary>
        /// These hold the same verb and noun as the Cmdlet attribute above.
        /// </summary>
        private const string VERB = VerbsCommon.Get;
        private const string NOUN = "ImcStorageLocalDiskProps";

        /// <summary>
        /// This is mandatory in the StorageController parameter set and accepts pipeline input. Its
        /// Dn becomes the parent prefix for the dn wildcard test in ProcessUcsRTask, and its handle
        /// is tried first by DeductImcHandle.
        /// </summary>
        [Parameter(ParameterSetName = GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_SET_STORAGE_CONTROLLER, Mandatory = true, ValueFromPipeline = true)] 
        public StorageController StorageController { get; set; }
        
        /// <summary>
        /// This is mandatory in the StorageLocalDisk parameter set and accepts pipeline input. Its
        /// Dn is used as the parent prefix in the same way as a controller's Dn. DeductImcHandle
        /// consults it only when no controller handle is found.
        /// </summary>
        [Parameter(ParameterSetName = GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_SET_STORAGE_LOCAL_DISK, Mandatory = true, ValueFromPipeline = true)] 
        public StorageLocalDisk StorageLocalDisk { get; set; }
        
        /// <summary>
        /// This exists only in the StorageController parameter set. When it is bound, a second dn
        /// pattern is added that keeps only objects exactly one level below the controller.
        /// </summary>
        [Parameter(ParameterSetName = GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_SET_STORAGE_CONTROLLER)] 
        public SwitchParameter LimitScope { get; set; }
        
        /// <summary>
        /// Each property parameter from here down, once bound, becomes an exact EqFilter on the
        /// matching camel-case attribute of storageLocalDiskProps. ValidateLength(0, 510) lets an
        /// empty string through, and that yields a test against an empty value.
        /// </summary>
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string BlockCount { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)]
        public string BlockSize  { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string BootDrive { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string CoercedSize { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string DeviceId { get; set; }
        
        /// <summary>
        /// Dn is capped at 255 characters, unlike the 510 limit on the other strings. It is matched
        /// exactly with an EqFilter. That test is independent of the parent-prefix wildcard, so
        /// when both are present an object must satisfy both.
        /// </summary>
        [Dn()]
        [Parameter()]
        [ValidateLength(0, 255)]
        public string Dn { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string EnclosureDeviceId { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string Health { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string InterfaceType { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string LinkSpeed { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)]
        public string MediaErrorCount { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string MediaType { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)]
        public string NonCoercedSize { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string OtherErrorCount { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string PdStatus { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string PhysicalDrive { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string PowerState { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string PredictiveFailureCount { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string RawSize { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string SasAddress0 { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string SasAddress1 { get; set; }
        
        [Parameter()]
        [ValidateLength(0, 510)] 
        public string SequenceNumber { get; set; }
        
        /// <summary>
        /// Only whether this switch is bound is recorded. ProcessUcsRTask checks the bound bit and
        /// turns it into the "true"/"false" hierarchy argument of ConfigResolveClass; the switch's
        /// own value is not read.
        /// </summary>
        [Parameter()] 
        public SwitchParameter Hierarchy { get; set; }
        
        /// <summary>
        /// This is a filter expression string. ProcessUcsRTask converts it with
        /// CmdletUtils.ConvertToAbstractFilter and ANDs it with the other conditions for the same
        /// args object.
        /// </summary>
        [Parameter()] 
        public string Filter { get; set; }
        
        /// <summary>
        /// Each entry adds an equality test on an attribute named by its key, for attributes that
        /// have no parameter of their own. A null value is compared as an empty string.
        /// </summary>
        [Parameter()] 
        public Hashtable XtraProperty { get; set; }

        #region UcsRConnCmdlet CheckProcess
        /// <summary>
        /// This returns CombineArgs whatever the handle or arguments, so the arguments are handled
        /// together in one ProcessUcsRTask call rather than one task per args object.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }
        #endregion

        #region UcsRConnCmdlet Impl
        /// <summary>
        /// This builds one combined filter from every args object and issues a single query for all
        /// of them. Each args object yields an AND branch with zero, one or several children.
        /// Branches with children are ORed, so an object is returned if it satisfies any branch.
        /// Hierarchy comes from the first args object only.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // This collects one branch per args object. An args object that adds no conditions
            // contributes nothing here.
            OrFilter orFilter = new OrFilter();
            
            foreach (var args in cmdletArgs)
            {
                // Each element is expected to be the args type built by GetCmdletArgs. The as-cast
                // gives null for any other type, and the member accesses below would then throw.
                var theArgs = args as GetImcStorageLocalDiskPropsArgs;
                // This stays null in the "All" parameter set, so no dn-prefix scoping is applied
                // there.
                String parentMoDn = null;

            // The "All" set matches no case here. Only a piped controller or local disk supplies a
            // parent dn.
            switch (theArgs.ParameterSetName)
            {
                case GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_SET_STORAGE_CONTROLLER:
                    parentMoDn = theArgs.StorageController.Dn;
                break;
                case GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_SET_STORAGE_LOCAL_DISK:
                    parentMoDn = theArgs.StorageLocalDisk.Dn;
                break;
            }

                // Every condition added for this args object must hold together. Example: binding
                // BlockSize "512" and Health "Good" gives AND(blockSize=512, health=Good).
                var filter = new AndFilter();
                // IsBound tests the bit that GetCmdletArgs set. A parameter that was never bound
                // is skipped, even when its property holds a value.
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_BLOCK_COUNT))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "blockCount",
                        Value = theArgs.BlockCount.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_BLOCK_SIZE))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "blockSize",
                        Value = theArgs.BlockSize.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_BOOT_DRIVE))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "bootDrive",
                        Value = theArgs.BootDrive.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_COERCED_SIZE))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "coercedSize",
                        Value = theArgs.CoercedSize.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_DEVICE_ID))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "deviceId",
                        Value = theArgs.DeviceId.ToString(),
                    });
                }
                // This is an exact match on the whole dn string. It is separate from the
                // regular-expression prefix test added further down.
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_DN))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "dn",
                        Value = theArgs.Dn.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_ENCLOSURE_DEVICE_ID))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "enclosureDeviceId",
                        Value = theArgs.EnclosureDeviceId.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_HEALTH))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "health",
                        Value = theArgs.Health.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_INTERFACE_TYPE))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "interfaceType",
                        Value = theArgs.InterfaceType.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_LINK_SPEED))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "linkSpeed",
                        Value = theArgs.LinkSpeed.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_MEDIA_ERROR_COUNT))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "mediaErrorCount",
                        Value = theArgs.MediaErrorCount.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_MEDIA_TYPE))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "mediaType",
                        Value = theArgs.MediaType.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_NON_COERCED_SIZE))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "nonCoercedSize",
                        Value = theArgs.NonCoercedSize.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_OTHER_ERROR_COUNT))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "otherErrorCount",
                        Value = theArgs.OtherErrorCount.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_PD_STATUS))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "pdStatus",
                        Value = theArgs.PdStatus.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_PHYSICAL_DRIVE))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "physicalDrive",
                        Value = theArgs.PhysicalDrive.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_POWER_STATE))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "powerState",
                        Value = theArgs.PowerState.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_PREDICTIVE_FAILURE_COUNT))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "predictiveFailureCount",
                        Value = theArgs.PredictiveFailureCount.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_RAW_SIZE))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "rawSize",
                        Value = theArgs.RawSize.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_SAS_ADDRESS0))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "sasAddress0",
                        Value = theArgs.SasAddress0.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_SAS_ADDRESS1))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "sasAddress1",
                        Value = theArgs.SasAddress1.ToString(),
                    });
                }
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_SEQUENCE_NUMBER))
                {
                    filter.AddChild(new EqFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "sequenceNumber",
                        Value = theArgs.SequenceNumber.ToString(),
                    });
                }
            // Keys are read with a string cast in the foreach, so a non-string key throws
            // InvalidCastException. An empty-string key is skipped. Each key is passed through
            // CmdletUtils.FirstCharLower to form the attribute name.
            if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_XTRA_PROPERTY))
            {
                foreach (string key in theArgs.XtraProperty.Keys)
                {
                    if (!String.IsNullOrEmpty(key))
                    {
                        filter.AddChild(new EqFilter
                        {
                            Class = "storageLocalDiskProps",
                            Property = CmdletUtils.FirstCharLower(key),
                            Value = theArgs.XtraProperty[key] == null ? "" : theArgs.XtraProperty[key].ToString(),
                        });
                    }
                }
            }

                // The value is built as a regular expression anchored at the start. Regex.Escape
                // makes characters such as "." or "[" in the parent dn literal. Example: parent
                // "sys/a.b" gives "^sys/a\.b/", which matches any object whose dn lies anywhere
                // below that parent.
                if (!String.IsNullOrEmpty(parentMoDn))
                {
                    filter.AddChild(new WcardFilter
                    {
                        Class = "storageLocalDiskProps",
                        Property = "dn",
                        Value = "^" + Regex.Escape(parentMoDn) + "/",
                    });
                    // "[^/]+$" allows exactly one more dn segment with no slash. With parent "p",
                    // "^p/[^/]+$" matches "p/d-1" but not "p/d-1/x". Both patterns are ANDed, so
                    // this one narrows the first.
                    if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_LIMIT_SCOPE))
                    {
                        filter.AddChild(new WcardFilter
                        {
                            Class = "storageLocalDiskProps",
                            Property = "dn",
                            Value = "^" + Regex.Escape(parentMoDn) + "/[^/]+$",
                        });
                    }
                }
                // The converted filter is fixed up for the class with FixFilter. It is added as a
                // single child, so it is ANDed with the parameter conditions above.
                if (theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter f = CmdletUtils.ConvertToAbstractFilter(theArgs.Filter, "storageLocalDiskProps");
                    CmdletUtils.FixFilter(f, "storageLocalDiskProps");
                    filter.AddChild(f);
                }
                // With several children, the whole AND goes through
                // CmdletUtils.HandleFilterMaxComponentLimit before joining the OR. With exactly
                // one child, that child is added directly so no one-member AND is sent. With none,
                // this args object adds nothing.
                if (filter.GetChildCount() > 1)
                {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, filter));
                }
                else if (filter.GetChildCount() == 1)
                {
                    foreach (AbstractFilter f in filter.GetChild<AbstractFilter>())
                    {
                        orFilter.AddChild(f);
                    }
                }
            }

            {
                // This remains null when no args object produced a condition, and it is passed to
                // ConfigResolveClass as null.
                FilterFilter ff = null;
                // This mirrors the per-args step. Two or more branches are sent through
                // HandleFilterMaxComponentLimit as one OR, while a single branch is placed in the
                // FilterFilter directly without an OR wrapper.
                if (orFilter.GetChildCount() > 1)
                {
                    ff = new FilterFilter();
                    ff.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
                }
                else if (orFilter.GetChildCount() == 1)
                {
                    ff = new FilterFilter();
                    foreach (AbstractFilter f in orFilter.GetChild<AbstractFilter>())
                    {
                        ff.AddChild(f);
                    }
                }

                {
                    // Only the first args object decides Hierarchy. A Hierarchy binding on later
                    // pipeline items does not change the request.
                    var theArgs = cmdletArgs[0] as GetImcStorageLocalDiskPropsArgs;
                    
                    {
                        // One request is made for the class "storageLocalDiskProps" with the
                        // combined filter, the hierarchy flag as the text "true" or "false", and
                        // the control block's DumpXml setting.
                        ConfigResolveClass cfgResCls = MethodFactory.ConfigResolveClass(
                            hUcs,
                            "storageLocalDiskProps",
                            ff,
                            theArgs.IsBound(GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false",
                            cb.DumpXml);
                        // The reply is handed to the shared handler, typed as
                        // StorageLocalDiskProps, together with the task and the control block.
                        CmdletUtils.HandleConfigResolveClass<StorageLocalDiskProps>(
                            task,
                            hUcs,
                            cfgResCls,
                            cb);
                    }
                }
            }
        }
        #endregion

        #region UcsRConnCmdlet Override
        /// <summary>
        /// This copies each bound cmdlet parameter into a fresh args object and ORs its bit into
        /// BoundParameters. Example: binding BlockSize and Health sets bits 0x10 and 0x400.
        /// ParameterSetName is copied so that ProcessUcsRTask's switch can tell which piped object
        /// holds the parent dn.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            var cmdletArgs = new GetImcStorageLocalDiskPropsArgs();
            cmdletArgs.ParameterSetName = ParameterSetName;
            // The strings given to IsBound must equal the property names exactly. A misspelt name
            // silently leaves that parameter out of the query.
            if (IsBound("StorageController"))
            {
                cmdletArgs.StorageController = StorageController;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_STORAGE_CONTROLLER;
            }
            if (IsBound("StorageLocalDisk"))
            {
                cmdletArgs.StorageLocalDisk = StorageLocalDisk;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_STORAGE_LOCAL_DISK;
            }
            if (IsBound("LimitScope"))
            {
                cmdletArgs.LimitScope = LimitScope;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_LIMIT_SCOPE;
            }
            if (IsBound("BlockCount"))
            {
                cmdletArgs.BlockCount = BlockCount;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_BLOCK_COUNT;
            }
            if (IsBound("BlockSize"))
            {
                cmdletArgs.BlockSize = BlockSize;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_BLOCK_SIZE;
            }
            if (IsBound("BootDrive"))
            {
                cmdletArgs.BootDrive = BootDrive;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_BOOT_DRIVE;
            }
            if (IsBound("CoercedSize"))
            {
                cmdletArgs.CoercedSize = CoercedSize;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_COERCED_SIZE;
            }
            if (IsBound("DeviceId"))
            {
                cmdletArgs.DeviceId = DeviceId;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_DEVICE_ID;
            }
            if (IsBound("Dn"))
            {
                cmdletArgs.Dn = Dn;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_DN;
            }
            if (IsBound("EnclosureDeviceId"))
            {
                cmdletArgs.EnclosureDeviceId = EnclosureDeviceId;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_ENCLOSURE_DEVICE_ID;
            }
            if (IsBound("Health"))
            {
                cmdletArgs.Health = Health;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_HEALTH;
            }
            if (IsBound("InterfaceType"))
            {
                cmdletArgs.InterfaceType = InterfaceType;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_INTERFACE_TYPE;
            }
            if (IsBound("LinkSpeed"))
            {
                cmdletArgs.LinkSpeed = LinkSpeed;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_LINK_SPEED;
            }
            if (IsBound("MediaErrorCount"))
            {
                cmdletArgs.MediaErrorCount = MediaErrorCount;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_MEDIA_ERROR_COUNT;
            }
            if (IsBound("MediaType"))
            {
                cmdletArgs.MediaType = MediaType;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_MEDIA_TYPE;
            }
            if (IsBound("NonCoercedSize"))
            {
                cmdletArgs.NonCoercedSize = NonCoercedSize;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_NON_COERCED_SIZE;
            }
            if (IsBound("OtherErrorCount"))
            {
                cmdletArgs.OtherErrorCount = OtherErrorCount;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_OTHER_ERROR_COUNT;
            }
            if (IsBound("PdStatus"))
            {
                cmdletArgs.PdStatus = PdStatus;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_PD_STATUS;
            }
            if (IsBound("PhysicalDrive"))
            {
                cmdletArgs.PhysicalDrive = PhysicalDrive;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_PHYSICAL_DRIVE;
            }
            if (IsBound("PowerState"))
            {
                cmdletArgs.PowerState = PowerState;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_POWER_STATE;
            }
            if (IsBound("PredictiveFailureCount"))
            {
                cmdletArgs.PredictiveFailureCount = PredictiveFailureCount;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_PREDICTIVE_FAILURE_COUNT;
            }
            if (IsBound("RawSize"))
            {
                cmdletArgs.RawSize = RawSize;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_RAW_SIZE;
            }
            if (IsBound("SasAddress0"))
            {
                cmdletArgs.SasAddress0 = SasAddress0;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_SAS_ADDRESS0;
            }
            if (IsBound("SasAddress1"))
            {
                cmdletArgs.SasAddress1 = SasAddress1;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_SAS_ADDRESS1;
            }
            if (IsBound("SequenceNumber"))
            {
                cmdletArgs.SequenceNumber = SequenceNumber;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_SEQUENCE_NUMBER;
            }
            if (IsBound("Hierarchy"))
            {
                cmdletArgs.Hierarchy = Hierarchy;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                cmdletArgs.Filter = Filter;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                cmdletArgs.XtraProperty = XtraProperty;
                cmdletArgs.BoundParameters |= GetImcStorageLocalDiskPropsArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return cmdletArgs;
        }

        /// <summary>
        /// The controller's handle wins when both piped objects carry one. The local disk is tried
        /// next, and null is returned when neither has a handle.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if (null != StorageController && null != StorageController.GetHandle())
            {
                return new ImcHandle[] { StorageController.GetHandle() };
            }
            if (null != StorageLocalDisk && null != StorageLocalDisk.GetHandle())
            {
                return new ImcHandle[] { StorageLocalDisk.GetHandle() };
            }

            return null;
        }

        /// <summary>
        /// This forwards to the static worker together with the control block cb, which provides
        /// DumpXml and is passed on to the result handler.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
        #endregion

        /// <summary>
        /// This holds a snapshot of one invocation's bound parameters. The BoundParameters mask
        /// records which properties are meaningful.
        /// </summary>
        protected class GetImcStorageLocalDiskPropsArgs : UcsRCmdletArgs
        {
        /// <summary>
        /// These strings must equal the parameter set names in the Parameter attributes and the
        /// cmdlet's DefaultParameterSetName, because ProcessUcsRTask switches on them.
        /// </summary>
        public const string ARGS_PARAM_SET_ALL = "All";
        public const string ARGS_PARAM_SET_STORAGE_CONTROLLER = "StorageController";
        public const string ARGS_PARAM_SET_STORAGE_LOCAL_DISK = "StorageLocalDisk";
/// <summary>
/// Each flag is a distinct power of two, from 0x1 up to 0x8000000, one per parameter, so they can
/// be ORed into a single mask. A new parameter needs the next unused bit plus matching code in both
/// GetCmdletArgs and ProcessUcsRTask.
/// </summary>
public const ulong ARGS_PARAM_STORAGE_CONTROLLER = (UInt64)0x1;
public const ulong ARGS_PARAM_STORAGE_LOCAL_DISK = (UInt64)0x2;
public const ulong ARGS_PARAM_LIMIT_SCOPE = (UInt64)0x4;
public const ulong ARGS_PARAM_BLOCK_COUNT = (UInt64)0x8;
public const ulong ARGS_PARAM_BLOCK_SIZE = (UInt64)0x10;
public const ulong ARGS_PARAM_BOOT_DRIVE = (UInt64)0x20;
public const ulong ARGS_PARAM_COERCED_SIZE = (UInt64)0x40;
public const ulong ARGS_PARAM_DEVICE_ID = (UInt64)0x80;
public const ulong ARGS_PARAM_DN = (UInt64)0x100;
public const ulong ARGS_PARAM_ENCLOSURE_DEVICE_ID = (UInt64)0x200;
public const ulong ARGS_PARAM_HEALTH = (UInt64)0x400;
public const ulong ARGS_PARAM_INTERFACE_TYPE = (UInt64)0x800;
public const ulong ARGS_PARAM_LINK_SPEED = (UInt64)0x1000;
public const ulong ARGS_PARAM_MEDIA_ERROR_COUNT = (UInt64)0x2000;
public const ulong ARGS_PARAM_MEDIA_TYPE = (UInt64)0x4000;
public const ulong ARGS_PARAM_NON_COERCED_SIZE = (UInt64)0x8000;
public const ulong ARGS_PARAM_OTHER_ERROR_COUNT = (UInt64)0x10000;
public const ulong ARGS_PARAM_PD_STATUS = (UInt64)0x20000;
public const ulong ARGS_PARAM_PHYSICAL_DRIVE = (UInt64)0x40000;
public const ulong ARGS_PARAM_POWER_STATE = (UInt64)0x80000;
public const ulong ARGS_PARAM_PREDICTIVE_FAILURE_COUNT = (UInt64)0x100000;
public const ulong ARGS_PARAM_RAW_SIZE = (UInt64)0x200000;
public const ulong ARGS_PARAM_SAS_ADDRESS0 = (UInt64)0x400000;
public const ulong ARGS_PARAM_SAS_ADDRESS1 = (UInt64)0x800000;
public const ulong ARGS_PARAM_SEQUENCE_NUMBER = (UInt64)0x1000000;
public const ulong ARGS_PARAM_HIERARCHY = (UInt64)0x2000000;
public const ulong ARGS_PARAM_FILTER = (UInt64)0x4000000;
public const ulong ARGS_PARAM_XTRA_PROPERTY = (UInt64)0x8000000;

            /// <summary>
            /// These properties mirror the cmdlet parameters. Each one is set only when its bit is
            /// set in BoundParameters.
            /// </summary>
            public StorageController StorageController { get; set; }
            
            public StorageLocalDisk StorageLocalDisk { get; set; }
            
            /// <summary>
            /// Only this value's bound bit is consulted. The switch value itself is carried along
            /// but not read by ProcessUcsRTask.
            /// </summary>
            public SwitchParameter LimitScope { get; set; }
            
            public string BlockCount { get; set; }
            
            public string BlockSize { get; set; }
            
            public string BootDrive { get; set; }
            
            public string CoercedSize { get; set; }
            
            public string DeviceId { get; set; }
            
            public string Dn { get; set; }
            
            public string EnclosureDeviceId { get; set; }
            
            public string Health { get; set; }
            
            public string InterfaceType { get; set; }
            
            public string LinkSpeed { get; set; }
            
            public string MediaErrorCount { get; set; }
            
            public string MediaType { get; set; }
            
            public string NonCoercedSize { get; set; }
            
            public string OtherErrorCount { get; set; }
            
            public string PdStatus { get; set; }
            
            public string PhysicalDrive { get; set; }
            
            public string PowerState { get; set; }
            
            public string PredictiveFailureCount { get; set; }
            
            public string RawSize { get; set; }
            
            public string SasAddress0 { get; set; }
            
            public string SasAddress1 { get; set; }
            
            public string SequenceNumber { get; set; }
            
            public SwitchParameter Hierarchy { get; set; }
            
            public string Filter { get; set; }
            
            /// <summary>
            /// These entries are read key by key in ProcessUcsRTask, where each non-empty key
            /// becomes an extra equality test.
            /// </summary>
            public Hashtable XtraProperty { get; set; }
        }
    }
}
