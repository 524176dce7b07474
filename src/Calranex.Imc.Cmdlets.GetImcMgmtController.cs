/*
 * Implements the Get-ImcMgmtController PowerShell cmdlet, which reads mgmtController objects from
 * an IMC connection. For each invocation, GetCmdletArgs copies the bound parameters into a
 * GetImcMgmtControllerArgs object and records each one as a bit in BoundParameters.
 * ProcessUcsRCheck answers CombineArgs, and ProcessUcsRTask receives an array of these argument
 * objects. It turns each object into an AND of conditions, ORs the objects together, and sends a
 * single ConfigResolveClass request whose reply goes to HandleConfigResolveClass. DeductImcHandle
 * takes the connection from a piped adaptor or rack unit when that object carries a handle.
 */
using System;
using System.Collections;
using System.Management.Automation;
using System.Text.RegularExpressions;
using Calranex.Imc;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// No parameter is declared in the "All" set, so it applies when neither AdaptorUnit nor
    /// RackUnit is given; parameters with a bare [Parameter] belong to every set.
    /// </summary>
    [Cmdlet("Get", "ImcMgmtController", DefaultParameterSetName = "All")]
    [OutputType(typeof(MgmtController),
                typeof(ManagedObject)
               )]
    public class GetImcMgmtController : UcsRConnCmdlet
    {
        #region Constants
            /// <summary>
            /// Holds one invocation's parameter values together with a bitmask of which parameters
            /// were bound, so ProcessUcsRTask can work without the cmdlet instance.
            /// </summary>
            protected class GetImcMgmtControllerArgs : UcsRCmdletArgs
            {
                /// <summary>
                /// These set names are also the parameter names, which is why GetCmdletArgs can
                /// pass them to IsBound and why ProcessUcsRTask can compare them with
                /// ParameterSetName.
                /// </summary>
                public const string ARGS_PARAM_SET_ADAPTOR_UNIT = "AdaptorUnit";
                public const string ARGS_PARAM_SET_ALL = "All";
                public const string ARGS_PARAM_SET_RACK_UNIT = "RackUnit";
                /// <summary>
                /// Each flag is a distinct power of two, so flags can be ORed into BoundParameters
                /// and tested one at a time; for example, binding Dn and Model gives 8 | 16 = 24.
                /// </summary>
                public const ulong ARGS_PARAM_ADAPTOR_UNIT = 1;
                public const ulong ARGS_PARAM_RACK_UNIT = 2;
                public const ulong ARGS_PARAM_LIMIT_SCOPE = 4;
                public const ulong ARGS_PARAM_DN = 8;
                public const ulong ARGS_PARAM_MODEL = 16;
                public const ulong ARGS_PARAM_SERIAL = 32;
                public const ulong ARGS_PARAM_SUBJECT = 64;
                public const ulong ARGS_PARAM_VENDOR = 128;
                public const ulong ARGS_PARAM_HIERARCHY = 256;
                public const ulong ARGS_PARAM_FILTER = 512;
                public const ulong ARGS_PARAM_XTRA_PROPERTY = 1024;
                public AdaptorUnit AdaptorUnit { get; set; }
                public ComputeRackUnit RackUnit { get; set; }
                public SwitchParameter LimitScope { get; set; }
                public string Dn { get; set; }
                public string Model { get; set; }
                public string Serial { get; set; }
                public string Subject { get; set; }
                public string Vendor { get; set; }
                public SwitchParameter Hierarchy { get; set; }
                public string Filter { get; set; }
                public Hashtable XtraProperty { get; set; }
            }
        #endregion
        #region Data
            private const string VERB = "Get";
            private const string NOUN = "ImcMgmtController";

            private AdaptorUnit adaptorUnit;
            private ComputeRackUnit rackUnit;
            private SwitchParameter limitScope;
            private string dn;
            private string model;
            private string serial;
            private string subject;
            private string vendor;
            private SwitchParameter hierarchy;
            private string filter;
            private Hashtable xtraProperty;
        #endregion

        #region Validation Handling
            /// <summary>
            /// Returns CombineArgs for every handle and argument object, without inspecting either.
            /// </summary>
            protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
            {
                return UcsRTaskType.CombineArgs;
            }
            /// <summary>
            /// Builds one filter from all argument objects and issues one query; a condition is
            /// added only for a parameter whose bit is set, so unbound parameters never narrow the
            /// result.
            /// </summary>
            protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
            {
                // ORs the per-invocation conditions, so an object that matches any single
                // invocation's conditions is returned.
                OrFilter tempFilter = new OrFilter();
                AbstractFilter filter;
                foreach (GetImcMgmtControllerArgs args in cmdletArgs)
                {
                    // Stays null in the "All" set, so no ancestry condition is added there.
                    string hierarchicalDn = null;
                    switch (args.ParameterSetName)
                    {
                        case GetImcMgmtControllerArgs.ARGS_PARAM_SET_ADAPTOR_UNIT:
                            hierarchicalDn = args.AdaptorUnit.Dn;
                            break;
                        case GetImcMgmtControllerArgs.ARGS_PARAM_SET_RACK_UNIT:
                            hierarchicalDn = args.RackUnit.Dn;
                            break;
                    }
                    // ANDs every condition that comes from one argument object.
                    AndFilter leafFilter = new AndFilter();
                    if (args.IsBound(GetImcMgmtControllerArgs.ARGS_PARAM_DN))
                    {
                        leafFilter.AddChild(
                            new EqFilter()
                            {
                                Class = "mgmtController",
                                Property = "dn",
                                Value = args.Dn.ToString()
                            });
                    }
                    if (args.IsBound(GetImcMgmtControllerArgs.ARGS_PARAM_MODEL))
                    {
                        leafFilter.AddChild(
                            new EqFilter()
                            {
                                Class = "mgmtController",
                                Property = "model",
                                Value = args.Model.ToString()
                            });
                    }
                    if (args.IsBound(GetImcMgmtControllerArgs.ARGS_PARAM_SERIAL))
                    {
                        leafFilter.AddChild(
                            new EqFilter()
                            {
                                Class = "mgmtController",
                                Property = "serial",
                                Value = args.Serial.ToString()
                            });
                    }
                    if (args.IsBound(GetImcMgmtControllerArgs.ARGS_PARAM_SUBJECT))
                    {
                        leafFilter.AddChild(
                            new EqFilter()
                            {
                                Class = "mgmtController",
                                Property = "subject",
                                Value = args.Subject.ToString()
                            });
                    }
                    if (args.IsBound(GetImcMgmtControllerArgs.ARGS_PARAM_VENDOR))
                    {
                        leafFilter.AddChild(
                            new EqFilter()
                            {
                                Class = "mgmtController",
                                Property = "vendor",
                                Value = args.Vendor.ToString()
                            });
                    }
                    // Each non-empty key becomes an equality condition on the property name
                    // produced by CmdletUtils.FirstCharLower.
                    if (args.IsBound(GetImcMgmtControllerArgs.ARGS_PARAM_XTRA_PROPERTY))
                    {
                        foreach (string key in args.XtraProperty.Keys)
                        {
                            // Null or empty keys are skipped, and a null value is compared as the
                            // empty string.
                            if (!String.IsNullOrEmpty(key))
                            {
                                // NOTE: If any implicit conversion fails then let it fail miserably
                                leafFilter.AddChild(
                                    new EqFilter()
                                    {
                                        Class = "mgmtController",
                                        Property = CmdletUtils.FirstCharLower(key),
                                        Value = args.XtraProperty[key] == null ? "" : args.XtraProperty[key].ToString()
                                    });
                            }
                        }
                    }
                    // Restricts results to objects beneath the piped parent; the dn is
                    // regex-escaped so characters such as '.' match literally.
                    if (!String.IsNullOrEmpty(hierarchicalDn))
                    {
                        // For a rack unit whose dn is sys/rack-unit-1, the pattern is
                        // ^sys/rack-unit-1/, which matches any descendant at any depth but not the
                        // unit itself.
                        leafFilter.AddChild(
                            new WcardFilter()
                            {
                                Class = "mgmtController",
                                Property = "dn",
                                Value = "^" + Regex.Escape(hierarchicalDn) + "/"
                            });
                        // LimitScope has an effect only together with a parent dn, because this
                        // test sits inside the hierarchicalDn block.
                        if (args.IsBound(GetImcMgmtControllerArgs.ARGS_PARAM_LIMIT_SCOPE))
                        {
                            // Adds [^/]+$ so that exactly one segment follows the parent:
                            // sys/rack-unit-1/x matches, but sys/rack-unit-1/x/y does not.
                            leafFilter.AddChild(
                                new WcardFilter()
                                {
                                    Class = "mgmtController",
                                    Property = "dn",
                                    Value = "^" + Regex.Escape(hierarchicalDn) + "/[^/]+$"
                                });
                        }
                    }
                    // The user's filter string is converted and adjusted for the mgmtController
                    // class, then ANDed with the other conditions instead of replacing them.
                    if (args.IsBound(GetImcMgmtControllerArgs.ARGS_PARAM_FILTER))
                    {
                        filter = CmdletUtils.ConvertToAbstractFilter(args.Filter, "mgmtController");
                        CmdletUtils.FixFilter(filter, "mgmtController");
                        leafFilter.AddChild(filter);
                    }
                    // With two or more conditions, the AND goes through
                    // HandleFilterMaxComponentLimit. A single condition is added to the OR on its
                    // own, without a wrapper. With no conditions, nothing is added, so this
                    // invocation places no constraint in the OR.
                    if (leafFilter.GetChildCount() > 1)
                    {                        
                        tempFilter.AddChild(
                            CmdletUtils.HandleFilterMaxComponentLimit(hUcs, leafFilter)
                            );
                    }
                    else if (leafFilter.GetChildCount() == 1)
                    {
                        foreach (AbstractFilter f in leafFilter.GetChild<AbstractFilter>())
                        {
                            tempFilter.AddChild(f);
                        }
                    }
                }
                // Stays null when no argument object produced a condition, and null is passed to
                // ConfigResolveClass as the filter.
                FilterFilter mergedFilter = null;
                // The same rule as for leafFilter applies here: two or more branches pass through
                // the component-limit handling, and a single branch is moved across directly.
                if (tempFilter.GetChildCount() > 1)
                {
                    mergedFilter = new FilterFilter();
                    mergedFilter.AddChild(
                        CmdletUtils.HandleFilterMaxComponentLimit(hUcs, tempFilter)
                        );
                }
                else if (tempFilter.GetChildCount() == 1)
                {
                    mergedFilter = new FilterFilter();
                    foreach (AbstractFilter f in tempFilter.GetChild<AbstractFilter>())
                    {
                        mergedFilter.AddChild(f);
                    }
                }

                // Hierarchy is read only from the first argument object, and its setting applies
                // to the whole merged query.
                GetImcMgmtControllerArgs args0 = (GetImcMgmtControllerArgs)cmdletArgs[0];
                {
                    // The hierarchy flag is sent as the string "true" or "false", and cb.DumpXml
                    // is passed along with it.
                    ConfigResolveClass orig = MethodFactory.ConfigResolveClass(hUcs, "mgmtController", mergedFilter, args0.IsBound(GetImcMgmtControllerArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
                    // Results are handled as MgmtController objects through the task and control
                    // block.
                    CmdletUtils.HandleConfigResolveClass<MgmtController>(task, hUcs, orig, cb);
                }
            }
        
        #endregion
        #region Input Properties
                /// <summary>
                /// Mandatory in the AdaptorUnit set and accepted from the pipeline; its Dn becomes
                /// the ancestry prefix in ProcessUcsRTask.
                /// </summary>
                [MoPattern("adaptorUnit", "([^/]+)/([^/]+)", "sys/rack-unit-$1/adaptor-$2")]
                [Parameter(ParameterSetName = GetImcMgmtControllerArgs.ARGS_PARAM_SET_ADAPTOR_UNIT, Mandatory = true, ValueFromPipeline = true)]
                public AdaptorUnit AdaptorUnit
                {
                    get { return adaptorUnit; }
                    set { adaptorUnit = value; }
                }
                /// <summary>
                /// Mandatory in the RackUnit set and accepted from the pipeline; its Dn becomes the
                /// ancestry prefix in ProcessUcsRTask.
                /// </summary>
                [MoPattern("computeRackUnit", "([^/]+)", "sys/rack-unit-$1")]
                [Parameter(ParameterSetName = GetImcMgmtControllerArgs.ARGS_PARAM_SET_RACK_UNIT, Mandatory = true, ValueFromPipeline = true)]
                public ComputeRackUnit RackUnit
                {
                    get { return rackUnit; }
                    set { rackUnit = value; }
                }
                /// <summary>
                /// Declared only in the RackUnit set, so it can be bound only when a rack unit is
                /// given.
                /// </summary>
                [Parameter(ParameterSetName = GetImcMgmtControllerArgs.ARGS_PARAM_SET_RACK_UNIT)]
                public SwitchParameter LimitScope
                {
                    get { return limitScope; }
                    set { limitScope = value; }
                }
                /// <summary>
                /// Matched exactly against dn, with an allowed length of 0 to 255 characters.
                /// </summary>
                [Dn]
                [Parameter]
                [ValidateLength(0, 255)]
                public string Dn
                {
                    get { return dn; }
                    set { dn = value; }
                }
                [Parameter]
                [ValidateLength(0, 510)]
                public string Model
                {
                    get { return model; }
                    set { model = value; }
                }
                [Parameter]
                [ValidateLength(0, 510)]
                public string Serial
                {
                    get { return serial; }
                    set { serial = value; }
                }
                /// <summary>
                /// IgnoreCase = false means the value must match one of these entries exactly,
                /// including case.
                /// </summary>
                [Parameter]
                [ValidateSet(
                     "adaptor",
                     "blade",
                     "board-controller",
                     "system",
                     "unknown",
                     IgnoreCase = false)]
                public string Subject
                {
                    get { return subject; }
                    set { subject = value; }
                }
                [Parameter]
                [ValidateLength(0, 510)]
                public string Vendor
                {
                    get { return vendor; }
                    set { vendor = value; }
                }
                /// <summary>
                /// When bound, ConfigResolveClass receives "true" for the hierarchy argument.
                /// </summary>
                [Parameter]
                public SwitchParameter Hierarchy
                {
                    get { return hierarchy; }
                    set { hierarchy = value; }
                }
                /// <summary>
                /// Raw filter text, parsed later by CmdletUtils.ConvertToAbstractFilter.
                /// </summary>
                [Parameter]
                public string Filter
                {
                    get { return filter; }
                    set { filter = value; }
                }
                /// <summary>
                /// Extra property/value pairs, each turned into an equality condition in
                /// ProcessUcsRTask.
                /// </summary>
                [Parameter]
                public Hashtable XtraProperty
                {
                    get { return xtraProperty; }
                    set { xtraProperty = value; }
                }
            #endregion
        #region Cmdlet Overrides
                /// <summary>
                /// Copies each bound parameter into a new argument object and sets its bit. Unbound
                /// parameters keep their default values with their bits clear, so ProcessUcsRTask
                /// ignores them.
                /// </summary>
                protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
                {
                    GetImcMgmtControllerArgs args = new GetImcMgmtControllerArgs();
                    // ProcessUcsRTask switches on this name to decide which piped object supplies
                    // the parent dn.
                    args.ParameterSetName = ParameterSetName;
                    // "AdaptorUnit" is both the set name and the parameter name, so this tests
                    // whether the parameter itself was bound.
                    if (IsBound(GetImcMgmtControllerArgs.ARGS_PARAM_SET_ADAPTOR_UNIT))
                    {
                        args.AdaptorUnit = adaptorUnit;
                        args.BoundParameters |= GetImcMgmtControllerArgs.ARGS_PARAM_ADAPTOR_UNIT;
                    }
                    if (IsBound(GetImcMgmtControllerArgs.ARGS_PARAM_SET_RACK_UNIT))
                    {
                        args.RackUnit = rackUnit;
                        args.BoundParameters |= GetImcMgmtControllerArgs.ARGS_PARAM_RACK_UNIT;
                    }
                    if (IsBound("LimitScope"))
                    {
                        args.LimitScope = limitScope;
                        args.BoundParameters |= GetImcMgmtControllerArgs.ARGS_PARAM_LIMIT_SCOPE;
                    }
                    if (IsBound("Dn"))
                    {
                        args.Dn = dn;
                        args.BoundParameters |= GetImcMgmtControllerArgs.ARGS_PARAM_DN;
                    }
                    if (IsBound("Model"))
                    {
                        args.Model = model;
                        args.BoundParameters |= GetImcMgmtControllerArgs.ARGS_PARAM_MODEL;
                    }
                    if (IsBound("Serial"))
                    {
                        args.Serial = serial;
                        args.BoundParameters |= GetImcMgmtControllerArgs.ARGS_PARAM_SERIAL;
                    }
                    if (IsBound("Subject"))
                    {
                        args.Subject = subject;
                        args.BoundParameters |= GetImcMgmtControllerArgs.ARGS_PARAM_SUBJECT;
                    }
                    if (IsBound("Vendor"))
                    {
                        args.Vendor = vendor;
                        args.BoundParameters |= GetImcMgmtControllerArgs.ARGS_PARAM_VENDOR;
                    }
                    if (IsBound("Hierarchy"))
                    {
                        args.Hierarchy = hierarchy;
                        args.BoundParameters |= GetImcMgmtControllerArgs.ARGS_PARAM_HIERARCHY;
                    }
                    if (IsBound("Filter"))
                    {
                        args.Filter = filter;
                        args.BoundParameters |= GetImcMgmtControllerArgs.ARGS_PARAM_FILTER;
                    }
                    if (IsBound("XtraProperty"))
                    {
                        args.XtraProperty = xtraProperty;
                        args.BoundParameters |= GetImcMgmtControllerArgs.ARGS_PARAM_XTRA_PROPERTY;
                    }
                    return args;
                }
                /// <summary>
                /// The adaptor unit's handle is checked before the rack unit's. When neither object
                /// is present or carries a handle, null is returned.
                /// </summary>
                protected override ImcHandle[] DeductImcHandle()
                {
                    if (adaptorUnit != null &&
                        adaptorUnit.GetHandle() != null)
                    {
                        return new ImcHandle[] {
                        adaptorUnit.GetHandle()
                    };
                    }
                    if (rackUnit != null &&
                        rackUnit.GetHandle() != null)
                    {
                        return new ImcHandle[] {
                        rackUnit.GetHandle()
                    };
                    }
                    return null;
                }
                /// <summary>
                /// Passes the inherited control block cb to the static worker, which uses it for
                /// the query and for result handling.
                /// </summary>
                protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
                {
                    ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
                }
            #endregion
    }
}
