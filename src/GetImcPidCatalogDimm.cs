/*
 * Implements a PowerShell Get cmdlet that retrieves pidCatalogDimm managed objects through an
 * ImcHandle. For each invocation, GetCmdletArgs snapshots the bound parameters into a
 * GetImcPidCatalogDimmArgs object and sets one bit per bound parameter. ProcessUcsRTask folds
 * every snapshot it receives into a single filter tree, with AND inside one snapshot and OR across
 * snapshots. It then issues one ConfigResolveClass call for pidCatalogDimm, and
 * HandleConfigResolveClass processes the results as PidCatalogDimm. A bound PidCatalog both
 * narrows the query to DNs beneath it and supplies the handle returned by DeductImcHandle.
 */
using Calranex.Imc;
using System.Management.Automation;

namespace Calranex.Imc.Cmdlets
{
  /// <summary>
  /// All is the default set. Binding a PidCatalog selects the PidCatalog set, because that
  /// parameter is mandatory there and belongs to no other set. The declared outputs are
  /// PidCatalogDimm and ManagedObject.
  /// </summary>
  [System.Management.Automation.Cmdlet("Get", "ImcPidCatalogDimm", DefaultParameterSetName = "All")]
  [OutputType(typeof(PidCatalogDimm), typeof(ManagedObject))]
  public class GetImcPidCatalogDimm : UcsRConnCmdlet
  {
    #region Parameter Set Generation

    #region Private Variable

    private const string VERB = "Get";
    private const string NOUN = "ImcPidCatalogDimm";
    /// <summary>
    /// The catalog passed by name or from the pipeline. It is copied into the args snapshot for the
    /// DN prefix filter, and DeductImcHandle reads it directly for its handle.
    /// </summary>
    private PidCatalog pidCatalog;

    private string name;

    private string capacity;

    private string datawidth;

    private string description;

    private string dn;

    private string manufacturer;

    private string mfgid;

    private string model;

    private string operability;

    private string pid;

    private string serialnumber;

    private string speed;

    /// <summary>
    /// Backs the Hierarchy switch. Only the first args object's hierarchy choice reaches the
    /// request.
    /// </summary>
    private System.Management.Automation.SwitchParameter hierarchy;

    private string filter;

    /// <summary>
    /// Extra attribute filters keyed by property name. Every key that is not null or empty becomes
    /// one more exact-match condition on pidCatalogDimm.
    /// </summary>
    private System.Collections.Hashtable xtraProperty;

    #endregion Private Variable

    #region Properties
    #region Parameter
    /// <summary>
    /// A per-invocation copy of parameter values consumed by ProcessUcsRTask. Properties default to
    /// null so unbound values read as null. The inherited BoundParameters mask is what marks a
    /// value as supplied, so a bound empty string is still distinguishable from an omitted
    /// parameter.
    /// </summary>
    protected class GetImcPidCatalogDimmArgs : UcsRCmdletArgs
    {
      #region Parameter Set Names
      public const string ARGS_PARAM_SET_ALL = "All";
      public const string ARGS_PARAM_SET_PID_CATALOG = "PidCatalog";
      #endregion Parameter Set Names

      #region Parameters Bit Array
      /// <summary>
      /// One distinct bit per parameter, bits 0 through 15 for these sixteen parameters.
      /// GetCmdletArgs sets the bits and ProcessUcsRTask checks them through IsBound. Adding a
      /// parameter means choosing a free bit below 64 and handling it in both methods, or its value
      /// is silently ignored.
      /// </summary>
      public const ulong ARGS_PARAM_PID_CATALOG = 1ul << 0;
      public const ulong ARGS_PARAM_NAME = 1ul << 1;
      public const ulong ARGS_PARAM_CAPACITY = 1ul << 2;
      public const ulong ARGS_PARAM_DATAWIDTH = 1ul << 3;
      public const ulong ARGS_PARAM_DESCRIPTION = 1ul << 4;
      public const ulong ARGS_PARAM_DN = 1ul << 5;
      public const ulong ARGS_PARAM_MANUFACTURER = 1ul << 6;
      public const ulong ARGS_PARAM_MFGID = 1ul << 7;
      public const ulong ARGS_PARAM_MODEL = 1ul << 8;
      public const ulong ARGS_PARAM_OPERABILITY = 1ul << 9;
      public const ulong ARGS_PARAM_PID = 1ul << 10;
      public const ulong ARGS_PARAM_SERIALNUMBER = 1ul << 11;
      public const ulong ARGS_PARAM_SPEED = 1ul << 12;
      public const ulong ARGS_PARAM_HIERARCHY = 1ul << 13;
      public const ulong ARGS_PARAM_FILTER = 1ul << 14;
      public const ulong ARGS_PARAM_XTRA_PROPERTY = 1ul << 15;
      #endregion Parameters Bit Array

      public PidCatalog PidCatalog
      {
        get;
        set;
      } = null;

      public string Name
      {
        get;
        set;
      } = null;

      public string Capacity
      {
        get;
        set;
      } = null;

      public string Datawidth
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

      public string Manufacturer
      {
        get;
        set;
      } = null;

      public string Mfgid
      {
        get;
        set;
      } = null;

      public string Model
      {
        get;
        set;
      } = null;

      public string Operability
      {
        get;
        set;
      } = null;

      public string Pid
      {
        get;
        set;
      } = null;

      public string Serialnumber
      {
        get;
        set;
      } = null;

      public string Speed
      {
        get;
        set;
      } = null;

      /// <summary>
      /// A struct property, so there is no null initializer. The default is a switch that is not
      /// present.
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
    /// Required in the PidCatalog parameter set and bindable from pipeline input. MoPattern records
    /// the DN shape sys/rack-unit-$1/board/pid, where $1 is the ([^/]+) capture. The catalog's Dn
    /// drives a prefix filter in ProcessUcsRTask.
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
    /// Position 1 allows the name to be given without -Name. PowerShell rejects values over 510
    /// characters through ValidateLength before this setter is called.
    /// </summary>
    [System.Management.Automation.Parameter(Position = 1)]
    [System.Management.Automation.ValidateLength(0, 510)]
    public string Name
    {
      get
      {
        return name;
      }
      set
      {
        name = value;
      }
    }

    /// <summary>
    /// Like most string parameters here, it accepts up to 510 characters. The value is compared as
    /// text against the capacity attribute by an EqFilter, with no numeric parsing in this cmdlet.
    /// </summary>
    [System.Management.Automation.Parameter]
    [System.Management.Automation.ValidateLength(0, 510)]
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

    [System.Management.Automation.ValidateLength(0, 510)]
    [System.Management.Automation.Parameter]
    public string Datawidth
    {
      get
      {
        return datawidth;
      }
      set
      {
        datawidth = value;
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
    /// Capped at 255 characters, unlike the 510 of the other strings. This value becomes an exact
    /// dn match, whereas a bound PidCatalog yields a wildcard match on DNs below the catalog.
    /// </summary>
    [System.Management.Automation.Parameter]
    [System.Management.Automation.ValidateLength(0, 255)]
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

    [System.Management.Automation.ValidateLength(0, 510)]
    [System.Management.Automation.Parameter]
    public string Manufacturer
    {
      get
      {
        return manufacturer;
      }
      set
      {
        manufacturer = value;
      }
    }

    [System.Management.Automation.Parameter]
    [System.Management.Automation.ValidateLength(0, 510)]
    public string Mfgid
    {
      get
      {
        return mfgid;
      }
      set
      {
        mfgid = value;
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
    public string Operability
    {
      get
      {
        return operability;
      }
      set
      {
        operability = value;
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

    [System.Management.Automation.Parameter]
    [System.Management.Automation.ValidateLength(0, 510)]
    public string Serialnumber
    {
      get
      {
        return serialnumber;
      }
      set
      {
        serialnumber = value;
      }
    }

    [System.Management.Automation.Parameter]
    [System.Management.Automation.ValidateLength(0, 510)]
    public string Speed
    {
      get
      {
        return speed;
      }
      set
      {
        speed = value;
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
    /// Free-form filter text. It is parsed with CmdletUtils.ConvertToAbstractFilter for
    /// pidCatalogDimm, fixed up by FixFilter, and added as one AND child.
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
    /// Each key names a property to match exactly. A null value is matched as the empty string, and
    /// null or empty keys are ignored.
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
    /// Always answers UcsRTaskType.CombineArgs, independent of the handle and the bound parameters.
    /// ProcessUcsRTask accepts an array of args objects and merges them into one query.
    /// </summary>
    protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
    {
      return UcsRTaskType.CombineArgs;
    }

    /// <summary>
    /// Produces one query from all args objects. Each object's conditions are ANDed and the
    /// resulting groups are ORed. Example: one invocation with -Manufacturer M -Speed S gives
    /// AND(manufacturer = M, speed = S). A second invocation with only -Capacity C contributes the
    /// bare EqFilter capacity = C, so the request filter is OR(AND(...), capacity = C).
    /// </summary>
    protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
    {
      OrFilter orFilter = new OrFilter();
      for (int i = 0; i < cmdletArgs.Length; i++)
      {
        GetImcPidCatalogDimmArgs ImcPidCatalogDimmargs = cmdletArgs[i] as GetImcPidCatalogDimmArgs;
        // Set only when a catalog was bound. While null or empty, no DN wildcard condition is
        // added.
        string inDn = null;

        if (ImcPidCatalogDimmargs.IsBound(GetImcPidCatalogDimmArgs.ARGS_PARAM_PID_CATALOG))
        {
          inDn = ImcPidCatalogDimmargs.PidCatalog.Dn;
        }

        // Gathers this object's conditions in a fixed order: bound attributes first, then extra
        // properties, the catalog DN prefix and the user filter.
        AndFilter andFilter = new AndFilter();
        if (ImcPidCatalogDimmargs.IsBound(GetImcPidCatalogDimmArgs.ARGS_PARAM_CAPACITY))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogDimm",
            Property = "capacity",
            Value = ImcPidCatalogDimmargs.Capacity.ToString()
          });
        }
        if (ImcPidCatalogDimmargs.IsBound(GetImcPidCatalogDimmArgs.ARGS_PARAM_DATAWIDTH))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogDimm",
            Property = "datawidth",
            Value = ImcPidCatalogDimmargs.Datawidth.ToString()
          });
        }
        if (ImcPidCatalogDimmargs.IsBound(GetImcPidCatalogDimmArgs.ARGS_PARAM_DESCRIPTION))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogDimm",
            Property = "description",
            Value = ImcPidCatalogDimmargs.Description.ToString()
          });
        }
        if (ImcPidCatalogDimmargs.IsBound(GetImcPidCatalogDimmArgs.ARGS_PARAM_DN))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogDimm",
            Property = "dn",
            Value = ImcPidCatalogDimmargs.Dn.ToString()
          });
        }
        if (ImcPidCatalogDimmargs.IsBound(GetImcPidCatalogDimmArgs.ARGS_PARAM_MANUFACTURER))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogDimm",
            Property = "manufacturer",
            Value = ImcPidCatalogDimmargs.Manufacturer.ToString()
          });
        }
        if (ImcPidCatalogDimmargs.IsBound(GetImcPidCatalogDimmArgs.ARGS_PARAM_MFGID))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogDimm",
            Property = "mfgid",
            Value = ImcPidCatalogDimmargs.Mfgid.ToString()
          });
        }
        if (ImcPidCatalogDimmargs.IsBound(GetImcPidCatalogDimmArgs.ARGS_PARAM_MODEL))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogDimm",
            Property = "model",
            Value = ImcPidCatalogDimmargs.Model.ToString()
          });
        }
        if (ImcPidCatalogDimmargs.IsBound(GetImcPidCatalogDimmArgs.ARGS_PARAM_NAME))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogDimm",
            Property = "name",
            Value = ImcPidCatalogDimmargs.Name.ToString()
          });
        }
        if (ImcPidCatalogDimmargs.IsBound(GetImcPidCatalogDimmArgs.ARGS_PARAM_OPERABILITY))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogDimm",
            Property = "operability",
            Value = ImcPidCatalogDimmargs.Operability.ToString()
          });
        }
        if (ImcPidCatalogDimmargs.IsBound(GetImcPidCatalogDimmArgs.ARGS_PARAM_PID))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogDimm",
            Property = "pid",
            Value = ImcPidCatalogDimmargs.Pid.ToString()
          });
        }
        if (ImcPidCatalogDimmargs.IsBound(GetImcPidCatalogDimmArgs.ARGS_PARAM_SERIALNUMBER))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogDimm",
            Property = "serialnumber",
            Value = ImcPidCatalogDimmargs.Serialnumber.ToString()
          });
        }
        if (ImcPidCatalogDimmargs.IsBound(GetImcPidCatalogDimmArgs.ARGS_PARAM_SPEED))
        {
          andFilter.AddChild(new EqFilter
          {
            Class = "pidCatalogDimm",
            Property = "speed",
            Value = ImcPidCatalogDimmargs.Speed.ToString()
          });
        }
        // Each key is run through CmdletUtils.FirstCharLower to form the property name. A value of
        // $null becomes "" rather than being skipped.
        if (ImcPidCatalogDimmargs.IsBound(GetImcPidCatalogDimmArgs.ARGS_PARAM_XTRA_PROPERTY))
        {
          foreach (string prop in ImcPidCatalogDimmargs.XtraProperty.Keys)
          {
            if (!(string.IsNullOrEmpty(prop)))
            {
              andFilter.AddChild(new EqFilter()
              {
                Class = "pidCatalogDimm",
                Property = CmdletUtils.FirstCharLower(prop),
                Value = ((ImcPidCatalogDimmargs.XtraProperty[prop] == null) ? "" : ImcPidCatalogDimmargs.XtraProperty[prop].ToString())
              });
            }
          }
        }
        // The DN is escaped with Regex.Escape and wrapped as ^<dn>/, so only objects strictly
        // below the catalog match. For sys/rack-unit-2/board/pid the value is
        // ^sys/rack-unit-2/board/pid/, because - and / are not escaped.
        if (!(string.IsNullOrEmpty(inDn)))
        {
          andFilter.AddChild(new WcardFilter
          {
            Class = "pidCatalogDimm",
            Property = "dn",
            Value = "^" + System.Text.RegularExpressions.Regex.Escape(inDn) + "/"
          });
        }
        // The user's filter is converted and fixed for pidCatalogDimm before joining the AND
        // group. Its internal structure is not merged with the other conditions.
        if (ImcPidCatalogDimmargs.IsBound(GetImcPidCatalogDimmArgs.ARGS_PARAM_FILTER))
        {
          AbstractFilter impliedFilter = CmdletUtils.ConvertToAbstractFilter(ImcPidCatalogDimmargs.Filter, "pidCatalogDimm");
          CmdletUtils.FixFilter(impliedFilter, "pidCatalogDimm");
          andFilter.AddChild(impliedFilter);
        }

        // Two or more conditions stay wrapped in AND after passing through
        // HandleFilterMaxComponentLimit. Exactly one condition is added to the OR by itself. Zero
        // conditions contribute nothing to the OR.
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
      // filter remains null if no args object produced any condition, and null is passed to
      // ConfigResolveClass. Several top-level conditions are wrapped in OR, again via
      // HandleFilterMaxComponentLimit. A lone condition sits directly inside the FilterFilter.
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
      // Requires at least one args object, since element 0 is read without a length check. Its
      // Hierarchy bit alone becomes the "true" or "false" hierarchy argument for the whole
      // combined request.
      GetImcPidCatalogDimmArgs ImcPidCatalogDimmargsClass = cmdletArgs[0] as GetImcPidCatalogDimmArgs;
      ConfigResolveClass configResolveClass = MethodFactory.ConfigResolveClass(hUcs, "pidCatalogDimm", filter, (ImcPidCatalogDimmargsClass.IsBound(GetImcPidCatalogDimmArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false"), cb.DumpXml);
      // PidCatalogDimm as the type argument matches the OutputType declared on the class.
      CmdletUtils.HandleConfigResolveClass<PidCatalogDimm>(task, hUcs, configResolveClass, cb);

    }

    /// <summary>
    /// Called per invocation. It builds a fresh args object, copies the parameter set name, and for
    /// each parameter PowerShell reports as bound copies its value and ORs in its bit. Parameters
    /// that were not bound keep their null or default values and clear bits.
    /// </summary>
    protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
    {
      GetImcPidCatalogDimmArgs args = new GetImcPidCatalogDimmArgs();

      args.ParameterSetName = ParameterSetName;

      if (IsBound("PidCatalog"))
      {
        args.PidCatalog = (this.pidCatalog);
        args.BoundParameters |= GetImcPidCatalogDimmArgs.ARGS_PARAM_PID_CATALOG;
      }
      if (IsBound("Name"))
      {
        args.Name = (this.name);
        args.BoundParameters |= GetImcPidCatalogDimmArgs.ARGS_PARAM_NAME;
      }
      if (IsBound("Capacity"))
      {
        args.Capacity = (this.capacity);
        args.BoundParameters |= GetImcPidCatalogDimmArgs.ARGS_PARAM_CAPACITY;
      }
      if (IsBound("Datawidth"))
      {
        args.Datawidth = (this.datawidth);
        args.BoundParameters |= GetImcPidCatalogDimmArgs.ARGS_PARAM_DATAWIDTH;
      }
      if (IsBound("Description"))
      {
        args.Description = (this.description);
        args.BoundParameters |= GetImcPidCatalogDimmArgs.ARGS_PARAM_DESCRIPTION;
      }
      if (IsBound("Dn"))
      {
        args.Dn = (this.dn);
        args.BoundParameters |= GetImcPidCatalogDimmArgs.ARGS_PARAM_DN;
      }
      if (IsBound("Manufacturer"))
      {
        args.Manufacturer = (this.manufacturer);
        args.BoundParameters |= GetImcPidCatalogDimmArgs.ARGS_PARAM_MANUFACTURER;
      }
      if (IsBound("Mfgid"))
      {
        args.Mfgid = (this.mfgid);
        args.BoundParameters |= GetImcPidCatalogDimmArgs.ARGS_PARAM_MFGID;
      }
      if (IsBound("Model"))
      {
        args.Model = (this.model);
        args.BoundParameters |= GetImcPidCatalogDimmArgs.ARGS_PARAM_MODEL;
      }
      if (IsBound("Operability"))
      {
        args.Operability = (this.operability);
        args.BoundParameters |= GetImcPidCatalogDimmArgs.ARGS_PARAM_OPERABILITY;
      }
      if (IsBound("Pid"))
      {
        args.Pid = (this.pid);
        args.BoundParameters |= GetImcPidCatalogDimmArgs.ARGS_PARAM_PID;
      }
      if (IsBound("Serialnumber"))
      {
        args.Serialnumber = (this.serialnumber);
        args.BoundParameters |= GetImcPidCatalogDimmArgs.ARGS_PARAM_SERIALNUMBER;
      }
      if (IsBound("Speed"))
      {
        args.Speed = (this.speed);
        args.BoundParameters |= GetImcPidCatalogDimmArgs.ARGS_PARAM_SPEED;
      }
      if (IsBound("Hierarchy"))
      {
        args.Hierarchy = (this.hierarchy);
        args.BoundParameters |= GetImcPidCatalogDimmArgs.ARGS_PARAM_HIERARCHY;
      }
      if (IsBound("Filter"))
      {
        args.Filter = (this.filter);
        args.BoundParameters |= GetImcPidCatalogDimmArgs.ARGS_PARAM_FILTER;
      }
      if (IsBound("XtraProperty"))
      {
        args.XtraProperty = (this.xtraProperty);
        args.BoundParameters |= GetImcPidCatalogDimmArgs.ARGS_PARAM_XTRA_PROPERTY;
      }
      return args;
    }


    /// <summary>
    /// Yields the bound catalog's handle as a one-element array. It returns null when no catalog is
    /// bound or the catalog has no handle.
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
    /// Passes the task, handle and args array to the static ProcessUcsRTask along with the cb
    /// control block, whose DumpXml setting is forwarded into the ConfigResolveClass request.
    /// </summary>
    protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
    {
      ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
    }
    #endregion Processing
    #endregion
  }
}
