/*
 * Implements a PowerShell Get cmdlet that queries biosVfConsoleRedirection objects over an IMC
 * connection. GetCmdletArgs copies each bound parameter into an args object and records it in a
 * bit mask. ProcessUcsRTask then turns every args object into an AND group of equality,
 * parent-prefix and user filter conditions, ORs those groups together, and sends one
 * ConfigResolveClass query whose results go to HandleConfigResolveClass. A piped
 * BiosPlatformDefaults or BiosSettings object both narrows the query to its children and, through
 * DeductImcHandle, supplies the connection handle.
 */
namespace Calranex.Imc.Cmdlets
{
    using System;
    using System.Collections;
    using System.Management.Automation;

    /// <summary>
    /// The default set, All, has no parent parameter, so its queries carry no dn prefix condition;
    /// each of the other two sets makes one parent object mandatory and lets it be bound from the
    /// pipeline.
    /// </summary>
    [OutputType(typeof(BiosVfConsoleRedirection),typeof(ManagedObject))]
    [Cmdlet(VerbsCommon.Get, "ImcBiosVfConsoleRedirection", DefaultParameterSetName = "All")]
    public class GetImcBiosVfConsoleRedirection : UcsRConnCmdlet
    {
        private const string VERB = "Get";
        private const string NOUN = "ImcBiosVfConsoleRedirection";
        /// <summary>
        /// Backing fields for the parameters below; a value reaches the query only if GetCmdletArgs
        /// finds its parameter bound, so a field left at null or its default is otherwise ignored.
        /// </summary>
        private BiosPlatformDefaults biosPlatformDefaults;
        private BiosSettings biosSettings;
        private string dn;
        private string vpBaudRate;
        private string vpConsoleRedirection;
        private string vpFlowControl;
        private string vpLegacyOSRedirection;
        private string vpPuttyKeyPad;
        private string vpRedirectionAfterPOST;
        private string vpTerminalType;
        private SwitchParameter hierarchy;
        private string filter;
        private Hashtable xtraProperty;

        /// <summary>
        /// Snapshot of one invocation's parameters, which ProcessUcsRTask reads back;
        /// BoundParameters, tested through IsBound, decides which properties count, not whether a
        /// property is null.
        /// </summary>
        protected class GetImcBiosVfConsoleRedirectionArgs : UcsRCmdletArgs
        {
            /// <summary>
            /// These names must equal the ParameterSetName strings in the Parameter attributes and
            /// DefaultParameterSetName, because the switch in ProcessUcsRTask compares against them
            /// to choose the parent dn.
            /// </summary>
            public const string ARGS_PARAM_SET_ALL = "All";
            public const string ARGS_PARAM_SET_BIOS_PLATFORM_DEFAULTS = "BiosPlatformDefaults";
            public const string ARGS_PARAM_SET_BIOS_SETTINGS = "BiosSettings";
            /// <summary>
            /// Each flag is a distinct bit, 0x1 through 0x1000 for the 13 parameters; GetCmdletArgs
            /// ORs them into BoundParameters and IsBound tests them, so a new parameter needs the
            /// next free bit, 0x2000, since a shared bit would make two parameters read as bound
            /// together.
            /// </summary>
            public const ulong ARGS_PARAM_BIOS_PLATFORM_DEFAULTS = 0x0000000000000001;
            public const ulong ARGS_PARAM_BIOS_SETTINGS = 0x0000000000000002;
            public const ulong ARGS_PARAM_DN = 0x0000000000000004;
            public const ulong ARGS_PARAM_VP_BAUD_RATE = 0x0000000000000008;
            public const ulong ARGS_PARAM_VP_CONSOLE_REDIRECTION = 0x0000000000000010;
            public const ulong ARGS_PARAM_VP_FLOW_CONTROL = 0x0000000000000020;
            public const ulong ARGS_PARAM_VP_LEGACY_OSREDIRECTION = 0x0000000000000040;
            public const ulong ARGS_PARAM_VP_PUTTY_KEY_PAD = 0x0000000000000080;
            public const ulong ARGS_PARAM_VP_REDIRECTION_AFTER_POST = 0x0000000000000100;
            public const ulong ARGS_PARAM_VP_TERMINAL_TYPE = 0x0000000000000200;
            public const ulong ARGS_PARAM_HIERARCHY = 0x0000000000000400;
            public const ulong ARGS_PARAM_FILTER = 0x0000000000000800;
            public const ulong ARGS_PARAM_XTRA_PROPERTY = 0x0000000000001000;


            public BiosPlatformDefaults BiosPlatformDefaults { get; set; }
            public BiosSettings BiosSettings { get; set; }
            public string Dn { get; set; }
            public string VpBaudRate { get; set; }
            public string VpConsoleRedirection { get; set; }
            public string VpFlowControl { get; set; }
            public string VpLegacyOSRedirection { get; set; }
            public string VpPuttyKeyPad { get; set; }
            public string VpRedirectionAfterPOST { get; set; }
            public string VpTerminalType { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string Filter { get; set; }
            public Hashtable XtraProperty { get; set; }


        }

        /// <summary>
        /// Returns CombineArgs for every handle and argument set; ProcessUcsRTask accordingly takes
        /// an array of args and folds all of them into a single query.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.CombineArgs;
        }

        /// <summary>
        /// Builds one filter from all args and issues one ConfigResolveClass call. Each args object
        /// yields an AND of its bound conditions; the AND groups are joined by OR, so an object
        /// matches if it satisfies any one input's conditions in full.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Gathers one entry per args object that produced at least one condition; args with no
            // conditions add nothing here.
            OrFilter orFilter = new OrFilter();
            

            foreach (UcsRCmdletArgs cmdletArg in cmdletArgs)
            {
                // The cast expects args created by GetCmdletArgs; any other type gives null here
                // and fails at the next line's ParameterSetName read.
                GetImcBiosVfConsoleRedirectionArgs tCmdletArg = (object)cmdletArg as GetImcBiosVfConsoleRedirectionArgs;
                string parentDn = null;
                // Only the two parent sets assign parentDn; under All it stays null and the prefix
                // condition below is skipped.
                switch (tCmdletArg.ParameterSetName)
                {
                    case GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_SET_BIOS_PLATFORM_DEFAULTS:
                        parentDn = tCmdletArg.BiosPlatformDefaults.Dn;
                        break; 
                    case GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_SET_BIOS_SETTINGS:
                        parentDn = tCmdletArg.BiosSettings.Dn;
                        break; 
                }
                    
                // A fresh AND group per args object keeps conditions from different pipeline
                // inputs from mixing.
                AndFilter andFilter = new AndFilter();

                // Testing the bound flag rather than the value means only parameters the caller
                // actually supplied become conditions, each compared by exact equality on the
                // named property.
                if (tCmdletArg.IsBound(GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_DN))
                {
                    andFilter.AddChild(new EqFilter {
                        Class = "biosVfConsoleRedirection",
                        Property = "dn",
                        Value = tCmdletArg.Dn.ToString()});
                }
                if (tCmdletArg.IsBound(GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_VP_BAUD_RATE))
                {
                    andFilter.AddChild(new EqFilter {
                        Class = "biosVfConsoleRedirection",
                        Property = "vpBaudRate",
                        Value = tCmdletArg.VpBaudRate.ToString()});
                }
                if (tCmdletArg.IsBound(GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_VP_CONSOLE_REDIRECTION))
                {
                    andFilter.AddChild(new EqFilter {
                        Class = "biosVfConsoleRedirection",
                        Property = "vpConsoleRedirection",
                        Value = tCmdletArg.VpConsoleRedirection.ToString()});
                }
                if (tCmdletArg.IsBound(GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_VP_FLOW_CONTROL))
                {
                    andFilter.AddChild(new EqFilter {
                        Class = "biosVfConsoleRedirection",
                        Property = "vpFlowControl",
                        Value = tCmdletArg.VpFlowControl.ToString()});
                }
                if (tCmdletArg.IsBound(GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_VP_LEGACY_OSREDIRECTION))
                {
                    andFilter.AddChild(new EqFilter {
                        Class = "biosVfConsoleRedirection",
                        Property = "vpLegacyOSRedirection",
                        Value = tCmdletArg.VpLegacyOSRedirection.ToString()});
                }
                if (tCmdletArg.IsBound(GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_VP_PUTTY_KEY_PAD))
                {
                    andFilter.AddChild(new EqFilter {
                        Class = "biosVfConsoleRedirection",
                        Property = "vpPuttyKeyPad",
                        Value = tCmdletArg.VpPuttyKeyPad.ToString()});
                }
                if (tCmdletArg.IsBound(GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_VP_REDIRECTION_AFTER_POST))
                {
                    andFilter.AddChild(new EqFilter {
                        Class = "biosVfConsoleRedirection",
                        Property = "vpRedirectionAfterPOST",
                        Value = tCmdletArg.VpRedirectionAfterPOST.ToString()});
                }
                if (tCmdletArg.IsBound(GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_VP_TERMINAL_TYPE))
                {
                    andFilter.AddChild(new EqFilter {
                        Class = "biosVfConsoleRedirection",
                        Property = "vpTerminalType",
                        Value = tCmdletArg.VpTerminalType.ToString()});
                }
                // Every non-empty key adds one more equality condition, its property name being
                // the key passed through FirstCharLower; a null value is compared as the empty
                // string, and null or empty keys are skipped.
                if (tCmdletArg.IsBound(GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_XTRA_PROPERTY))
                {
	                foreach (string propertyName in tCmdletArg.XtraProperty.Keys)
	                {
	                    if (!string.IsNullOrEmpty(propertyName))
	                    {
		                    andFilter.AddChild(new EqFilter {
		                        Class = "biosVfConsoleRedirection",
		                        Property = CmdletUtils.FirstCharLower(propertyName),
		                        Value = (tCmdletArg.XtraProperty[propertyName] == null) ? "" : tCmdletArg.XtraProperty[propertyName].ToString()});
	                   }
	                }                                   
                }

                // Restricts matches to children of the piped parent, e.g. parent dn
                // sys/rack-unit-1/bios/bios-settings gives ^sys/rack-unit-1/bios/bios-settings/,
                // where Regex.Escape guards any regex metacharacters in the dn and the trailing
                // slash excludes the parent itself.
                if (!string.IsNullOrEmpty(parentDn))
                {
                    andFilter.AddChild(new WcardFilter {
                        Class = "biosVfConsoleRedirection",
                        Property = "dn",
                        Value = "^" + System.Text.RegularExpressions.Regex.Escape(parentDn) + "/"});
                }

                // The free-form Filter string is parsed into a filter tree and adjusted for this
                // class, then ANDed with the other conditions rather than replacing them.
                if (tCmdletArg.IsBound(GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter wrappedFilter = CmdletUtils.ConvertToAbstractFilter(tCmdletArg.Filter, "biosVfConsoleRedirection");
                    CmdletUtils.FixFilter(wrappedFilter, "biosVfConsoleRedirection");
                    andFilter.AddChild(wrappedFilter);
                }
                
                // Two or more conditions go in as an AND group after
                // HandleFilterMaxComponentLimit; a lone condition is added bare instead of wrapped
                // in a one-child AND; zero conditions add nothing.
                if (andFilter.GetChildCount() > 1)
                {
                    orFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
                }
                else if (andFilter.GetChildCount() == 1)
                {
                    foreach (AbstractFilter af in andFilter.GetChild<AbstractFilter>())
                    {
                        orFilter.AddChild(af);
                    }
                }
            }
                       
            {
                // When no args produced a condition the OR stays empty and finalFilter remains
                // null, and ConfigResolveClass receives that null.
                FilterFilter finalFilter = null;
                // The same rule as for each AND group: several OR branches are wrapped and
                // limited, a single branch goes into FilterFilter directly.
                if (orFilter.GetChildCount() > 1)
                {
                    finalFilter = new FilterFilter();
                    finalFilter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
                }
                else if (orFilter.GetChildCount() == 1)
                {
                    finalFilter = new FilterFilter();
                    foreach (AbstractFilter af in orFilter.GetChild<AbstractFilter>())
                    {
                        finalFilter.AddChild(af);
                    }                   
                }
                {
                    // Hierarchy is read only from the first args object, so cmdletArgs must not be
                    // empty and a Hierarchy switch on later combined inputs has no effect.
                    GetImcBiosVfConsoleRedirectionArgs cmdletArg  = (object)cmdletArgs[0] as GetImcBiosVfConsoleRedirectionArgs;
                    // The switch becomes the string "true" or "false" for the hierarchy argument,
                    // and cb.DumpXml is passed through with it.
                    ConfigResolveClass configResolveClass = MethodFactory.ConfigResolveClass(hUcs, "biosVfConsoleRedirection", finalFilter, (cmdletArg.IsBound(GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false"), cb.DumpXml);                    
                    // The response is handled as BiosVfConsoleRedirection objects, matching the
                    // first OutputType entry.
                    CmdletUtils.HandleConfigResolveClass<BiosVfConsoleRedirection>(task, hUcs, configResolveClass, cb);
                }
            }
        }

        /// <summary>
        /// Mandatory only within its own set; its Dn becomes the parent prefix in ProcessUcsRTask,
        /// and DeductImcHandle prefers its handle over BiosSettings.
        /// </summary>
        [Parameter(ParameterSetName = "BiosPlatformDefaults", Mandatory = true, ValueFromPipeline = true)]
        [MoPattern("biosPlatformDefaults", "([^/]+)", "sys/rack-unit-$1/bios/bios-defaults")]
        public BiosPlatformDefaults BiosPlatformDefaults
        {
            get
            {
                return biosPlatformDefaults;
            }
            set
            {
                biosPlatformDefaults = value;
            }
        } //End BiosPlatformDefaults

        /// <summary>
        /// Mandatory only within its own set; its Dn becomes the parent prefix, and DeductImcHandle
        /// uses its handle when BiosPlatformDefaults supplies none.
        /// </summary>
        [Parameter(ParameterSetName = "BiosSettings", Mandatory = true, ValueFromPipeline = true)]
        [MoPattern("biosSettings", "([^/]+)", "sys/rack-unit-$1/bios/bios-settings")]
        public BiosSettings BiosSettings
        {
            get
            {
                return biosSettings;
            }
            set
            {
                biosSettings = value;
            }
        } //End BiosSettings

        /// <summary>
        /// Matched by exact equality on dn, unlike the parent prefix match; ValidateLength rejects
        /// values longer than 255 characters before the setter runs.
        /// </summary>
        [Parameter]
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
        } //End Dn

        /// <summary>
        /// IgnoreCase = false makes every ValidateSet here case-sensitive, so values must be given
        /// in exactly the listed spelling, and the accepted string is compared in the filter as is.
        /// </summary>
        [Parameter]
        [ValidateSet(
            "115200",
            "19200",
            "38400",
            "57600",
            "9600",
            "platform-default",
            IgnoreCase = false)]
        public string VpBaudRate
        {
            get
            {
                return vpBaudRate;
            }
            set
            {
                vpBaudRate = value;
            }
        } //End VpBaudRate

        [Parameter]
        [ValidateSet(
            "com-0",
            "com-1",
            "disabled",
            "enabled",
            "platform-default",
            "serial-port-a",
            IgnoreCase = false)]
        [Boolean(false, false, false, true)]
        public string VpConsoleRedirection
        {
            get
            {
                return vpConsoleRedirection;
            }
            set
            {
                vpConsoleRedirection = value;
            }
        } //End VpConsoleRedirection

        [Parameter]
        [ValidateSet(
            "none",
            "platform-default",
            "rts-cts",
            IgnoreCase = false)]
        public string VpFlowControl
        {
            get
            {
                return vpFlowControl;
            }
            set
            {
                vpFlowControl = value;
            }
        } //End VpFlowControl

        /// <summary>
        /// Both capitalisations are accepted as separate values, and because the filter compares
        /// the given string unchanged, Enabled and enabled produce different equality conditions.
        /// </summary>
        [Parameter]
        [ValidateSet(
            "Disabled",
            "Enabled",
            "disabled",
            "enabled",
            "platform-default",
            IgnoreCase = false)]
        [Boolean(false, false, false, true)]
        public string VpLegacyOSRedirection
        {
            get
            {
                return vpLegacyOSRedirection;
            }
            set
            {
                vpLegacyOSRedirection = value;
            }
        } //End VpLegacyOSRedirection

        [Parameter]
        [ValidateSet(
            "ESCN",
            "LINUX",
            "SCO",
            "VT100",
            "VT400",
            "XTERMR6",
            "platform-default",
            IgnoreCase = false)]
        public string VpPuttyKeyPad
        {
            get
            {
                return vpPuttyKeyPad;
            }
            set
            {
                vpPuttyKeyPad = value;
            }
        } //End VpPuttyKeyPad

        /// <summary>
        /// Always Enable contains a space and so has to be quoted on the command line to bind as
        /// one value.
        /// </summary>
        [Parameter]
        [ValidateSet(
            "Always Enable",
            "Bootloader",
            "platform-default",
            IgnoreCase = false)]
        public string VpRedirectionAfterPOST
        {
            get
            {
                return vpRedirectionAfterPOST;
            }
            set
            {
                vpRedirectionAfterPOST = value;
            }
        } //End VpRedirectionAfterPOST

        [Parameter]
        [ValidateSet(
            "pc-ansi",
            "platform-default",
            "vt-utf8",
            "vt100",
            "vt100-plus",
            IgnoreCase = false)]
        public string VpTerminalType
        {
            get
            {
                return vpTerminalType;
            }
            set
            {
                vpTerminalType = value;
            }
        } //End VpTerminalType

        /// <summary>
        /// Only the bound state matters, and only on the first args object, where it selects "true"
        /// or "false" for the hierarchy argument of the query.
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
        } //End Hierarchy

        /// <summary>
        /// Parsed by ConvertToAbstractFilter for class biosVfConsoleRedirection and then ANDed with
        /// every other condition of the same invocation.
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
        } //End Filter

        /// <summary>
        /// Keys name additional properties to match by equality and values give the expected
        /// strings; see the XtraProperty loop in ProcessUcsRTask for how null keys and values are
        /// treated.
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
        } //End XtraProperty


        /// <summary>
        /// Copies each bound parameter into a new args object and sets its flag, so ProcessUcsRTask
        /// later sees exactly the parameters this invocation bound.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcBiosVfConsoleRedirectionArgs retVal = new GetImcBiosVfConsoleRedirectionArgs();
            // The set name is carried over so the switch in ProcessUcsRTask can pick the parent
            // whose dn builds the prefix.
            retVal.ParameterSetName = ParameterSetName;
            if(IsBound(nameof(BiosPlatformDefaults)))
            {
                retVal.BiosPlatformDefaults = biosPlatformDefaults;
                retVal.BoundParameters |= GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_BIOS_PLATFORM_DEFAULTS;
            }
            if(IsBound(nameof(BiosSettings)))
            {
                retVal.BiosSettings = biosSettings;
                retVal.BoundParameters |= GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_BIOS_SETTINGS;
            }
            if(IsBound(nameof(Dn)))
            {
                retVal.Dn = dn;
                retVal.BoundParameters |= GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_DN;
            }
            if(IsBound(nameof(VpBaudRate)))
            {
                retVal.VpBaudRate = vpBaudRate;
                retVal.BoundParameters |= GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_VP_BAUD_RATE;
            }
            if(IsBound(nameof(VpConsoleRedirection)))
            {
                retVal.VpConsoleRedirection = vpConsoleRedirection;
                retVal.BoundParameters |= GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_VP_CONSOLE_REDIRECTION;
            }
            if(IsBound(nameof(VpFlowControl)))
            {
                retVal.VpFlowControl = vpFlowControl;
                retVal.BoundParameters |= GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_VP_FLOW_CONTROL;
            }
            if(IsBound(nameof(VpLegacyOSRedirection)))
            {
                retVal.VpLegacyOSRedirection = vpLegacyOSRedirection;
                retVal.BoundParameters |= GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_VP_LEGACY_OSREDIRECTION;
            }
            if(IsBound(nameof(VpPuttyKeyPad)))
            {
                retVal.VpPuttyKeyPad = vpPuttyKeyPad;
                retVal.BoundParameters |= GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_VP_PUTTY_KEY_PAD;
            }
            if(IsBound(nameof(VpRedirectionAfterPOST)))
            {
                retVal.VpRedirectionAfterPOST = vpRedirectionAfterPOST;
                retVal.BoundParameters |= GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_VP_REDIRECTION_AFTER_POST;
            }
            if(IsBound(nameof(VpTerminalType)))
            {
                retVal.VpTerminalType = vpTerminalType;
                retVal.BoundParameters |= GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_VP_TERMINAL_TYPE;
            }
            if(IsBound(nameof(Hierarchy)))
            {
                retVal.Hierarchy = hierarchy;
                retVal.BoundParameters |= GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_HIERARCHY;
            }
            if(IsBound(nameof(Filter)))
            {
                retVal.Filter = filter;
                retVal.BoundParameters |= GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_FILTER;
            }
            if(IsBound(nameof(XtraProperty)))
            {
                retVal.XtraProperty = xtraProperty;
                retVal.BoundParameters |= GetImcBiosVfConsoleRedirectionArgs.ARGS_PARAM_XTRA_PROPERTY;
            }
            return retVal;
        }

        /// <summary>
        /// Takes the connection from a piped parent object: BiosPlatformDefaults is checked first,
        /// then BiosSettings, and null is returned when neither is set or neither has a handle.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if (biosPlatformDefaults != null && biosPlatformDefaults.GetHandle() != null)
            {
                return new ImcHandle[]
                {biosPlatformDefaults.GetHandle()}; }
            if (biosSettings != null && biosSettings.GetHandle() != null)
            {
                return new ImcHandle[]
                {biosSettings.GetHandle()}; }
            else return null;
        }

        /// <summary>
        /// Forwards to the static task method, passing the control block cb, whose DumpXml setting
        /// reaches the ConfigResolveClass call.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);        
        }
    }
}
