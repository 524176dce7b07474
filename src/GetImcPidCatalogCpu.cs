/*
 * Implements a PowerShell Get cmdlet that queries managed objects of class pidCatalogCpu over an
 * ImcHandle. GetCmdletArgs copies each parameter PowerShell bound into a GetImcPidCatalogCpuArgs
 * object and records it in that object's BoundParameters bitmask. ProcessUcsRTask receives an
 * array of such objects and turns each into an AND of exact-match, DN-wildcard and user-written
 * filters. It joins those groups with OR and sends one ConfigResolveClass request, and
 * HandleConfigResolveClass handles the PidCatalogCpu results. A bound PidCatalog does two jobs:
 * its DN limits results to objects below it, and DeductImcHandle offers its handle.
 */
using Calranex.Imc;
using System.Management.Automation;

namespace Calranex.Imc.Cmdlets
{
  /// <summary>
  /// The default set All is used when no catalog is bound. The PidCatalog set applies when a
  /// catalog object is given, because PidCatalog is mandatory only there. Results are declared as
  /// PidCatalogCpu or the base ManagedObject.
  /// </summary>
  [System.Management.Automation.Cmdlet("Get", "ImcPidCatalogCpu", DefaultParameterSetName = "All")]
  [OutputType(typeof(PidCatalogCpu), typeof(ManagedObject))]
  public class GetImcPidCatalogCpu : UcsRConnCmdlet
  {
    #region Parameter Set Generation

    #region Private Variable

    private const string VERB = "Get";
    private const string NOUN = "ImcPidCatalogCpu";
    /// <summary>
    /// Holds the catalog given by name or from the pipeline. GetCmdletArgs copies it into the args
    /// object, where ProcessUcsRTask reads its Dn. DeductImcHandle reads this field directly for
    /// its handle.
    /// </summary>
    private PidCatalog pidCatalog;

    private string id;

    private string currentspeed;

    private string description;

    private string dn;

    private string model;

    private string operState;

    private string pid;

    private string signature;

    private string socketdesignation;

    /// <summary>
    /// Backs the Hierarchy switch. ProcessUcsRTask takes the hierarchy choice from the first args
    /// object only.
    /// </summary>
    private System.Management.Automation.SwitchParameter hierarchy;

    private string filter;

    /// <summary>
    /// Extra property/value pairs to match. Each key that is not null or empty adds one more
    /// equality test on pidCatalogCpu.
    /// </summary>
    private System.Collections.Hashtable xtraProperty;

    #endregion Private Variable

    #region Properties
    #region Parameter
    /// <summary>
    /// A snapshot of one invocation's parameter values, passed to ProcessUcsRTask. String and
    /// object properties start null, so an unbound parameter reads as null. BoundParameters, not
    /// the value, tells bound from unbound.
    /// </summary>
    protected class GetImcPidCatalogCpuArgs : UcsRCmdletArgs
    {
      #region Parameter Set Names
      public const string ARGS_PARAM_SET_ALL = "All";
      public const string ARGS_PARAM_SET_PID_CATALOG = "PidCatalog";
      #endregion Parameter Set Names

      #region Parameters Bit Array
      /// <summary>
      /// Each parameter owns one bit of a ulong mask, bits 0 through 12 here. GetCmdletArgs ORs a
      /// bit in when PowerShell bound that parameter, and ProcessUcsRTask tests it with IsBound. A
      /// new parameter needs an unused bit below 64 plus matching code in both methods.
      /// </summary>
      public const ulong ARGS_PARAM_PID_CATALOG = 1ul << 0;
      public const ulong ARGS_PARAM_ID = 1ul << 1;
      public const ulong ARGS_PARAM_CURRENTSPEED = 1ul << 2;
      public const ulong ARGS_PARAM_DESCRIPTION = 1ul << 3;
      public const ulong ARGS_PARAM_DN = 1ul << 4;
      public const ulong ARGS_PARAM_MODEL = 1ul << 5;
      public const ulong ARGS_PARAM_OPER_STATE = 1ul << 6;
      public const ulong ARGS_PARAM_PID = 1ul << 7;
      public const ulong ARGS_PARAM_SIGNATURE = 1ul << 8;
      public const ulong ARGS_PARAM_SOCKETDESIGNATION = 1ul << 9;
      public const ulong ARGS_PARAM_HIERARCHY = 1ul << 10;
      public const ulong ARGS_PARAM_FILTER = 1ul << 11;
      public const ulong ARGS_PARAM_XTRA_PROPERTY = 1ul << 12;
      #endregion Parameters Bit Array

      public PidCatalog PidCatalog
      {
        get;
        set;
      } = null;

      public string Id
      {
        get;
        set;
      } = null;

      public string Currentspeed
      {
        get;
        set;
      } = null;

      public string Description
      {
        get;
        set;
      } = null;

      public string Dn
      {
        get;
        set;
      } = null;

      public string Model
      {
        get;
        set;
      } = null;

      public string OperState
      {
        get;
        set;
      } = null;

      public string Pid
      {
        get;
        set;
      } = null;

      public string Signature
      {
        get;
        set;
      } = null;

      public string Socketdesignation
      {
        get;
        set;
      } = null;

      /// <summary>
      /// SwitchParameter is a struct, so it has no null initializer. Its default value is a switch
      /// that is not present.
      /// </summary>
      public System.Management.Automation.SwitchParameter Hierarchy
      {
        get;
        set;
      }

      public string Filter
      {
        get;
        set;
      } = null;

      public System.Collections.Hashtable XtraProperty
      {
        get;
        set;
      } = null;
    }
    #endregion Parameter
    /// <summary>
    /// Mandatory only in the PidCatalog set and accepted from the pipeline. The MoPattern attribute
    /// carries the DN form sys/rack-unit-$1/board/pid, with ([^/]+) as the capture. The object's Dn
    /// later becomes a prefix filter.
    /// </summary>
    [System.Management.Automation.Parameter(ParameterSetName = "PidCatalog", Mandatory = true, ValueFromPipeline = true)]
    [MoPattern("pidCatalog", "([^/]+)", "sys/rack-unit-$1/board/pid")]
    public PidCatalog PidCatalog
    {
      get
      {
        return pidCatalog;
      }
      set
      {
        pidCatalog = value;
      }
    }

    /// <summary>
    /// Position 1 lets the id be passed without its parameter name. ValidateLength makes PowerShell
    /// reject values longer than 510 characters before this setter runs.
    /// </summary>
    [System.Management.Automation.Parameter(Position = 1)]
    [System.Management.Automation.ValidateLength(0, 510)]
    public string Id
    {
      get
      {
        return id;
      }
      set
      {
        id = value;
      }
    }

    [System.Management.Automation.ValidateLength(0, 510)]
    [System.Management.Automation.Parameter]
    public string Currentspeed
    {
      get
      {
        return currentspeed;
      }
      set
      {
        currentspeed = value;
      }
    }

    [System.Management.Automation.ValidateLength(0, 510)]
    [System.Management.Automation.Parameter]
    public string Description
    {
      get
      {
        return description;
      }
      set
      {
        description = value;
      }
    }


    /// <summary>
    /// Limited to 255 characters, half the limit of the other string parameters. This value is
    /// matched exactly against the dn property, unlike the prefix match built from PidCatalog.
    /// </summary>
    [Dn]
    [System.Management.Automation.ValidateLength(0, 255)]
    [System.Management.Automation.Parameter]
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

    [System.Management.Automation.ValidateLength(0, 510)]
    [System.Management.Automation.Parameter]
    public string Model
    {
      get
      {
        return model;
      }
      set
      {
        model = value;
      }
    }

    [System.Management.Automation.ValidateLength(0, 510)]
    [System.Management.Automation.Parameter]
    public string OperState
    {
      get
      {
        return operState;
      }
      set
      {
        operState = value;
      }
    }

    [System.Management.Automation.ValidateLength(0, 510)]
    [System.Management.Automation.Parameter]
    public string Pid
    {
      get
      {
        return pid;
      }
      set
      {
        pid = value;
      }
    }

    [System.Management.Automation.ValidateLength(0, 510)]
    [System.Management.Automation.Parameter]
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

    [System.Management.Automation.ValidateLength(0, 510)]
    [System.Management.Automation.Parameter]
    public string Socketdesignation
    {
      get
      {
        return socketdesignation;
      }
      set
      {
        socketdesignation = value;
      }
    }

    [System.Management.Automation.Parameter]
    public System.Management.Automation.SwitchParameter Hierarchy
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
    /// Filter text converted by CmdletUtils.ConvertToAbstractFilter for class pidCatalogCpu. It is
    /// then ANDed with the other conditions of the same args object.
    /// </summary>
    [System.Management.Automation.Parameter]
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
    /// Keys name extra properties to match exactly. Null values are sent as empty strings, and null
    /// or empty keys are skipped.
    /// </summary>
    [System.Management.Automation.Parameter]
    public System.Collections.Hashtable XtraProperty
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
    #endregion Properties / Parameters

    #region Processing

    /// <summary>
    /// Returns UcsRTaskType.CombineArgs for every handle and args object, whatever was bound.
    /// ProcessUcsRTask is written to take several args objects at once and merge them into one
    /// query.
    /// </summary>
    protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
    {
      return UcsRTaskType.CombineArgs;
    }

    /// <summary>
    /// Builds one filter from all args objects and issues a single query. Each args object yields
    /// an AND group, and the groups are ORed, so an object matching any one group is returned.
    /// Example: two catalogs piped with -Model X give two groups, each Model = X AND dn below that
    /// catalog. The request then carries OR(group1, group2) inside a FilterFilter.
    /// </summary>
    protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
    {
      OrFilter orFilter = new OrFilter();
      for (int i = 0; i < cmdletArgs.Length; i++)
      {
        GetImcPidCatalogCpuArgs ImcPidCatalogCpuargs = cmdletArgs[i] as GetImcPidCatalogCpuArgs;
        // inDn stays null unless a catalog was bound, and null skips the DN wildcard step below.
        string inDn = null;

        if (ImcPidCatalogCpuargs.IsBound(GetImcPidCatalogCpuArgs.ARGS_PARAM_PID_CATALOG))
        {
          inDn = ImcPidCatalogCpuargs.PidCatalog.Dn;
        }

        // Collects this args object's conditions. Each bound property adds an exact-match EqFilter
        // on the pidCatalogCpu attribute of the same name.
        AndFilter andFilter = new AndFilter();
        if (ImcPidCatalogCpuargs.IsBound(GetImcPidCatalogCpuArgs.ARGS_PARAM_CURRENTSPEED))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogCpu",
            Property = "currentspeed",
            Value = ImcPidCatalogCpuargs.Currentspeed.ToString()
          });
        }
        if (ImcPidCatalogCpuargs.IsBound(GetImcPidCatalogCpuArgs.ARGS_PARAM_DESCRIPTION))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogCpu",
            Property = "description",
            Value = ImcPidCatalogCpuargs.Description.ToString()
          });
        }
        if (ImcPidCatalogCpuargs.IsBound(GetImcPidCatalogCpuArgs.ARGS_PARAM_DN))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogCpu",
            Property = "dn",
            Value = ImcPidCatalogCpuargs.Dn.ToString()
          });
        }
        if (ImcPidCatalogCpuargs.IsBound(GetImcPidCatalogCpuArgs.ARGS_PARAM_ID))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogCpu",
            Property = "id",
            Value = ImcPidCatalogCpuargs.Id.ToString()
          });
        }
        if (ImcPidCatalogCpuargs.IsBound(GetImcPidCatalogCpuArgs.ARGS_PARAM_MODEL))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogCpu",
            Property = "model",
            Value = ImcPidCatalogCpuargs.Model.ToString()
          });
        }
        if (ImcPidCatalogCpuargs.IsBound(GetImcPidCatalogCpuArgs.ARGS_PARAM_OPER_STATE))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogCpu",
            Property = "operState",
            Value = ImcPidCatalogCpuargs.OperState.ToString()
          });
        }
        if (ImcPidCatalogCpuargs.IsBound(GetImcPidCatalogCpuArgs.ARGS_PARAM_PID))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogCpu",
            Property = "pid",
            Value = ImcPidCatalogCpuargs.Pid.ToString()
          });
        }
        if (ImcPidCatalogCpuargs.IsBound(GetImcPidCatalogCpuArgs.ARGS_PARAM_SIGNATURE))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogCpu",
            Property = "signature",
            Value = ImcPidCatalogCpuargs.Signature.ToString()
          });
        }
        if (ImcPidCatalogCpuargs.IsBound(GetImcPidCatalogCpuArgs.ARGS_PARAM_SOCKETDESIGNATION))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogCpu",
            Property = "socketdesignation",
            Value = ImcPidCatalogCpuargs.Socketdesignation.ToString()
          });
        }
        // The property name comes from passing the key through CmdletUtils.FirstCharLower. A key
        // whose value is $null produces an EqFilter with Value "".
        if (ImcPidCatalogCpuargs.IsBound(GetImcPidCatalogCpuArgs.ARGS_PARAM_XTRA_PROPERTY))
        {
          foreach (string prop in ImcPidCatalogCpuargs.XtraProperty.Keys)
          {
            if (!(string.IsNullOrEmpty(prop)))
            {
              andFilter.AddChild(new EqFilter()
              {
                Class = "pidCatalogCpu",
                Property = CmdletUtils.FirstCharLower(prop),
                Value = ((ImcPidCatalogCpuargs.XtraProperty[prop] == null) ? "" : ImcPidCatalogCpuargs.XtraProperty[prop].ToString())
              });
            }
          }
        }
        // Regex.Escape neutralises regex metacharacters in the DN. The leading ^ and the trailing
        // / restrict matches to objects strictly below the catalog. For sys/rack-unit-1/board/pid
        // the value becomes ^sys/rack-unit-1/board/pid/, since neither - nor / is escaped, so the
        // catalog itself does not match.
        if (!(string.IsNullOrEmpty(inDn)))
        {
          andFilter.AddChild(new WcardFilter
          {
            Class = "pidCatalogCpu",
            Property = "dn",
            Value = "^" + System.Text.RegularExpressions.Regex.Escape(inDn) + "/"
          });
        }
        // CmdletUtils.FixFilter adjusts the parsed filter for this class before it is added, and
        // it counts as one more AND child.
        if (ImcPidCatalogCpuargs.IsBound(GetImcPidCatalogCpuArgs.ARGS_PARAM_FILTER))
        {
          AbstractFilter impliedFilter = CmdletUtils.ConvertToAbstractFilter(ImcPidCatalogCpuargs.Filter, "pidCatalogCpu");
          CmdletUtils.FixFilter(impliedFilter, "pidCatalogCpu");
          andFilter.AddChild(impliedFilter);
        }

        // With two or more conditions, the AND wrapper is kept after HandleFilterMaxComponentLimit
        // has processed it. A single condition goes into the OR on its own, without a wrapper. An
        // args object with no conditions adds nothing to the OR.
        if (andFilter.GetChildCount() > 1)
        {
          orFilter.AddChild((CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter)));
        }
        else if (andFilter.GetChildCount() == 1)
        {
          foreach (AbstractFilter child in andFilter.GetChild<AbstractFilter>())
          {
            orFilter.AddChild(child);
          }
        }
      }
      // filter stays null when no args object produced a condition, and ConfigResolveClass then
      // receives null. With exactly one condition overall, the FilterFilter holds that condition
      // directly, with no OR around it.
      FilterFilter filter = null;
      if (orFilter.GetChildCount() > 1)
      {
        filter = new FilterFilter();
        filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, orFilter));
      }
      else if (orFilter.GetChildCount() == 1)
      {
        filter = new FilterFilter();
        foreach (AbstractFilter child in orFilter.GetChild<AbstractFilter>())
        {
          filter.AddChild(child);
        }
      }
      // cmdletArgs must hold at least one element or this index fails. The first object's
      // Hierarchy bit decides for every combined args object, and it is sent as the string "true"
      // or "false".
      GetImcPidCatalogCpuArgs ImcPidCatalogCpuargsClass = cmdletArgs[0] as GetImcPidCatalogCpuArgs;
      ConfigResolveClass configResolveClass = MethodFactory.ConfigResolveClass(hUcs, "pidCatalogCpu", filter, (ImcPidCatalogCpuargsClass.IsBound(GetImcPidCatalogCpuArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false"), cb.DumpXml);
      // The generic argument PidCatalogCpu matches the OutputType declared on the class. The
      // request already carries cb.DumpXml from the previous line.
      CmdletUtils.HandleConfigResolveClass<PidCatalogCpu>(task, hUcs, configResolveClass, cb);

    }

    /// <summary>
    /// Runs for each invocation. It copies every parameter PowerShell reports as bound into a new
    /// args object and sets that parameter's bit. A parameter given an empty value is therefore
    /// still filtered on, while an omitted one is not. The active parameter set name is copied as
    /// well.
    /// </summary>
    protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
    {
      GetImcPidCatalogCpuArgs args = new GetImcPidCatalogCpuArgs();

      args.ParameterSetName = ParameterSetName;

      if (IsBound("PidCatalog"))
      {
        args.PidCatalog = (this.pidCatalog);
        args.BoundParameters |= GetImcPidCatalogCpuArgs.ARGS_PARAM_PID_CATALOG;
      }
      if (IsBound("Id"))
      {
        args.Id = (this.id);
        args.BoundParameters |= GetImcPidCatalogCpuArgs.ARGS_PARAM_ID;
      }
      if (IsBound("Currentspeed"))
      {
        args.Currentspeed = (this.currentspeed);
        args.BoundParameters |= GetImcPidCatalogCpuArgs.ARGS_PARAM_CURRENTSPEED;
      }
      if (IsBound("Description"))
      {
        args.Description = (this.description);
        args.BoundParameters |= GetImcPidCatalogCpuArgs.ARGS_PARAM_DESCRIPTION;
      }
      if (IsBound("Dn"))
      {
        args.Dn = (this.dn);
        args.BoundParameters |= GetImcPidCatalogCpuArgs.ARGS_PARAM_DN;
      }
      if (IsBound("Model"))
      {
        args.Model = (this.model);
        args.BoundParameters |= GetImcPidCatalogCpuArgs.ARGS_PARAM_MODEL;
      }
      if (IsBound("OperState"))
      {
        args.OperState = (this.operState);
        args.BoundParameters |= GetImcPidCatalogCpuArgs.ARGS_PARAM_OPER_STATE;
      }
      if (IsBound("Pid"))
      {
        args.Pid = (this.pid);
        args.BoundParameters |= GetImcPidCatalogCpuArgs.ARGS_PARAM_PID;
      }
      if (IsBound("Signature"))
      {
        args.Signature = (this.signature);
        args.BoundParameters |= GetImcPidCatalogCpuArgs.ARGS_PARAM_SIGNATURE;
      }
      if (IsBound("Socketdesignation"))
      {
        args.Socketdesignation = (this.socketdesignation);
        args.BoundParameters |= GetImcPidCatalogCpuArgs.ARGS_PARAM_SOCKETDESIGNATION;
      }
      if (IsBound("Hierarchy"))
      {
        args.Hierarchy = (this.hierarchy);
        args.BoundParameters |= GetImcPidCatalogCpuArgs.ARGS_PARAM_HIERARCHY;
      }
      if (IsBound("Filter"))
      {
        args.Filter = (this.filter);
        args.BoundParameters |= GetImcPidCatalogCpuArgs.ARGS_PARAM_FILTER;
      }
      if (IsBound("XtraProperty"))
      {
        args.XtraProperty = (this.xtraProperty);
        args.BoundParameters |= GetImcPidCatalogCpuArgs.ARGS_PARAM_XTRA_PROPERTY;
      }
      return args;
    }


    /// <summary>
    /// Returns a one-element array holding the bound PidCatalog's handle. When no catalog is bound,
    /// or the catalog has no handle, it returns null.
    /// </summary>
    protected override ImcHandle[] DeductImcHandle()
    {
      if (pidCatalog != null && pidCatalog.GetHandle() != null)
      {
        return new ImcHandle[1] { pidCatalog.GetHandle() };
      }
      return null;
    }

    /// <summary>
    /// Forwards to the static ProcessUcsRTask and adds the cb control block, whose DumpXml value
    /// reaches the ConfigResolveClass request.
    /// </summary>
    protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
    {
      ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
    }
    #endregion Processing
    #endregion
  }
}
