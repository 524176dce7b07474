/*
 * Implements a PowerShell Get cmdlet that queries StorageFlexFlashPhysicalDrive objects through an
 * ImcHandle. PowerShell binds parameters into private fields. GetCmdletArgs copies each bound
 * parameter into a GetImcStorageFlexFlashPhysicalDriveArgs record and sets that parameter's bit in
 * BoundParameters. ProcessUcsRCheck asks for CombineArgs, and ProcessUcsRTask then turns each
 * record into an AND of equality, scope and free-form filters, joins those with OR, and wraps the
 * result in a FilterFilter. It sends one ConfigResolveClass request for the class
 * storageFlexFlashPhysicalDrive and hands the reply to CmdletUtils.HandleConfigResolveClass.
 * DeductImcHandle lets a piped controller supply the handle.
 */
using System;
using System.Management.Automation;
using System.Collections;
using Calranex.Imc;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// Retrieves StorageFlexFlashPhysicalDrive.
    /// </summary>
    /// <returns>
    /// ManagedObject:: GetImcStorageFlexFlashPhysicalDrive (void)
    /// </returns>
    /// <example>
    /// C:\PS> <c>Get-ImcStorageFlexFlashPhysicalDrive</c>
    /// Retrieves all the StorageFlexFlashPhysicalDrive Object.
    /// </example>
    [Cmdlet(VerbsCommon.Get, "ImcStorageFlexFlashPhysicalDrive", DefaultParameterSetName = "All")]
    [OutputType(typeof(StorageFlexFlashPhysicalDrive), typeof(ManagedObject))]
    public class GetImcStorageFlexFlashPhysicalDrive : UcsRConnCmdlet
    {
        /// <summary>
        /// VERB and NOUN match the verb and noun given in the Cmdlet attribute above.
        /// </summary>
        private const string VERB = "Get";
        private const string NOUN = "ImcStorageFlexFlashPhysicalDrive";
        
        #region Parameters
        /// <summary>
        /// Backing fields for the cmdlet parameters, written by PowerShell during binding.
        /// Filtering never reads them directly: GetCmdletArgs copies only the ones IsBound reports
        /// into the args record, and ProcessUcsRTask works from that record alone.
        /// </summary>
        private StorageFlexFlashController storageFlexFlashController;
        private string physicalDriveId;
        private string blockSize;
        private string capacity;
        private string cardMode;
        private string cardStatus;
        private string cardType;
        private string controller;
        private string dn;
        private string drivesEnabled;
        private string health;
        private string manufacturerDate;
        private string manufacturerId;
        private string oemId;
        private string partitionCount;
        private string passwordProtected;
        private string pdStatus;
        private string physicalDrive;
        private string productName;
        private string productRevision;
        private string raidRole;
        private string readErrorCount;
        private string readErrorThreshold;
        private string serialNumber;
        private string signature;
        private string slotNumber;
        private string syncMode;
        private string writeEnabled;
        private string writeErrorCount;
        private string writeErrorThreshold;
        /// <summary>
        /// Holds one invocation's bound parameters for ProcessUcsRTask. A property here is filled
        /// only when its parameter was bound, and the matching flag in BoundParameters records
        /// that. ProcessUcsRTask therefore tests the flags with IsBound instead of testing
        /// properties for null, so a bound empty string still counts as a criterion.
        /// </summary>
        protected class GetImcStorageFlexFlashPhysicalDriveArgs : UcsRCmdletArgs
        {
            #region Parameter Set Names
            /// <summary>
            /// These strings match DefaultParameterSetName in the Cmdlet attribute and the
            /// ParameterSetName on the StorageFlexFlashController parameter. GetCmdletArgs stores
            /// whichever set PowerShell chose in the record.
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_STORAGE_FLEX_FLASH_CONTROLLER = "StorageFlexFlashController";
            #endregion Parameter Set Names

            #region Bound Parameter Flags
            /// <summary>
            /// Each flag is a distinct power of two, so several can be ORed into BoundParameters
            /// and still be tested one by one. For example, binding Capacity and Dn gives 8 | 256 =
            /// 264, and testing 264 for ARGS_PARAM_HEALTH (1024) finds it clear.
            /// </summary>
            public const ulong ARGS_PARAM_STORAGE_FLEX_FLASH_CONTROLLER = 1ul;
            public const ulong ARGS_PARAM_PHYSICAL_DRIVE_ID = 2ul;
            public const ulong ARGS_PARAM_BLOCK_SIZE = 4ul;
            public const ulong ARGS_PARAM_CAPACITY = 8ul;
            public const ulong ARGS_PARAM_CARD_MODE = 16ul;
            public const ulong ARGS_PARAM_CARD_STATUS = 32ul;
            public const ulong ARGS_PARAM_CARD_TYPE = 64ul;
            public const ulong ARGS_PARAM_CONTROLLER = 128ul;
            public const ulong ARGS_PARAM_DN = 256ul;
            public const ulong ARGS_PARAM_DRIVES_ENABLED = 512ul;
            public const ulong ARGS_PARAM_HEALTH = 1024ul;
            public const ulong ARGS_PARAM_MANUFACTURER_DATE = 2048ul;
            public const ulong ARGS_PARAM_MANUFACTURER_ID = 4096ul;
            public const ulong ARGS_PARAM_OEM_ID = 8192ul;
            public const ulong ARGS_PARAM_PARTITION_COUNT = 16384ul;
            public const ulong ARGS_PARAM_PASSWORD_PROTECTED = 32768ul;
            public const ulong ARGS_PARAM_PD_STATUS = 65536ul;
            public const ulong ARGS_PARAM_PHYSICAL_DRIVE = 131072ul;
            public const ulong ARGS_PARAM_PRODUCT_NAME = 262144ul;
            public const ulong ARGS_PARAM_PRODUCT_REVISION = 524288ul;
            public const ulong ARGS_PARAM_RAID_ROLE = 1048576ul;
            public const ulong ARGS_PARAM_READ_ERROR_COUNT = 2097152ul;
            public const ulong ARGS_PARAM_READ_ERROR_THRESHOLD = 4194304ul;
            public const ulong ARGS_PARAM_SERIAL_NUMBER = 8388608ul;
            public const ulong ARGS_PARAM_SIGNATURE = 16777216ul;
            public const ulong ARGS_PARAM_SLOT_NUMBER = 33554432ul;
            public const ulong ARGS_PARAM_SYNC_MODE = 67108864ul;
            public const ulong ARGS_PARAM_WRITE_ENABLED = 134217728ul;
            public const ulong ARGS_PARAM_WRITE_ERROR_COUNT = 268435456ul;
            public const ulong ARGS_PARAM_WRITE_ERROR_THRESHOLD = 536870912ul;
            /// <summary>
            /// The last three flags are 2^30, 2^31 and 2^32. XTRA_PROPERTY no longer fits in 32
            /// bits, which is why every flag and BoundParameters mask is a ulong.
            /// </summary>
            public const ulong ARGS_PARAM_HIERARCHY = 1073741824ul;
            public const ulong ARGS_PARAM_FILTER = 2147483648ul;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 4294967296ul;
            #endregion Bound Parameter Flags

            /// <summary>
            /// These properties copy the cmdlet parameters one to one. A value is only meaningful
            /// when its flag is set in BoundParameters.
            /// </summary>
            public StorageFlexFlashController StorageFlexFlashController { get; set; }
            public string PhysicalDriveId { get; set; }
            public string BlockSize { get; set; }
            public string Capacity { get; set; }
            public string CardMode { get; set; }
            public string CardStatus { get; set; }
            public string CardType { get; set; }
            public string Controller { get; set; }
            public string Dn { get; set; }
            public string DrivesEnabled { get; set; }
            public string Health { get; set; }
            public string ManufacturerDate { get; set; }
            public string ManufacturerId { get; set; }
            public string OemId { get; set; }
            public string PartitionCount { get; set; }
            public string PasswordProtected { get; set; }
            public string PdStatus { get; set; }
            public string PhysicalDrive { get; set; }
            public string ProductName { get; set; }
            public string ProductRevision { get; set; }
            public string RaidRole { get; set; }
            public string ReadErrorCount { get; set; }
            public string ReadErrorThreshold { get; set; }
            public string SerialNumber { get; set; }
            public string Signature { get; set; }
            public string SlotNumber { get; set; }
            public string SyncMode { get; set; }
            public string WriteEnabled { get; set; }
            public string WriteErrorCount { get; set; }
            public string WriteErrorThreshold { get; set; }
            /// <summary>
            /// In ProcessUcsRTask, Hierarchy is read from the first record only. Filter is text
            /// parsed by CmdletUtils.ConvertToAbstractFilter. XtraProperty maps further attribute
            /// names to values that must match exactly.
            /// </summary>
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }
        #endregion Parameters

        #region Process UcsR Task
        /// <summary>
        /// Returns CombineArgs for any handle and record without looking at either. ProcessUcsRTask
        /// is written to take the whole array of records and merge them into a single query.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Builds one filter covering all records and runs a single class query. Each record
        /// becomes an AND of its criteria, and the records are ORed, so a drive is returned if it
        /// meets every criterion of at least one record. The foreach casts each record to
        /// GetImcStorageFlexFlashPhysicalDriveArgs, so a record of any other type throws. At least
        /// one record is needed because cmdletArgs[0] is read after the loop.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Gets one branch per record that set any criterion. For example, two piped records,
            // one with Health a and one with Health b and Capacity c, give OR(health=a,
            // AND(health=b, capacity=c)).
            OrFilter orFilter = new OrFilter();
            foreach (GetImcStorageFlexFlashPhysicalDriveArgs args in cmdletArgs)
            {
                // The scope dn comes only from a piped controller. In the All parameter set the
                // flag is clear, parentDn stays null, and no scope filter is added.
                string parentDn = null;
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_STORAGE_FLEX_FLASH_CONTROLLER))
                {
                    // If the controller's Dn is null or empty, the scope check further down is
                    // skipped and the query is not limited to that controller.
                    parentDn = args.StorageFlexFlashController.Dn;
                }
                // Each bound property below adds an exact-match EqFilter on the attribute of the
                // same lower-camel name. All children are ANDed, so the order of these checks only
                // sets the order of the children.
                AndFilter andFilter = new AndFilter();
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_BLOCK_SIZE))
                {
                    // A bound value is used as given. An empty string, which ValidateLength(0,
                    // 510) allows, adds a filter matching an empty attribute value; it is not
                    // skipped.
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "blockSize",
                        Value = args.BlockSize.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_CAPACITY))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "capacity",
                        Value = args.Capacity.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_CARD_MODE))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "cardMode",
                        Value = args.CardMode.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_CARD_STATUS))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "cardStatus",
                        Value = args.CardStatus.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_CARD_TYPE))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "cardType",
                        Value = args.CardType.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_CONTROLLER))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "controller",
                        Value = args.Controller.ToString()
                    }
                    );
                }
                // This is an exact match on the whole dn, unlike the prefix match on dn built from
                // a piped controller further down. Both can apply to the same record.
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_DN))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "dn",
                        Value = args.Dn.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_DRIVES_ENABLED))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "drivesEnabled",
                        Value = args.DrivesEnabled.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_HEALTH))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "health",
                        Value = args.Health.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_MANUFACTURER_DATE))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "manufacturerDate",
                        Value = args.ManufacturerDate.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_MANUFACTURER_ID))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "manufacturerId",
                        Value = args.ManufacturerId.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_OEM_ID))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "oemId",
                        Value = args.OemId.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_PARTITION_COUNT))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "partitionCount",
                        Value = args.PartitionCount.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_PASSWORD_PROTECTED))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "passwordProtected",
                        Value = args.PasswordProtected.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_PD_STATUS))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "pdStatus",
                        Value = args.PdStatus.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_PHYSICAL_DRIVE))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "physicalDrive",
                        Value = args.PhysicalDrive.ToString()
                    }
                    );
                }
                // PhysicalDriveId is the positional parameter. It is checked the same way as the
                // named parameters, and its position in this list has no effect on the result.
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_PHYSICAL_DRIVE_ID))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "physicalDriveId",
                        Value = args.PhysicalDriveId.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_PRODUCT_NAME))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "productName",
                        Value = args.ProductName.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_PRODUCT_REVISION))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "productRevision",
                        Value = args.ProductRevision.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_RAID_ROLE))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "raidRole",
                        Value = args.RaidRole.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_READ_ERROR_COUNT))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "readErrorCount",
                        Value = args.ReadErrorCount.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_READ_ERROR_THRESHOLD))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "readErrorThreshold",
                        Value = args.ReadErrorThreshold.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_SERIAL_NUMBER))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "serialNumber",
                        Value = args.SerialNumber.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_SIGNATURE))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "signature",
                        Value = args.Signature.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_SLOT_NUMBER))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "slotNumber",
                        Value = args.SlotNumber.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_SYNC_MODE))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "syncMode",
                        Value = args.SyncMode.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_WRITE_ENABLED))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "writeEnabled",
                        Value = args.WriteEnabled.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_WRITE_ERROR_COUNT))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "writeErrorCount",
                        Value = args.WriteErrorCount.ToString()
                    }
                    );
                }
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_WRITE_ERROR_THRESHOLD))
                {
                    andFilter.AddChild(new EqFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "writeErrorThreshold",
                        Value = args.WriteErrorThreshold.ToString()
                    }
                    );
                }
                // Adds one EqFilter per hashtable entry, with the key passed through
                // CmdletUtils.FirstCharLower to form the attribute name. The foreach casts each
                // key to string, so a non-string key throws InvalidCastException.
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    foreach (string key in args.XtraProperty.Keys)
                    {
                        // Null or empty keys add nothing. A null value is sent as an empty string,
                        // and any other value as its ToString() result.
                        if (!string.IsNullOrEmpty(key))
                        {
                            andFilter.AddChild(new EqFilter
                            {
                                Class = "storageFlexFlashPhysicalDrive",
                                Property = CmdletUtils.FirstCharLower(key),
                                Value = (args.XtraProperty[key] == null) ? "" : args.XtraProperty[key].ToString()
                            }
                            );
                        }
                    }
                }
                // Limits the search to objects under the piped controller with a WcardFilter on dn
                // using the anchored pattern ^ + escaped parent dn + /. Regex.Escape keeps
                // characters such as '.' literal, and the trailing slash stops a sibling whose dn
                // only starts with the same text. For example, parent
                // sys/rack-unit-1/board/storage-flexflash-FF gives
                // ^sys/rack-unit-1/board/storage-flexflash-FF/, which matches
                // .../storage-flexflash-FF/x but not .../storage-flexflash-FF2/x.
                if (!string.IsNullOrEmpty(parentDn))
                {
                    andFilter.AddChild(new WcardFilter
                    {
                        Class = "storageFlexFlashPhysicalDrive",
                        Property = "dn",
                        Value = "^" + System.Text.RegularExpressions.Regex.Escape(parentDn) + "/"
                    }
                    );
                }
                // Parses the free-form Filter text against the storageFlexFlashPhysicalDrive class
                // and runs CmdletUtils.FixFilter on the result for that class. The parsed filter
                // is ANDed with the other criteria rather than replacing them.
                if (args.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter filter = CmdletUtils.ConvertToAbstractFilter(args.Filter,
                        "storageFlexFlashPhysicalDrive");
                    CmdletUtils.FixFilter(filter, "storageFlexFlashPhysicalDrive");
                    andFilter.AddChild(filter);
                }

                // Two or more criteria go into orFilter as the AND, passed through
                // CmdletUtils.HandleFilterMaxComponentLimit with the handle. A single criterion is
                // added on its own, without the AND. A record with no criteria adds no branch at
                // all. For example, Health alone adds one EqFilter, while Health plus Capacity
                // adds an AND of two.
                if (andFilter.GetChildCount() > 1)
                {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
                }
                else if (andFilter.GetChildCount() == 1)
                {
                    // With exactly one child this loop runs once, moving that single filter up so
                    // no one-child AND appears in the tree.
                    foreach (AbstractFilter filter in andFilter.GetChild<AbstractFilter>())
                    {
                        orFilter.AddChild(filter);
                    }
                }
            }

            // The same collapse happens one level up. With no branches, flFilter stays null and
            // ConfigResolveClass receives null. One branch is wrapped in a FilterFilter directly.
            // Several branches are ORed and passed through HandleFilterMaxComponentLimit first.
            FilterFilter flFilter = null;
            if (orFilter.GetChildCount() > 1)
            {
                flFilter = new FilterFilter();
                flFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
            }
            else if (orFilter.GetChildCount() == 1)
            {
                flFilter = new FilterFilter();
                // Runs once, since orFilter has exactly one child here.
                foreach (AbstractFilter filter in orFilter.GetChild<AbstractFilter>())
                {
                    flFilter.AddChild(filter);
                }
            }

            // The hierarchy argument is "true" or "false" depending only on whether Hierarchy was
            // bound in the first record. Other records' Hierarchy flags do not affect the request.
            // cb.DumpXml is passed along from the control block.
            GetImcStorageFlexFlashPhysicalDriveArgs gCmdletArgs = cmdletArgs[0] as GetImcStorageFlexFlashPhysicalDriveArgs;
            ConfigResolveClass maoObj = MethodFactory.ConfigResolveClass(hUcs, "storageFlexFlashPhysicalDrive", flFilter,
                gCmdletArgs.IsBound(GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
            // Hands the built request, the task and the control block to
            // CmdletUtils.HandleConfigResolveClass, typed to StorageFlexFlashPhysicalDrive for the
            // returned objects.
            CmdletUtils.HandleConfigResolveClass<StorageFlexFlashPhysicalDrive>(task, hUcs, maoObj, cb);
        }
        #endregion Process UcsR task

        #region Cmdlet Parameters

        /// <summary>
        /// Mandatory only in the StorageFlexFlashController parameter set and accepts pipeline
        /// input, so piping a controller selects that set and limits the query to its children.
        /// MoPattern pairs the two-part pattern ([^/]+)/([^/]+) with the template
        /// sys/rack-unit-$1/board/storage-flexflash-$2, where $1 and $2 stand for the two captured
        /// parts. For example, 1/FF fills to sys/rack-unit-1/board/storage-flexflash-FF.
        /// </summary>
        [Parameter(ParameterSetName = "StorageFlexFlashController", ValueFromPipeline = true, Mandatory = true)]
        [MoPattern("storageFlexFlashController", "([^/]+)/([^/]+)", "sys/rack-unit-$1/board/storage-flexflash-$2")]
        public StorageFlexFlashController StorageFlexFlashController
        {
            get 
            {
                return storageFlexFlashController; 
            }
            set 
            { 
                storageFlexFlashController = value; 
            }
        }
        /// <summary>
        /// Position = 1 lets PhysicalDriveId be given without its name. Because no ParameterSetName
        /// is set, it belongs to both parameter sets.
        /// </summary>
        [Parameter(Position = 1)]
        [ValidateLength(0, 510)]
        public string PhysicalDriveId
        {
            get 
            {
                return physicalDriveId; 
            }
            set 
            { 
                physicalDriveId = value; 
            }
        }
        #region IManagedObject Parameters
        /// <summary>
        /// Like the other string properties in this region, BlockSize is limited to 0 to 510
        /// characters by ValidateLength. Its value is used for filtering only when PowerShell
        /// reports the parameter as bound.
        /// </summary>
        [ValidateLength(0, 510)]
        [Parameter]
        public string BlockSize
        {
            get 
            {
                return blockSize; 
            }
            set 
            { 
                blockSize = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string Capacity
        {
            get 
            {
                return capacity; 
            }
            set 
            { 
                capacity = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string CardMode
        {
            get 
            {
                return cardMode; 
            }
            set 
            { 
                cardMode = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string CardStatus
        {
            get 
            {
                return cardStatus; 
            }
            set 
            { 
                cardStatus = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string CardType
        {
            get 
            {
                return cardType; 
            }
            set 
            { 
                cardType = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string Controller
        {
            get 
            {
                return controller; 
            }
            set 
            { 
                controller = value; 
            }
        }
        /// <summary>
        /// Dn has a tighter 255-character limit than the other strings and carries the Dn
        /// attribute. In ProcessUcsRTask it becomes an exact match on the dn attribute.
        /// </summary>
        [Dn]
        [Parameter]
        [ValidateLength(0, 255)]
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
        [ValidateLength(0, 510)]
        [Parameter]
        public string DrivesEnabled
        {
            get 
            {
                return drivesEnabled; 
            }
            set 
            { 
                drivesEnabled = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string Health
        {
            get 
            {
                return health; 
            }
            set 
            { 
                health = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string ManufacturerDate
        {
            get 
            {
                return manufacturerDate; 
            }
            set 
            { 
                manufacturerDate = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string ManufacturerId
        {
            get 
            {
                return manufacturerId; 
            }
            set 
            { 
                manufacturerId = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string OemId
        {
            get 
            {
                return oemId; 
            }
            set 
            { 
                oemId = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string PartitionCount
        {
            get 
            {
                return partitionCount; 
            }
            set 
            { 
                partitionCount = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string PasswordProtected
        {
            get 
            {
                return passwordProtected; 
            }
            set 
            { 
                passwordProtected = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string PdStatus
        {
            get 
            {
                return pdStatus; 
            }
            set 
            { 
                pdStatus = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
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
        [ValidateLength(0, 510)]
        [Parameter]
        public string ProductName
        {
            get 
            {
                return productName; 
            }
            set 
            { 
                productName = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string ProductRevision
        {
            get 
            {
                return productRevision; 
            }
            set 
            { 
                productRevision = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string RaidRole
        {
            get 
            {
                return raidRole; 
            }
            set 
            { 
                raidRole = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string ReadErrorCount
        {
            get 
            {
                return readErrorCount; 
            }
            set 
            { 
                readErrorCount = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string ReadErrorThreshold
        {
            get 
            {
                return readErrorThreshold; 
            }
            set 
            { 
                readErrorThreshold = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string SerialNumber
        {
            get 
            {
                return serialNumber; 
            }
            set 
            { 
                serialNumber = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string Signature
        {
            get 
            {
                return signature; 
            }
            set 
            { 
                signature = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string SlotNumber
        {
            get 
            {
                return slotNumber; 
            }
            set 
            { 
                slotNumber = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string SyncMode
        {
            get 
            {
                return syncMode; 
            }
            set 
            { 
                syncMode = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string WriteEnabled
        {
            get 
            {
                return writeEnabled; 
            }
            set 
            { 
                writeEnabled = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string WriteErrorCount
        {
            get 
            {
                return writeErrorCount; 
            }
            set 
            { 
                writeErrorCount = value; 
            }
        }
        [ValidateLength(0, 510)]
        [Parameter]
        public string WriteErrorThreshold
        {
            get 
            {
                return writeErrorThreshold; 
            }
            set 
            { 
                writeErrorThreshold = value; 
            }
        }
        #endregion IManagedObject Parameters
        /// <summary>
        /// Hierarchy is a switch. ProcessUcsRTask reads only whether it is bound in the first
        /// record and sends "true" or "false" to ConfigResolveClass.
        /// </summary>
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
        private SwitchParameter hierarchy;

        /// <summary>
        /// The Filter text is parsed for the storageFlexFlashPhysicalDrive class and ANDed with any
        /// other criteria in the same record.
        /// </summary>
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
        private string filter;

        /// <summary>
        /// A hashtable of further attribute names and exact values to match. Keys must be strings,
        /// and null or empty keys are skipped.
        /// </summary>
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

        //XtraProperty Can not be Hidden or binded to Pipeline property.
        private Hashtable xtraProperty;

        #endregion Cmdlet Paramaters

        #region Constructor
        /// <summary>
        /// Parameterless constructor; all state arrives through parameter binding.
        /// </summary>
        public GetImcStorageFlexFlashPhysicalDrive()
        {
        }
        #endregion Constructor

        #region Overrides
        /// <summary>
        /// Builds the args record for one invocation. It copies ParameterSetName, then, for each
        /// parameter IsBound reports, copies the field and ORs that parameter's flag into
        /// BoundParameters. Unbound parameters keep their default property value and a clear flag,
        /// so ProcessUcsRTask ignores them. For example, -Health x -Capacity y gives
        /// BoundParameters = 1024 | 8 = 1032.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcStorageFlexFlashPhysicalDriveArgs args = new GetImcStorageFlexFlashPhysicalDriveArgs();
            args.ParameterSetName = ParameterSetName;

            // Each name string passed to IsBound must equal the matching parameter's property
            // name, and each flag must be the one ProcessUcsRTask tests for that property.
            // Otherwise the two halves fall out of step.
            if (IsBound("StorageFlexFlashController"))
            {
                args.StorageFlexFlashController = storageFlexFlashController;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_STORAGE_FLEX_FLASH_CONTROLLER;
            }
            if (IsBound("PhysicalDriveId"))
            {
                args.PhysicalDriveId = physicalDriveId;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_PHYSICAL_DRIVE_ID;
            }
            if (IsBound("BlockSize"))
            {
                args.BlockSize = blockSize;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_BLOCK_SIZE;
            }
            if (IsBound("Capacity"))
            {
                args.Capacity = capacity;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_CAPACITY;
            }
            if (IsBound("CardMode"))
            {
                args.CardMode = cardMode;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_CARD_MODE;
            }
            if (IsBound("CardStatus"))
            {
                args.CardStatus = cardStatus;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_CARD_STATUS;
            }
            if (IsBound("CardType"))
            {
                args.CardType = cardType;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_CARD_TYPE;
            }
            if (IsBound("Controller"))
            {
                args.Controller = controller;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_CONTROLLER;
            }
            if (IsBound("Dn"))
            {
                args.Dn = dn;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_DN;
            }
            if (IsBound("DrivesEnabled"))
            {
                args.DrivesEnabled = drivesEnabled;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_DRIVES_ENABLED;
            }
            if (IsBound("Health"))
            {
                args.Health = health;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_HEALTH;
            }
            if (IsBound("ManufacturerDate"))
            {
                args.ManufacturerDate = manufacturerDate;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_MANUFACTURER_DATE;
            }
            if (IsBound("ManufacturerId"))
            {
                args.ManufacturerId = manufacturerId;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_MANUFACTURER_ID;
            }
            if (IsBound("OemId"))
            {
                args.OemId = oemId;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_OEM_ID;
            }
            if (IsBound("PartitionCount"))
            {
                args.PartitionCount = partitionCount;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_PARTITION_COUNT;
            }
            if (IsBound("PasswordProtected"))
            {
                args.PasswordProtected = passwordProtected;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_PASSWORD_PROTECTED;
            }
            if (IsBound("PdStatus"))
            {
                args.PdStatus = pdStatus;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_PD_STATUS;
            }
            if (IsBound("PhysicalDrive"))
            {
                args.PhysicalDrive = physicalDrive;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_PHYSICAL_DRIVE;
            }
            if (IsBound("ProductName"))
            {
                args.ProductName = productName;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_PRODUCT_NAME;
            }
            if (IsBound("ProductRevision"))
            {
                args.ProductRevision = productRevision;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_PRODUCT_REVISION;
            }
            if (IsBound("RaidRole"))
            {
                args.RaidRole = raidRole;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_RAID_ROLE;
            }
            if (IsBound("ReadErrorCount"))
            {
                args.ReadErrorCount = readErrorCount;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_READ_ERROR_COUNT;
            }
            if (IsBound("ReadErrorThreshold"))
            {
                args.ReadErrorThreshold = readErrorThreshold;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_READ_ERROR_THRESHOLD;
            }
            if (IsBound("SerialNumber"))
            {
                args.SerialNumber = serialNumber;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_SERIAL_NUMBER;
            }
            if (IsBound("Signature"))
            {
                args.Signature = signature;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_SIGNATURE;
            }
            if (IsBound("SlotNumber"))
            {
                args.SlotNumber = slotNumber;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_SLOT_NUMBER;
            }
            if (IsBound("SyncMode"))
            {
                args.SyncMode = syncMode;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_SYNC_MODE;
            }
            if (IsBound("WriteEnabled"))
            {
                args.WriteEnabled = writeEnabled;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_WRITE_ENABLED;
            }
            if (IsBound("WriteErrorCount"))
            {
                args.WriteErrorCount = writeErrorCount;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_WRITE_ERROR_COUNT;
            }
            if (IsBound("WriteErrorThreshold"))
            {
                args.WriteErrorThreshold = writeErrorThreshold;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_WRITE_ERROR_THRESHOLD;
            }
            // Hierarchy, Filter and XtraProperty are collected the same way and use the three
            // highest flags.
            if (IsBound("Hierarchy"))
            {
                args.Hierarchy = hierarchy;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                args.Filter = filter;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                args.XtraProperty = xtraProperty;
                args.BoundParameters |= GetImcStorageFlexFlashPhysicalDriveArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return args;
        }
        /// <summary>
        /// Takes the handle from a piped controller that carries one and returns it as a
        /// one-element array; otherwise returns null. It reads the field directly, not an args
        /// record, so it reflects the controller PowerShell last bound.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if (storageFlexFlashController != null && storageFlexFlashController.GetHandle() != null)
            {
                return new ImcHandle[] { storageFlexFlashController.GetHandle() };
            }
            return null;
        }

        /// <summary>
        /// Passes the task, handle and records to the static ProcessUcsRTask, together with cb, the
        /// control block from the base class that supplies DumpXml for the request.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
        #endregion Overrides
    }
}
