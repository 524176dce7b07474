/*
 * Implements a PowerShell Get cmdlet that reads fan module objects of class equipmentFanModule
 * over an IMC handle. Results can be narrowed by id, tray, dn, inventory strings, status values, a
 * free-form filter, extra properties or a piped rack unit. Parameter properties fill private
 * fields, and GetCmdletArgs snapshots the bound ones with a bit mask into a GetImcFanModuleArgs
 * record, which ProcessUcsR passes on to ProcessUcsRTask. That method ANDs the conditions within
 * each record, ORs the records, and issues one ConfigResolveClass request whose results
 * HandleConfigResolveClass turns into EquipmentFanModule output. DeductImcHandle lets a piped rack
 * unit pick the handle.
 */
using System;
using System.Collections;
using System.Management.Automation;
using Calranex.Imc;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// All is the default set; every parameter except RackUnit names no set and is therefore
    /// available in both sets.
    /// </summary>
    [CmdletAttribute(VerbsCommon.Get, "ImcFanModule", DefaultParameterSetName = "All")]
    [OutputType(typeof(EquipmentFanModule), typeof(ManagedObject))]
    public class GetImcFanModule : UcsRConnCmdlet
    {
        private const string VERB = VerbsCommon.Get;
        private const string NOUN = "ImcFanModule";

        /// <summary>
        /// One field per parameter; Id and Tray are uint and read 0 when unset, so bound-state
        /// bits, not values, decide what gets filtered.
        /// </summary>
        private ComputeRackUnit rackUnit;
        private uint id;
        private uint tray;
        private string dn;
        private string model;
        private string operability;
        private string power;
        private string presence;
        private string serial;
        private string thermal;
        private string vendor;
        private string voltage;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;

        /// <summary>
        /// CombineArgs asks the base class to merge records, so ProcessUcsRTask must accept an
        /// array and build one query from it.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Carries one invocation's values plus BoundParameters; ProcessUcsRTask never reads a
        /// value whose bit is clear.
        /// </summary>
        protected class GetImcFanModuleArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_RACK_UNIT = "RackUnit";
            /// <summary>
            /// Fifteen single-bit flags from 0x1 to 0x4000, one per parameter in declaration order;
            /// a call with Id and Tray sets 0x2 | 0x4 = 0x6.
            /// </summary>
            public const ulong ARGS_PARAM_RACK_UNIT = 0x00000001;
            public const ulong ARGS_PARAM_ID = 0x00000002;
            public const ulong ARGS_PARAM_TRAY = 0x00000004;
            public const ulong ARGS_PARAM_DN = 0x00000008;
            public const ulong ARGS_PARAM_MODEL = 0x00000010;
            public const ulong ARGS_PARAM_OPERABILITY = 0x00000020;
            public const ulong ARGS_PARAM_POWER = 0x00000040;
            public const ulong ARGS_PARAM_PRESENCE = 0x00000080;
            public const ulong ARGS_PARAM_SERIAL = 0x00000100;
            public const ulong ARGS_PARAM_THERMAL = 0x00000200;
            public const ulong ARGS_PARAM_VENDOR = 0x00000400;
            public const ulong ARGS_PARAM_VOLTAGE = 0x00000800;
            public const ulong ARGS_PARAM_HIERARCHY = 0x00001000;
            public const ulong ARGS_PARAM_FILTER = 0x00002000;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x00004000;

            public ComputeRackUnit RackUnit
            {
                get; set;
            }

            public uint Id
            {
                get; set;
            }

            public uint Tray
            {
                get; set;
            }

            public string Dn
            {
                get; set;
            }

            public string Model
            {
                get; set;
            }

            public string Operability
            {
                get; set;
            }

            public string Power
            {
                get; set;
            }

            public string Presence
            {
                get; set;
            }

            public string Serial
            {
                get; set;
            }

            public string Thermal
            {
                get; set;
            }

            public string Vendor
            {
                get; set;
            }

            public string Voltage
            {
                get; set;
            }

            public SwitchParameter Hierarchy
            {
                get; set;
            }

            public string Filter
            {
                get; set;
            }

            public Hashtable XtraProperty
            {
                get; set;
            }

            public GetImcFanModuleArgs()
            {
            }
        };

        /// <summary>
        /// Within each record, bound parameters become equality tests on equipmentFanModule
        /// properties, the rack unit a dn-prefix test, and Filter a parsed extra term, all ANDed;
        /// records are then ORed into a single request.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            OrFilter orFilter = new OrFilter();

            foreach (GetImcFanModuleArgs args in cmdletArgs)
            {
                // Set only from a bound RackUnit; a null or empty dn leaves the rack-unit
                // restriction out.
                string inParentDn = null;

                if (args.IsBound(GetImcFanModuleArgs.ARGS_PARAM_RACK_UNIT))
                {
                    inParentDn = args.RackUnit.Dn;
                }



                // Conditions are added in a fixed order regardless of argument order; a record
                // with nothing bound leaves this AND empty and adds nothing to the OR.
                AndFilter af = new AndFilter();


                if (args.IsBound(GetImcFanModuleArgs.ARGS_PARAM_DN))
                {
                    af.AddChild(new EqFilter { Class = "equipmentFanModule", Property = "dn", Value = args.Dn.ToString() });
                }

                if (args.IsBound(GetImcFanModuleArgs.ARGS_PARAM_ID))
                {
                    // Id and Tray are uints turned into decimal strings, so Id 3 compares the id
                    // property with "3".
                    af.AddChild(new EqFilter { Class = "equipmentFanModule", Property = "id", Value = args.Id.ToString() });
                }

                if (args.IsBound(GetImcFanModuleArgs.ARGS_PARAM_MODEL))
                {
                    // Model, Serial and Vendor arrive here already limited to 510 characters by
                    // ValidateLength.
                    af.AddChild(new EqFilter { Class = "equipmentFanModule", Property = "model", Value = args.Model.ToString() });
                }

                if (args.IsBound(GetImcFanModuleArgs.ARGS_PARAM_OPERABILITY))
                {
                    af.AddChild(new EqFilter { Class = "equipmentFanModule", Property = "operability", Value = args.Operability.ToString() });
                }

                if (args.IsBound(GetImcFanModuleArgs.ARGS_PARAM_POWER))
                {
                    af.AddChild(new EqFilter { Class = "equipmentFanModule", Property = "power", Value = args.Power.ToString() });
                }

                if (args.IsBound(GetImcFanModuleArgs.ARGS_PARAM_PRESENCE))
                {
                    af.AddChild(new EqFilter { Class = "equipmentFanModule", Property = "presence", Value = args.Presence.ToString() });
                }

                if (args.IsBound(GetImcFanModuleArgs.ARGS_PARAM_SERIAL))
                {
                    af.AddChild(new EqFilter { Class = "equipmentFanModule", Property = "serial", Value = args.Serial.ToString() });
                }

                if (args.IsBound(GetImcFanModuleArgs.ARGS_PARAM_THERMAL))
                {
                    af.AddChild(new EqFilter { Class = "equipmentFanModule", Property = "thermal", Value = args.Thermal.ToString() });
                }

                if (args.IsBound(GetImcFanModuleArgs.ARGS_PARAM_TRAY))
                {
                    // Since validation admits only 1 for Tray, a bound Tray always produces the
                    // condition tray = 1.
                    af.AddChild(new EqFilter { Class = "equipmentFanModule", Property = "tray", Value = args.Tray.ToString() });
                }

                if (args.IsBound(GetImcFanModuleArgs.ARGS_PARAM_VENDOR))
                {
                    af.AddChild(new EqFilter { Class = "equipmentFanModule", Property = "vendor", Value = args.Vendor.ToString() });
                }

                if (args.IsBound(GetImcFanModuleArgs.ARGS_PARAM_VOLTAGE))
                {
                    af.AddChild(new EqFilter { Class = "equipmentFanModule", Property = "voltage", Value = args.Voltage.ToString() });
                }

                if (args.IsBound(GetImcFanModuleArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // Each non-empty key adds one more equality term, so properties without a
                    // dedicated parameter can still be matched; a null value becomes the empty
                    // string, and the property name is the key passed through
                    // CmdletUtils.FirstCharLower.
                    foreach (String key in args.XtraProperty.Keys)
                    {
                        if (!String.IsNullOrEmpty(key))
                        {
                            af.AddChild(new EqFilter { Class = "equipmentFanModule", Property = CmdletUtils.FirstCharLower(key), Value = args.XtraProperty[key] == null ? "" : args.XtraProperty[key].ToString() });
                        }
                    }
                }

                if (!String.IsNullOrEmpty(inParentDn))
                {
                    // For rack unit dn sys/rack-unit-2 the escaped pattern is ^sys/rack-unit-2/,
                    // matching fan modules below that unit but not ones under sys/rack-unit-20.
                    af.AddChild(new WcardFilter { Class = "equipmentFanModule", Property = "dn", Value = "^" + System.Text.RegularExpressions.Regex.Escape(inParentDn) + "/" });
                }

                if (args.IsBound(GetImcFanModuleArgs.ARGS_PARAM_FILTER))
                {
                    // The Filter string is converted for class equipmentFanModule and passed
                    // through FixFilter before being ANDed in like any other term.
                    AbstractFilter f = CmdletUtils.ConvertToAbstractFilter(args.Filter, "equipmentFanModule");
                    CmdletUtils.FixFilter(f, "equipmentFanModule");
                    af.AddChild(f);
                }


                // With two or more terms the AND goes through HandleFilterMaxComponentLimit; with
                // exactly one, that term is added to the OR bare, so no one-child AND is built.
                if (af.GetChildCount() > 1)
                {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, af));
                }
                else if (af.GetChildCount() == 1)
                {
                    foreach (AbstractFilter f in af.GetChild<AbstractFilter>())
                    {
                        orFilter.AddChild(f);
                    }
                }
            }

            // Same rule one level up: no terms leaves ff null, one term goes directly into the
            // FilterFilter, and several pass through the limit helper first.
            FilterFilter ff = null;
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
                // Only the first record's Hierarchy bit is consulted, so one hierarchy setting
                // covers the whole merged request.
                GetImcFanModuleArgs args = (GetImcFanModuleArgs)cmdletArgs[0];
                {

                    ConfigResolveClass cc = MethodFactory.ConfigResolveClass(hUcs, "equipmentFanModule", ff, args.IsBound(GetImcFanModuleArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
                    CmdletUtils.HandleConfigResolveClass<EquipmentFanModule>(task, hUcs, cc, cb);
                }
            }
        }

        #region Parameters


        /// <summary>
        /// Mandatory only in the RackUnit set and bindable from the pipeline; MoPattern describes
        /// rack-unit dns as sys/rack-unit- plus one slash-free segment.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "RackUnit", ValueFromPipeline = true)]
        [MoPattern("computeRackUnit", "([^/]+)", "sys/rack-unit-$1")]
        public ComputeRackUnit RackUnit
        {
            set
            {
                rackUnit = value;
            }
            get
            {
                return rackUnit;
            }
        }

        /// <summary>
        /// ValidateRange restricts Id to 1 through 8, so 0 or 9 fails at binding before any filter
        /// is built; Position 1 allows it unnamed.
        /// </summary>
        [Parameter(Position = 1)]
        [ValidateRange(1, 8)]
        public uint Id
        {
            set
            {
                id = value;
            }
            get
            {
                return id;
            }
        }

        /// <summary>
        /// ValidateRange(1, 1) admits only the value 1; Tray may be given as the second positional
        /// argument.
        /// </summary>
        [Parameter(Position = 2)]
        [ValidateRange(1, 1)]
        public uint Tray
        {
            set
            {
                tray = value;
            }
            get
            {
                return tray;
            }
        }

        [Parameter]
        [DnAttribute]
        [ValidateLength(0, 255)]
        public string Dn
        {
            set
            {
                dn = value;
            }
            get
            {
                return dn;
            }
        }

        [Parameter]
        [ValidateLength(0, 510)]
        public string Model
        {
            set
            {
                model = value;
            }
            get
            {
                return model;
            }
        }

        /// <summary>
        /// Case-sensitive list of operability states; a value outside it, or a differently cased
        /// one such as Operable, is rejected at binding.
        /// </summary>
        [Parameter]
        [ValidateSet("accessibility-problem", "auto-upgrade", "bios-post-timeout", "chassis-limit-exceeded", "config", "decomissioning", "degraded", "disabled", "discovery", "discovery-failed", "equipment-problem", "fabric-conn-problem", "fabric-unsupported-conn", "identify", "identity-unestablishable", "inoperable", "malformed-fru", "not-supported", "operable", "peer-comm-problem", "performance-problem", "post-failure", "power-problem", "powered-off", "removed", "thermal-problem", "unknown", "upgrade-problem", "voltage-problem", IgnoreCase = false)]
        public string Operability
        {
            set
            {
                operability = value;
            }
            get
            {
                return operability;
            }
        }

        /// <summary>
        /// Accepted power states; matching of the set is case-sensitive like the other ValidateSet
        /// parameters.
        /// </summary>
        [Parameter]
        [ValidateSet("degraded", "error", "not-supported", "off", "offduty", "offline", "on", "online", "power-save", "test", "unknown", IgnoreCase = false)]
        public string Power
        {
            set
            {
                power = value;
            }
            get
            {
                return power;
            }
        }

        [Parameter]
        [ValidateSet("empty", "equipped", "equipped-identity-unestablishable", "equipped-not-primary", "equipped-with-malformed-fru", "inaccessible", "mismatch", "mismatch-identity-unestablishable", "missing", "not-supported", "unauthorized", "unknown", IgnoreCase = false)]
        public string Presence
        {
            set
            {
                presence = value;
            }
            get
            {
                return presence;
            }
        }

        [Parameter]
        [ValidateLength(0, 510)]
        public string Serial
        {
            set
            {
                serial = value;
            }
            get
            {
                return serial;
            }
        }

        /// <summary>
        /// Thermal and Voltage accept the same nine values: three lower and three upper thresholds
        /// plus ok, unknown and not-supported.
        /// </summary>
        [Parameter]
        [ValidateSet("lower-critical", "lower-non-critical", "lower-non-recoverable", "not-supported", "ok", "unknown", "upper-critical", "upper-non-critical", "upper-non-recoverable", IgnoreCase = false)]
        public string Thermal
        {
            set
            {
                thermal = value;
            }
            get
            {
                return thermal;
            }
        }

        [Parameter]
        [ValidateLength(0, 510)]
        public string Vendor
        {
            set
            {
                vendor = value;
            }
            get
            {
                return vendor;
            }
        }

        [Parameter]
        [ValidateSet("lower-critical", "lower-non-critical", "lower-non-recoverable", "not-supported", "ok", "unknown", "upper-critical", "upper-non-critical", "upper-non-recoverable", IgnoreCase = false)]
        public string Voltage
        {
            set
            {
                voltage = value;
            }
            get
            {
                return voltage;
            }
        }

        /// <summary>
        /// ProcessUcsRTask only checks whether Hierarchy was bound, through its flag bit, and never
        /// reads this property's value.
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy
        {
            set
            {
                hierarchy = value;
            }
            get
            {
                return hierarchy;
            }
        }

        /// <summary>
        /// Free-form filter text, parsed later by CmdletUtils.ConvertToAbstractFilter for
        /// equipmentFanModule.
        /// </summary>
        [Parameter]
        public string Filter
        {
            set
            {
                filter = value;
            }
            get
            {
                return filter;
            }
        }

        /// <summary>
        /// Keys should be strings, since ProcessUcsRTask iterates the key collection as String.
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

        #endregion

        /// <summary>
        /// Builds the per-invocation record: each value is copied and its bit set only when bound,
        /// so a call giving only -Id 2 yields BoundParameters 0x2 and a single id = 2 condition.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcFanModuleArgs args = new GetImcFanModuleArgs();
            args.ParameterSetName = base.ParameterSetName;
            if (IsBound("RackUnit"))
            {
                args.RackUnit = rackUnit;
                args.BoundParameters |= GetImcFanModuleArgs.ARGS_PARAM_RACK_UNIT;
            }

            if (IsBound("Id"))
            {
                args.Id = id;
                args.BoundParameters |= GetImcFanModuleArgs.ARGS_PARAM_ID;
            }

            if (IsBound("Tray"))
            {
                args.Tray = tray;
                args.BoundParameters |= GetImcFanModuleArgs.ARGS_PARAM_TRAY;
            }

            if (IsBound("Dn"))
            {
                args.Dn = dn;
                args.BoundParameters |= GetImcFanModuleArgs.ARGS_PARAM_DN;
            }

            if (IsBound("Model"))
            {
                args.Model = model;
                args.BoundParameters |= GetImcFanModuleArgs.ARGS_PARAM_MODEL;
            }

            if (IsBound("Operability"))
            {
                args.Operability = operability;
                args.BoundParameters |= GetImcFanModuleArgs.ARGS_PARAM_OPERABILITY;
            }

            if (IsBound("Power"))
            {
                args.Power = power;
                args.BoundParameters |= GetImcFanModuleArgs.ARGS_PARAM_POWER;
            }

            if (IsBound("Presence"))
            {
                args.Presence = presence;
                args.BoundParameters |= GetImcFanModuleArgs.ARGS_PARAM_PRESENCE;
            }

            if (IsBound("Serial"))
            {
                args.Serial = serial;
                args.BoundParameters |= GetImcFanModuleArgs.ARGS_PARAM_SERIAL;
            }

            if (IsBound("Thermal"))
            {
                args.Thermal = thermal;
                args.BoundParameters |= GetImcFanModuleArgs.ARGS_PARAM_THERMAL;
            }

            if (IsBound("Vendor"))
            {
                args.Vendor = vendor;
                args.BoundParameters |= GetImcFanModuleArgs.ARGS_PARAM_VENDOR;
            }

            if (IsBound("Voltage"))
            {
                args.Voltage = voltage;
                args.BoundParameters |= GetImcFanModuleArgs.ARGS_PARAM_VOLTAGE;
            }

            if (IsBound("Hierarchy"))
            {
                args.Hierarchy = hierarchy;
                args.BoundParameters |= GetImcFanModuleArgs.ARGS_PARAM_HIERARCHY;
            }

            if (IsBound("Filter"))
            {
                args.Filter = filter;
                args.BoundParameters |= GetImcFanModuleArgs.ARGS_PARAM_FILTER;
            }

            if (IsBound("XtraProperty"))
            {
                args.XtraProperty = xtraProperty;
                args.BoundParameters |= GetImcFanModuleArgs.ARGS_PARAM_XTRA_PROPERTY;
            }

            return args;
        }

        /// <summary>
        /// Returns the handle carried by a piped rack unit when it has one, tying the query to that
        /// unit's connection; returns null otherwise.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if (rackUnit != null && rackUnit.GetHandle() != null)
            {
                return new ImcHandle[] { rackUnit.GetHandle() };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Forwards to the static worker with the inherited control block cb, which supplies
        /// DumpXml and is passed to HandleConfigResolveClass.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
