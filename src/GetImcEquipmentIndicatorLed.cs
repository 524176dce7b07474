/*
 * Implements a PowerShell Get cmdlet that queries indicator LED objects of class
 * equipmentIndicatorLed over an IMC handle. The parameter setters fill private fields, and
 * GetCmdletArgs copies only the bound ones, with a bit mask, into a
 * GetImcEquipmentIndicatorLedArgs record. ProcessUcsRCheck answers CombineArgs, and ProcessUcsR
 * hands the collected records to ProcessUcsRTask. That method turns each record into an AND of
 * conditions and ORs the records together. It then sends the result as one ConfigResolveClass
 * request, whose response HandleConfigResolveClass emits as EquipmentIndicatorLed objects. A piped
 * rack unit limits results to its subtree and, through DeductImcHandle, chooses the handle.
 */
using System;
using System.Collections;
using System.Management.Automation;
using Calranex.Imc;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// Parameters that name no parameter set belong to every set, so Id, Color and the other
    /// filters work in both All and RackUnit.
    /// </summary>
    [CmdletAttribute(VerbsCommon.Get, "ImcEquipmentIndicatorLed", DefaultParameterSetName = "All")]
    [OutputType(typeof(EquipmentIndicatorLed), typeof(ManagedObject))]
    public class GetImcEquipmentIndicatorLed : UcsRConnCmdlet
    {
        private const string VERB = VerbsCommon.Get;
        private const string NOUN = "ImcEquipmentIndicatorLed";

        /// <summary>
        /// Backing fields for the parameters; unset ones keep their defaults, which is why
        /// GetCmdletArgs consults IsBound instead of the values.
        /// </summary>
        private ComputeRackUnit rackUnit;
        private uint id;
        private string color;
        private string dn;
        private string name;
        private string operState;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;

        /// <summary>
        /// Returning CombineArgs asks the base class to combine records, so ProcessUcsRTask
        /// receives an array and merges it into a single query.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Snapshot of one invocation: BoundParameters holds one bit per supplied parameter, and
        /// ProcessUcsRTask reads a value only when its bit is set.
        /// </summary>
        protected class GetImcEquipmentIndicatorLedArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_RACK_UNIT = "RackUnit";
            /// <summary>
            /// Each flag is a distinct power of two so flags can be OR-ed and tested independently;
            /// Id plus Color gives 0x2 | 0x4 = 0x6.
            /// </summary>
            public const ulong ARGS_PARAM_RACK_UNIT = 0x00000001;
            public const ulong ARGS_PARAM_ID = 0x00000002;
            public const ulong ARGS_PARAM_COLOR = 0x00000004;
            public const ulong ARGS_PARAM_DN = 0x00000008;
            public const ulong ARGS_PARAM_NAME = 0x00000010;
            public const ulong ARGS_PARAM_OPER_STATE = 0x00000020;
            public const ulong ARGS_PARAM_HIERARCHY = 0x00000040;
            public const ulong ARGS_PARAM_FILTER = 0x00000080;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x00000100;

            public ComputeRackUnit RackUnit
            {
                get; set;
            }

            public uint Id
            {
                get; set;
            }

            public string Color
            {
                get; set;
            }

            public string Dn
            {
                get; set;
            }

            public string Name
            {
                get; set;
            }

            public string OperState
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

            public GetImcEquipmentIndicatorLedArgs()
            {
            }
        };

        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            OrFilter orFilter = new OrFilter();

            foreach (GetImcEquipmentIndicatorLedArgs args in cmdletArgs)
            {
                // Stays null unless a rack unit was bound; only then is a dn-prefix condition
                // added below.
                string inParentDn = null;

                if (args.IsBound(GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_RACK_UNIT))
                {
                    inParentDn = args.RackUnit.Dn;
                }



                // Collects this record's conditions; a record with nothing bound leaves it empty
                // and contributes no term to the OR.
                AndFilter af = new AndFilter();


                if (args.IsBound(GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_COLOR))
                {
                    af.AddChild(new EqFilter { Class = "equipmentIndicatorLed", Property = "color", Value = args.Color.ToString() });
                }

                if (args.IsBound(GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_DN))
                {
                    af.AddChild(new EqFilter { Class = "equipmentIndicatorLed", Property = "dn", Value = args.Dn.ToString() });
                }

                if (args.IsBound(GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_ID))
                {
                    af.AddChild(new EqFilter { Class = "equipmentIndicatorLed", Property = "id", Value = args.Id.ToString() });
                }

                if (args.IsBound(GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_NAME))
                {
                    af.AddChild(new EqFilter { Class = "equipmentIndicatorLed", Property = "name", Value = args.Name.ToString() });
                }

                if (args.IsBound(GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_OPER_STATE))
                {
                    af.AddChild(new EqFilter { Class = "equipmentIndicatorLed", Property = "operState", Value = args.OperState.ToString() });
                }

                if (args.IsBound(GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // Keys are iterated as strings; null or empty keys are skipped, a null value
                    // is compared as the empty string, and the property name is
                    // CmdletUtils.FirstCharLower applied to the key.
                    foreach (String key in args.XtraProperty.Keys)
                    {
                        if (!String.IsNullOrEmpty(key))
                        {
                            af.AddChild(new EqFilter { Class = "equipmentIndicatorLed", Property = CmdletUtils.FirstCharLower(key), Value = args.XtraProperty[key] == null ? "" : args.XtraProperty[key].ToString() });
                        }
                    }
                }

                if (!String.IsNullOrEmpty(inParentDn))
                {
                    // Anchored pattern on dn: for sys/rack-unit-1, Regex.Escape leaves it
                    // unchanged and the value is ^sys/rack-unit-1/, whose trailing slash keeps
                    // sys/rack-unit-10/... from matching.
                    af.AddChild(new WcardFilter { Class = "equipmentIndicatorLed", Property = "dn", Value = "^" + System.Text.RegularExpressions.Regex.Escape(inParentDn) + "/" });
                }

                if (args.IsBound(GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_FILTER))
                {
                    // The free-form Filter text is parsed for class equipmentIndicatorLed,
                    // adjusted by FixFilter, and ANDed in as one more term.
                    AbstractFilter f = CmdletUtils.ConvertToAbstractFilter(args.Filter, "equipmentIndicatorLed");
                    CmdletUtils.FixFilter(f, "equipmentIndicatorLed");
                    af.AddChild(f);
                }


                // Only a multi-term AND goes through HandleFilterMaxComponentLimit; a single term
                // is moved into the OR bare.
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

            // ff stays null when no record produced a term and is passed as null; one term goes
            // straight into the FilterFilter, several pass through the limit helper first.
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
                // Hierarchy is taken from the first record only and sent as the string true or
                // false for the whole combined query.
                GetImcEquipmentIndicatorLedArgs args = (GetImcEquipmentIndicatorLedArgs)cmdletArgs[0];
                {

                    ConfigResolveClass cc = MethodFactory.ConfigResolveClass(hUcs, "equipmentIndicatorLed", ff, args.IsBound(GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
                    CmdletUtils.HandleConfigResolveClass<EquipmentIndicatorLed>(task, hUcs, cc, cb);
                }
            }
        }

        #region Parameters


        /// <summary>
        /// MoPattern describes rack-unit dns as sys/rack-unit- followed by one slash-free segment.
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
        /// Position 1 lets the id be given unnamed; no range is checked here, and the value is sent
        /// as its decimal string.
        /// </summary>
        [Parameter(Position = 1)]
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
        /// IgnoreCase = false makes the set case-sensitive: blue is accepted, Blue is rejected;
        /// OperState behaves the same.
        /// </summary>
        [Parameter]
        [ValidateSet("amber", "blue", "green", "red", "unknown", IgnoreCase = false)]
        public string Color
        {
            set
            {
                color = value;
            }
            get
            {
                return color;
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

        /// <summary>
        /// Accepts 0 to 25 characters drawn from letters, digits, hyphen, dot, colon and
        /// underscore.
        /// </summary>
        [Parameter]
        [ValidatePattern("^[\\-\\.:_a-zA-Z0-9]{0,25}$")]
        public string Name
        {
            set
            {
                name = value;
            }
            get
            {
                return name;
            }
        }

        [Parameter]
        [ValidateSet("blinking", "eth", "fc", "off", "on", "unknown", IgnoreCase = false)]
        public string OperState
        {
            set
            {
                operState = value;
            }
            get
            {
                return operState;
            }
        }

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
        /// Copies only parameters reported bound, so an unsupplied Id stays 0 in its field but
        /// never becomes an id = 0 condition.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcEquipmentIndicatorLedArgs args = new GetImcEquipmentIndicatorLedArgs();
            args.ParameterSetName = base.ParameterSetName;
            if (IsBound("RackUnit"))
            {
                args.RackUnit = rackUnit;
                args.BoundParameters |= GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_RACK_UNIT;
            }

            if (IsBound("Id"))
            {
                args.Id = id;
                args.BoundParameters |= GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_ID;
            }

            if (IsBound("Color"))
            {
                args.Color = color;
                args.BoundParameters |= GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_COLOR;
            }

            if (IsBound("Dn"))
            {
                args.Dn = dn;
                args.BoundParameters |= GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_DN;
            }

            if (IsBound("Name"))
            {
                args.Name = name;
                args.BoundParameters |= GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_NAME;
            }

            if (IsBound("OperState"))
            {
                args.OperState = operState;
                args.BoundParameters |= GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_OPER_STATE;
            }

            if (IsBound("Hierarchy"))
            {
                args.Hierarchy = hierarchy;
                args.BoundParameters |= GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_HIERARCHY;
            }

            if (IsBound("Filter"))
            {
                args.Filter = filter;
                args.BoundParameters |= GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_FILTER;
            }

            if (IsBound("XtraProperty"))
            {
                args.XtraProperty = xtraProperty;
                args.BoundParameters |= GetImcEquipmentIndicatorLedArgs.ARGS_PARAM_XTRA_PROPERTY;
            }

            return args;
        }

        /// <summary>
        /// A piped rack unit carrying a handle decides the connection queried; otherwise null is
        /// returned and no handle is derived here.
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
        /// cb is not declared in this class, so it comes from the base; it supplies DumpXml and is
        /// forwarded to the result handling.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
