/*
 * Implements a PowerShell cmdlet that reads biosVfPCISlotOptionROMEnable managed objects from an
 * IMC connection. Results can be narrowed by slot link-speed and state values, a Dn, extra
 * key/value pairs, a custom filter string, or a piped parent object. PowerShell binds parameters
 * to the public properties, and GetCmdletArgs copies the bound ones into a
 * GetImcBiosVfPCISlotOptionROMEnableArgs object, recording each in a bit mask. ProcessUcsR passes
 * an array of those argument objects to the static ProcessUcsRTask. That method ANDs each object's
 * conditions, ORs the groups together and issues one ConfigResolveClass query. DeductImcHandle
 * lets a piped parent object supply the connection handle.
 */
using System;
using System.Collections;
using System.Management.Automation;
using System.Text.RegularExpressions;
using Calranex.Imc;
using Calranex.Imc.Cmdlets;

namespace Calranex.Imc.Cmdlets {
    /// <summary>
    /// With nothing piped in, PowerShell picks the All parameter set, and no parent-dn subtree
    /// condition is added. Piping a BiosPlatformDefaults or BiosSettings object selects that
    /// object's own set, and the query is then confined to its children.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, "ImcBiosVfPCISlotOptionROMEnable", DefaultParameterSetName = "All")]
    [OutputType(typeof(BiosVfPCISlotOptionROMEnable))]
    [OutputType(typeof(ManagedObject))]
    public class GetImcBiosVfPCISlotOptionROMEnable : UcsRConnCmdlet
    {
        /// <summary>
        /// Same verb and noun as in the Cmdlet attribute above.
        /// </summary>
        private const string VERB = "Get";
        private const string NOUN = "ImcBiosVfPCISlotOptionROMEnable";
          
        /// <summary>
        /// Snapshot of the parameters bound for one invocation, carried to the static
        /// ProcessUcsRTask. A property holds a meaningful value only when its flag is set in
        /// BoundParameters; otherwise it keeps its default.
        /// </summary>
        protected class GetImcBiosVfPCISlotOptionROMEnableArgs : UcsRConnCmdlet.UcsRCmdletArgs
        {
            /// <summary>
            /// The Parameter attributes below use these constants, so the set names PowerShell
            /// reports and the names matched by the switch in ProcessUcsRTask cannot drift apart.
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_BIOS_PLATFORM_DEFAULTS = "BiosPlatformDefaults";
            public const string ARGS_PARAM_SET_BIOS_SETTINGS = "BiosSettings";
            /// <summary>
            /// Each flag is a distinct power of two, one per parameter, ORed into BoundParameters
            /// by GetCmdletArgs and tested by IsBound in ProcessUcsRTask. For example, binding Dn
            /// and VpSlot1State gives 4 | 64 = 68. The mask is UInt64 because the last flag,
            /// XtraProperty, is 4294967296 (2^32), beyond the 32-bit range.
            /// </summary>
            public const UInt64 ARGS_PARAM_BIOS_PLATFORM_DEFAULTS = 1;
            public const UInt64 ARGS_PARAM_BIOS_SETTINGS = 2;
            public const UInt64 ARGS_PARAM_DN = 4;
            public const UInt64 ARGS_PARAM_VP_SLOT10_LINK_SPEED = 8;
            public const UInt64 ARGS_PARAM_VP_SLOT10_STATE = 16;
            public const UInt64 ARGS_PARAM_VP_SLOT1_LINK_SPEED = 32;
            public const UInt64 ARGS_PARAM_VP_SLOT1_STATE = 64;
            public const UInt64 ARGS_PARAM_VP_SLOT2_LINK_SPEED = 128;
            public const UInt64 ARGS_PARAM_VP_SLOT2_STATE = 256;
            public const UInt64 ARGS_PARAM_VP_SLOT3_LINK_SPEED = 512;
            public const UInt64 ARGS_PARAM_VP_SLOT3_STATE = 1024;
            public const UInt64 ARGS_PARAM_VP_SLOT4_LINK_SPEED = 2048;
            public const UInt64 ARGS_PARAM_VP_SLOT4_STATE = 4096;
            public const UInt64 ARGS_PARAM_VP_SLOT5_LINK_SPEED = 8192;
            public const UInt64 ARGS_PARAM_VP_SLOT5_STATE = 16384;
            public const UInt64 ARGS_PARAM_VP_SLOT6_LINK_SPEED = 32768;
            public const UInt64 ARGS_PARAM_VP_SLOT6_STATE = 65536;
            public const UInt64 ARGS_PARAM_VP_SLOT7_LINK_SPEED = 131072;
            public const UInt64 ARGS_PARAM_VP_SLOT7_STATE = 262144;
            public const UInt64 ARGS_PARAM_VP_SLOT8_LINK_SPEED = 524288;
            public const UInt64 ARGS_PARAM_VP_SLOT8_STATE = 1048576;
            public const UInt64 ARGS_PARAM_VP_SLOT9_LINK_SPEED = 2097152;
            public const UInt64 ARGS_PARAM_VP_SLOT9_STATE = 4194304;
            public const UInt64 ARGS_PARAM_VP_SLOT_HBALINK_SPEED = 8388608;
            public const UInt64 ARGS_PARAM_VP_SLOT_HBASTATE = 16777216;
            public const UInt64 ARGS_PARAM_VP_SLOT_MLOMSTATE = 33554432;
            public const UInt64 ARGS_PARAM_VP_SLOT_MEZZ_STATE = 67108864;
            public const UInt64 ARGS_PARAM_VP_SLOT_N1_STATE = 134217728;
            public const UInt64 ARGS_PARAM_VP_SLOT_N2_STATE = 268435456;
            public const UInt64 ARGS_PARAM_VP_SLOT_SASSTATE = 536870912;
            /// <summary>
            /// These last three flags do not produce a plain equality condition. Hierarchy sets the
            /// query's hierarchy argument, Filter adds a parsed custom filter, and XtraProperty
            /// adds one condition per key.
            /// </summary>
            public const UInt64 ARGS_PARAM_HIERARCHY = 1073741824;
            public const UInt64 ARGS_PARAM_FILTER = 2147483648;
            public const UInt64 ARGS_PARAM_XTRA_PROPERTY = 4294967296;
            
            /// <summary>
            /// One property per cmdlet parameter, with the same name and type, filled only by
            /// GetCmdletArgs.
            /// </summary>
            public BiosPlatformDefaults BiosPlatformDefaults { get; set; }
            public BiosSettings BiosSettings { get; set; }
            public string Dn { get; set; }
            public string VpSlot10LinkSpeed { get; set; }
            public string VpSlot10State { get; set; }
            public string VpSlot1LinkSpeed { get; set; }
            public string VpSlot1State { get; set; }
            public string VpSlot2LinkSpeed { get; set; }
            public string VpSlot2State { get; set; }
            public string VpSlot3LinkSpeed { get; set; }
            public string VpSlot3State { get; set; }
            public string VpSlot4LinkSpeed { get; set; }
            public string VpSlot4State { get; set; }
            public string VpSlot5LinkSpeed { get; set; }
            public string VpSlot5State { get; set; }
            public string VpSlot6LinkSpeed { get; set; }
            public string VpSlot6State { get; set; }
            public string VpSlot7LinkSpeed { get; set; }
            public string VpSlot7State { get; set; }
            public string VpSlot8LinkSpeed { get; set; }
            public string VpSlot8State { get; set; }
            public string VpSlot9LinkSpeed { get; set; }
            public string VpSlot9State { get; set; }
            public string VpSlotHBALinkSpeed { get; set; }
            public string VpSlotHBAState { get; set; }
            public string VpSlotMLOMState { get; set; }
            public string VpSlotMezzState { get; set; }
            public string VpSlotN1State { get; set; }
            public string VpSlotN2State { get; set; }
            public string VpSlotSASState { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }
        }

        /// <summary>
        /// Returns CombineArgs no matter what the handle or arguments are. ProcessUcsRTask
        /// accordingly receives an array of argument objects and merges them into a single query.
        /// </summary>
        protected override UcsRConnCmdlet.UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRConnCmdlet.UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Static, so it works only from the argument snapshots and never from the cmdlet's live
        /// properties. filter2 gets one entry per argument object that produced at least one
        /// condition. Those entries are ORed, so an object matches if it meets every condition of
        /// any one argument object.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRConnCmdlet.UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            OrFilter filter2 = new OrFilter();
            // The typed foreach casts each element to GetImcBiosVfPCISlotOptionROMEnableArgs; an
            // element of another type would throw InvalidCastException.
            foreach (GetImcBiosVfPCISlotOptionROMEnableArgs args in cmdletArgs)
            {
                string subDn = null;
                // Only the two piped-parent sets supply a parent dn. The All set has no case here,
                // so subDn stays null and the subtree condition further down is skipped.
                switch (args.ParameterSetName)
                {
                    case GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_SET_BIOS_PLATFORM_DEFAULTS:
                        subDn = args.BiosPlatformDefaults.Dn;
                        break;
                    case GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_SET_BIOS_SETTINGS:
                        subDn = args.BiosSettings.Dn;
                        break;
                }
                // filter1 ANDs together every condition from this one argument object. Each bound
                // slot parameter adds an exact-match EqFilter on the camel-case property of the
                // same name in class biosVfPCISlotOptionROMEnable.
                AndFilter filter1 = new AndFilter();
                // A bound Dn matches one object's dn exactly. It can be combined with the other
                // conditions, and all of them must then hold.
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_DN))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "dn",
                        Value = args.Dn.ToString(),
                    });
                }
                // Every slot link-speed and state block below follows this same pattern. A new
                // property needs its own flag, args property, copy in GetCmdletArgs and block
                // here; without all four, its value never reaches the query.
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT10_LINK_SPEED))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot10LinkSpeed",
                        Value = args.VpSlot10LinkSpeed.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT10_STATE))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot10State",
                        Value = args.VpSlot10State.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT1_LINK_SPEED))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot1LinkSpeed",
                        Value = args.VpSlot1LinkSpeed.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT1_STATE))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot1State",
                        Value = args.VpSlot1State.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT2_LINK_SPEED))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot2LinkSpeed",
                        Value = args.VpSlot2LinkSpeed.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT2_STATE))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot2State",
                        Value = args.VpSlot2State.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT3_LINK_SPEED))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot3LinkSpeed",
                        Value = args.VpSlot3LinkSpeed.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT3_STATE))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot3State",
                        Value = args.VpSlot3State.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT4_LINK_SPEED))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot4LinkSpeed",
                        Value = args.VpSlot4LinkSpeed.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT4_STATE))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot4State",
                        Value = args.VpSlot4State.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT5_LINK_SPEED))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot5LinkSpeed",
                        Value = args.VpSlot5LinkSpeed.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT5_STATE))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot5State",
                        Value = args.VpSlot5State.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT6_LINK_SPEED))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot6LinkSpeed",
                        Value = args.VpSlot6LinkSpeed.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT6_STATE))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot6State",
                        Value = args.VpSlot6State.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT7_LINK_SPEED))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot7LinkSpeed",
                        Value = args.VpSlot7LinkSpeed.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT7_STATE))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot7State",
                        Value = args.VpSlot7State.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT8_LINK_SPEED))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot8LinkSpeed",
                        Value = args.VpSlot8LinkSpeed.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT8_STATE))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot8State",
                        Value = args.VpSlot8State.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT9_LINK_SPEED))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot9LinkSpeed",
                        Value = args.VpSlot9LinkSpeed.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT9_STATE))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlot9State",
                        Value = args.VpSlot9State.ToString(),
                    });
                }
                // The HBA slot is the only named slot with both a link-speed and a state
                // condition. MLOM, Mezz, N1, N2 and SAS have only state.
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT_HBALINK_SPEED))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlotHBALinkSpeed",
                        Value = args.VpSlotHBALinkSpeed.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT_HBASTATE))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlotHBAState",
                        Value = args.VpSlotHBAState.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT_MLOMSTATE))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlotMLOMState",
                        Value = args.VpSlotMLOMState.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT_MEZZ_STATE))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlotMezzState",
                        Value = args.VpSlotMezzState.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT_N1_STATE))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlotN1State",
                        Value = args.VpSlotN1State.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT_N2_STATE))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlotN2State",
                        Value = args.VpSlotN2State.ToString(),
                    });
                }
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT_SASSTATE))
                {
                    filter1.AddChild(new EqFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "vpSlotSASState",
                        Value = args.VpSlotSASState.ToString(),
                    });
                }
                // Extra properties let the caller match attributes that have no dedicated
                // parameter. Each hashtable entry becomes one more AND condition.
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
                    // The foreach casts every key to string, so a non-string key throws
                    // InvalidCastException. Null or empty keys are skipped rather than producing a
                    // condition with no property name.
                    foreach (string key in args.XtraProperty.Keys)
                    {
                        if (!string.IsNullOrEmpty(key))
                        {
                            // The key goes through CmdletUtils.FirstCharLower to form the property
                            // name. A null value is sent as the empty string, so an entry whose
                            // value is $null still adds a condition, one that compares with "".
                            filter1.AddChild(new EqFilter
                            {
                                Class = "biosVfPCISlotOptionROMEnable",
                                Property = CmdletUtils.FirstCharLower(key),
                                Value = (args.XtraProperty[key] == null) ? "" : args.XtraProperty[key].ToString(),
                            });
                        }
                    }
                }
                // The parent dn becomes an anchored pattern that matches only dns below it.
                // Regex.Escape guards its metacharacters: a subDn of
                // sys/rack-unit-1/bios/bios-defaults gives ^sys/rack-unit-1/bios/bios-defaults/.
                // The trailing slash excludes the parent itself and any sibling whose dn merely
                // starts with the same text.
                if (!string.IsNullOrEmpty(subDn))
                {
                    filter1.AddChild(new WcardFilter
                    {
                        Class = "biosVfPCISlotOptionROMEnable",
                        Property = "dn",
                        Value = "^" + Regex.Escape(subDn) + "/",
                    });
                }
                // The Filter string is parsed against the biosVfPCISlotOptionROMEnable class,
                // passed through CmdletUtils.FixFilter, and then added as one more AND child. It
                // therefore narrows the result further rather than replacing the other conditions.
                if (args.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter customFilter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "biosVfPCISlotOptionROMEnable");
                    CmdletUtils.FixFilter(customFilter, "biosVfPCISlotOptionROMEnable");
                    filter1.AddChild(customFilter);
                }
                // Two or more conditions are sent as the AND group through
                // CmdletUtils.HandleFilterMaxComponentLimit. Exactly one condition is added on its
                // own, without the AND wrapper. Zero conditions add nothing, so an argument object
                // with no conditions does not appear in the OR.
                if (filter1.GetChildCount() > 1)
                {
                    filter2.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, filter1));
                }
                else if (filter1.GetChildCount() == 1)
                {
                    // There is only one child here, so this loop moves that single condition from
                    // filter1 into filter2.
                    foreach (AbstractFilter f in filter1.GetChild<AbstractFilter>())
                    {
                        filter2.AddChild(f);
                    }
                }
            }
            {
                // The outer wrapper mirrors the per-argument logic. Several OR entries go through
                // HandleFilterMaxComponentLimit inside a FilterFilter, and a single entry goes
                // into a FilterFilter directly. With no entries, filter stays null and is passed
                // to ConfigResolveClass as null.
                FilterFilter filter = null;
                if (filter2.GetChildCount() > 1)
                {
                    filter = new FilterFilter();
                    filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, filter2));
                }
                else if (filter2.GetChildCount() == 1)
                {
                    // A lone entry is placed in the FilterFilter directly, so a query built from
                    // one argument object carries no one-element OR.
                    filter = new FilterFilter();
                    foreach (AbstractFilter f in filter2.GetChild<AbstractFilter>())
                    {
                        filter.AddChild(f);
                    }
                }
                // Only the first argument object decides the hierarchy flag, so this requires at
                // least one entry in cmdletArgs. When several objects are combined, a Hierarchy
                // switch on a later one does not affect the query.
                GetImcBiosVfPCISlotOptionROMEnableArgs cmdletArgs_ = cmdletArgs[0] as GetImcBiosVfPCISlotOptionROMEnableArgs;
                {
                    // One request covers every combined argument object. The class name, the
                    // possibly null filter, the hierarchy flag as the string "true" or "false",
                    // and the control block's DumpXml setting are passed to
                    // MethodFactory.ConfigResolveClass.
                    ConfigResolveClass cc = MethodFactory.ConfigResolveClass(hUcs, "biosVfPCISlotOptionROMEnable", filter, (cmdletArgs_.IsBound(GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false"), cb.DumpXml);
                    // The response is handed to CmdletUtils.HandleConfigResolveClass, typed as
                    // BiosVfPCISlotOptionROMEnable, together with the task and control block.
                    CmdletUtils.HandleConfigResolveClass<BiosVfPCISlotOptionROMEnable>(task, hUcs, cc, cb);
                }
            }
        }
          
        /// <summary>
        /// Mandatory and pipeline-bound only within its own parameter set, so piping this parent
        /// type selects the BiosPlatformDefaults set. ProcessUcsRTask then reads its Dn to limit
        /// the query to that parent's children.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_SET_BIOS_PLATFORM_DEFAULTS)]
        [MoPattern("biosPlatformDefaults", "([^/]+)", "sys/rack-unit-$1/bios/bios-defaults")]
        public BiosPlatformDefaults BiosPlatformDefaults { get; set; }

        /// <summary>
        /// Same role as BiosPlatformDefaults, but for a piped BiosSettings parent and its parameter
        /// set.
        /// </summary>
        [Parameter(Mandatory = true, ValueFromPipeline = true, ParameterSetName = GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_SET_BIOS_SETTINGS)]
        [MoPattern("biosSettings", "([^/]+)", "sys/rack-unit-$1/bios/bios-settings")]
        public BiosSettings BiosSettings { get; set; }

        /// <summary>
        /// ValidateLength accepts any Dn from 0 to 255 characters inclusive; a longer value is
        /// rejected before the cmdlet body runs.
        /// </summary>
        [Parameter]
        [Dn]
        [ValidateLength(0, 255)]
        public string Dn
        {
            get; set;
        }

        /// <summary>
        /// ValidateSet with IgnoreCase = false is case-sensitive, so only these exact spellings
        /// pass. For example, GEN3 is accepted and gen3 is rejected.
        /// </summary>
        [Parameter]
        [ValidateSet("Auto", "Disabled", "GEN1", "GEN2", "GEN3", "platform-default", IgnoreCase = false)]
        public string VpSlot10LinkSpeed { get; set; }

        /// <summary>
        /// Both Enabled and enabled, and both Disabled and disabled, are listed because the
        /// case-sensitive ValidateSet would otherwise reject one spelling. Whatever value is
        /// accepted is sent to the query unchanged.
        /// </summary>
        [Parameter]
        [BooleanAttribute(false, false, false, true)]
        [ValidateSet("Disabled", "Enabled", "Legacy Only", "UEFI Only", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpSlot10State { get; set; }

        [Parameter]
        [ValidateSet("Auto", "Disabled", "GEN1", "GEN2", "GEN3", "platform-default", IgnoreCase = false)]
        public string VpSlot1LinkSpeed { get; set; }

        [Parameter]
        [BooleanAttribute(false, false, false, true)]
        [ValidateSet("Disabled", "Enabled", "Legacy Only", "UEFI Only", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpSlot1State { get; set; }

        [Parameter]
        [ValidateSet("Auto", "Disabled", "GEN1", "GEN2", "GEN3", "platform-default", IgnoreCase = false)]
        public string VpSlot2LinkSpeed { get; set; }

        [Parameter]
        [BooleanAttribute(false, false, false, true)]
        [ValidateSet("Disabled", "Enabled", "Legacy Only", "UEFI Only", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpSlot2State { get; set; }

        [Parameter]
        [ValidateSet("Auto", "Disabled", "GEN1", "GEN2", "GEN3", "platform-default", IgnoreCase = false)]
        public string VpSlot3LinkSpeed { get; set; }

        [Parameter]
        [BooleanAttribute(false, false, false, true)]
        [ValidateSet("Disabled", "Enabled", "Legacy Only", "UEFI Only", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpSlot3State { get; set; }

        [Parameter]
        [ValidateSet("Auto", "Disabled", "GEN1", "GEN2", "GEN3", "platform-default", IgnoreCase = false)]
        public string VpSlot4LinkSpeed { get; set; }

        [Parameter]
        [BooleanAttribute(false, false, false, true)]
        [ValidateSet("Disabled", "Enabled", "Legacy Only", "UEFI Only", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpSlot4State { get; set; }

        [Parameter]
        [ValidateSet("Auto", "Disabled", "GEN1", "GEN2", "GEN3", "platform-default", IgnoreCase = false)]
        public string VpSlot5LinkSpeed { get; set; }

        [Parameter]
        [BooleanAttribute(false, false, false, true)]
        [ValidateSet("Disabled", "Enabled", "Legacy Only", "UEFI Only", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpSlot5State { get; set; }

        [Parameter]
        [ValidateSet("Auto", "Disabled", "GEN1", "GEN2", "GEN3", "platform-default", IgnoreCase = false)]
        public string VpSlot6LinkSpeed { get; set; }

        [Parameter]
        [BooleanAttribute(false, false, false, true)]
        [ValidateSet("Disabled", "Enabled", "Legacy Only", "UEFI Only", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpSlot6State { get; set; }

        [Parameter]
        [ValidateSet("Auto", "Disabled", "GEN1", "GEN2", "GEN3", "platform-default", IgnoreCase = false)]
        public string VpSlot7LinkSpeed { get; set; }

        [Parameter]
        [BooleanAttribute(false, false, false, true)]
        [ValidateSet("Disabled", "Enabled", "Legacy Only", "UEFI Only", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpSlot7State { get; set; }

        [Parameter]
        [ValidateSet("Auto", "Disabled", "GEN1", "GEN2", "GEN3", "platform-default", IgnoreCase = false)]
        public string VpSlot8LinkSpeed { get; set; }

        [Parameter]
        [BooleanAttribute(false, false, false, true)]
        [ValidateSet("Disabled", "Enabled", "Legacy Only", "UEFI Only", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpSlot8State { get; set; }

        [Parameter]
        [ValidateSet("Auto", "Disabled", "GEN1", "GEN2", "GEN3", "platform-default", IgnoreCase = false)]
        public string VpSlot9LinkSpeed { get; set; }

        [Parameter]
        [BooleanAttribute(false, false, false, true)]
        [ValidateSet("Disabled", "Enabled", "Legacy Only", "UEFI Only", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpSlot9State { get; set; }

        [Parameter]
        [ValidateSet("Auto", "Disabled", "GEN1", "GEN2", "GEN3", "platform-default", IgnoreCase = false)]
        public string VpSlotHBALinkSpeed { get; set; }

        [Parameter]
        [BooleanAttribute(false, false, false, true)]
        [ValidateSet("Disabled", "Enabled", "Legacy Only", "UEFI Only", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpSlotHBAState { get; set; }

        /// <summary>
        /// MLOM, Mezz, N1, N2 and SAS slots take only a state parameter, with the same
        /// case-sensitive value list as the numbered slots.
        /// </summary>
        [Parameter]
        [BooleanAttribute(false, false, false, true)]
        [ValidateSet("Disabled", "Enabled", "Legacy Only", "UEFI Only", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpSlotMLOMState { get; set; }

        [Parameter]
        [BooleanAttribute(false, false, false, true)]
        [ValidateSet("Disabled", "Enabled", "Legacy Only", "UEFI Only", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpSlotMezzState { get; set; }

        [Parameter]
        [BooleanAttribute(false, false, false, true)]
        [ValidateSet("Disabled", "Enabled", "Legacy Only", "UEFI Only", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpSlotN1State { get; set; }

        [Parameter]
        [BooleanAttribute(false, false, false, true)]
        [ValidateSet("Disabled", "Enabled", "Legacy Only", "UEFI Only", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpSlotN2State { get; set; }

        [Parameter]
        [BooleanAttribute(false, false, false, true)]
        [ValidateSet("Disabled", "Enabled", "Legacy Only", "UEFI Only", "disabled", "enabled", "platform-default", IgnoreCase = false)]
        public string VpSlotSASState { get; set; }

        /// <summary>
        /// ProcessUcsRTask reads only whether this switch is recorded as bound in the first
        /// argument object. It turns that into the "true" or "false" hierarchy argument of the
        /// query.
        /// </summary>
        [Parameter]
        public SwitchParameter Hierarchy
        {
            get; set;
        }

        /// <summary>
        /// A filter expression that CmdletUtils.ConvertToAbstractFilter parses and that is ANDed
        /// with the other conditions.
        /// </summary>
        [Parameter]
        public string Filter { get; set; }

        /// <summary>
        /// Keys name extra properties to match exactly and values give the expected values; see the
        /// XtraProperty handling in ProcessUcsRTask.
        /// </summary>
        [Parameter]
        public Hashtable XtraProperty { get; set; }

        /// <summary>
        /// Copies each parameter that IsBound reports into a fresh argument object and sets its
        /// flag. Unbound properties keep their defaults and leave their flags clear, so
        /// ProcessUcsRTask sees exactly the parameters the caller supplied.
        /// </summary>
        protected override UcsRConnCmdlet.UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcBiosVfPCISlotOptionROMEnableArgs arg = new GetImcBiosVfPCISlotOptionROMEnableArgs();
            // The set name must be copied because ProcessUcsRTask, being static, chooses the
            // parent dn from the snapshot, not from the cmdlet.
            arg.ParameterSetName = ParameterSetName;
            if (IsBound("BiosPlatformDefaults"))
            {
                arg.BiosPlatformDefaults = BiosPlatformDefaults;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_BIOS_PLATFORM_DEFAULTS;
            }
            if (IsBound("BiosSettings"))
            {
                arg.BiosSettings = BiosSettings;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_BIOS_SETTINGS;
            }
            if (IsBound("Dn"))
            {
                arg.Dn = Dn;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_DN;
            }
            if (IsBound("VpSlot10LinkSpeed"))
            {
                arg.VpSlot10LinkSpeed = VpSlot10LinkSpeed;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT10_LINK_SPEED;
            }
            if (IsBound("VpSlot10State"))
            {
                arg.VpSlot10State = VpSlot10State;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT10_STATE;
            }
            if (IsBound("VpSlot1LinkSpeed"))
            {
                arg.VpSlot1LinkSpeed = VpSlot1LinkSpeed;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT1_LINK_SPEED;
            }
            if (IsBound("VpSlot1State"))
            {
                arg.VpSlot1State = VpSlot1State;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT1_STATE;
            }
            if (IsBound("VpSlot2LinkSpeed"))
            {
                arg.VpSlot2LinkSpeed = VpSlot2LinkSpeed;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT2_LINK_SPEED;
            }
            if (IsBound("VpSlot2State"))
            {
                arg.VpSlot2State = VpSlot2State;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT2_STATE;
            }
            if (IsBound("VpSlot3LinkSpeed"))
            {
                arg.VpSlot3LinkSpeed = VpSlot3LinkSpeed;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT3_LINK_SPEED;
            }
            if (IsBound("VpSlot3State"))
            {
                arg.VpSlot3State = VpSlot3State;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT3_STATE;
            }
            if (IsBound("VpSlot4LinkSpeed"))
            {
                arg.VpSlot4LinkSpeed = VpSlot4LinkSpeed;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT4_LINK_SPEED;
            }
            if (IsBound("VpSlot4State"))
            {
                arg.VpSlot4State = VpSlot4State;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT4_STATE;
            }
            if (IsBound("VpSlot5LinkSpeed"))
            {
                arg.VpSlot5LinkSpeed = VpSlot5LinkSpeed;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT5_LINK_SPEED;
            }
            if (IsBound("VpSlot5State"))
            {
                arg.VpSlot5State = VpSlot5State;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT5_STATE;
            }
            if (IsBound("VpSlot6LinkSpeed"))
            {
                arg.VpSlot6LinkSpeed = VpSlot6LinkSpeed;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT6_LINK_SPEED;
            }
            if (IsBound("VpSlot6State"))
            {
                arg.VpSlot6State = VpSlot6State;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT6_STATE;
            }
            if (IsBound("VpSlot7LinkSpeed"))
            {
                arg.VpSlot7LinkSpeed = VpSlot7LinkSpeed;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT7_LINK_SPEED;
            }
            if (IsBound("VpSlot7State"))
            {
                arg.VpSlot7State = VpSlot7State;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT7_STATE;
            }
            if (IsBound("VpSlot8LinkSpeed"))
            {
                arg.VpSlot8LinkSpeed = VpSlot8LinkSpeed;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT8_LINK_SPEED;
            }
            if (IsBound("VpSlot8State"))
            {
                arg.VpSlot8State = VpSlot8State;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT8_STATE;
            }
            if (IsBound("VpSlot9LinkSpeed"))
            {
                arg.VpSlot9LinkSpeed = VpSlot9LinkSpeed;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT9_LINK_SPEED;
            }
            if (IsBound("VpSlot9State"))
            {
                arg.VpSlot9State = VpSlot9State;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT9_STATE;
            }
            if (IsBound("VpSlotHBALinkSpeed"))
            {
                arg.VpSlotHBALinkSpeed = VpSlotHBALinkSpeed;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT_HBALINK_SPEED;
            }
            if (IsBound("VpSlotHBAState"))
            {
                arg.VpSlotHBAState = VpSlotHBAState;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT_HBASTATE;
            }
            if (IsBound("VpSlotMLOMState"))
            {
                arg.VpSlotMLOMState = VpSlotMLOMState;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT_MLOMSTATE;
            }
            if (IsBound("VpSlotMezzState"))
            {
                arg.VpSlotMezzState = VpSlotMezzState;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT_MEZZ_STATE;
            }
            if (IsBound("VpSlotN1State"))
            {
                arg.VpSlotN1State = VpSlotN1State;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT_N1_STATE;
            }
            if (IsBound("VpSlotN2State"))
            {
                arg.VpSlotN2State = VpSlotN2State;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT_N2_STATE;
            }
            if (IsBound("VpSlotSASState"))
            {
                arg.VpSlotSASState = VpSlotSASState;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_VP_SLOT_SASSTATE;
            }
            // The flag alone records that the switch was bound. ProcessUcsRTask tests only this
            // flag, not the switch's value, when choosing "true" or "false".
            if (IsBound("Hierarchy"))
            {
                arg.Hierarchy = Hierarchy;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("Filter"))
            {
                arg.Filter = Filter;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_FILTER;
            }
            if (IsBound("XtraProperty"))
            {
                arg.XtraProperty = XtraProperty;
                arg.BoundParameters |= GetImcBiosVfPCISlotOptionROMEnableArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return arg;
        }

        /// <summary>
        /// When a piped parent object carries a handle, that handle becomes the only connection
        /// used. BiosPlatformDefaults is checked before BiosSettings, and null is returned when
        /// neither supplies a handle.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if (BiosPlatformDefaults != null && ((ManagedObject)BiosPlatformDefaults).GetHandle() != null)
            {
                return new ImcHandle[] { ((ManagedObject)BiosPlatformDefaults).GetHandle() };
            }
            if (BiosSettings != null && ((ManagedObject)BiosSettings).GetHandle() != null)
            {
                return new ImcHandle[] { ((ManagedObject)BiosSettings).GetHandle() };
            }
            return null;
        }

        /// <summary>
        /// Forwards to the static ProcessUcsRTask, adding the cmdlet's cb control block, which
        /// supplies the DumpXml setting and is passed on to result handling.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRConnCmdlet.UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
