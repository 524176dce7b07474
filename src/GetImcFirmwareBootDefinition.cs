/*
 * Retrieves firmwareBootDefinition managed objects over an IMC connection as a PowerShell Get
 * cmdlet. For each pipeline record, GetCmdletArgs copies the bound parameters into a
 * GetImcFirmwareBootDefinitionArgs object and marks each one with a bit flag. ProcessUcsRTask then
 * receives an array of these records, builds an AND filter for each record and ORs the records
 * together. It sends one ConfigResolveClass query, and the results are emitted as
 * FirmwareBootDefinition objects. When a parent object is piped in, its Dn limits the results to
 * that parent's children, and DeductImcHandle takes the connection handle from it.
 */
using System.Xml.Serialization;
using System;
using System.Collections;

using System.Management.Automation;
using System.Text.RegularExpressions;

namespace Calranex.Imc.Cmdlets
{
   /// <summary>
   /// The default parameter set "All" binds no parent object, so the switch in ProcessUcsRTask
   /// leaves parentDn null and no parent wildcard condition is built.
   /// </summary>
   [Cmdlet("Get", "ImcFirmwareBootDefinition", DefaultParameterSetName = "All")]
   [OutputType(typeof(FirmwareBootDefinition), typeof(ManagedObject))]
   public class GetImcFirmwareBootDefinition : UcsRConnCmdlet
   {
      #region CONST
      private const string VERB = "Get";
      private const string NOUN = "ImcFirmwareBootDefinition";
      #endregion

      #region STATIC METHODS
      /// <summary>
      /// Returns CombineArgs whatever the handle or arguments are; ProcessUcsRTask matches this by
      /// taking all argument sets together and merging them into a single query.
      /// </summary>
      protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
      {
	 return UcsRTaskType.CombineArgs;
      }

      /// <summary>
      /// Each argument set becomes one AND group inside a shared OR. cmdletArgs must hold at least
      /// one element, because the Hierarchy flag is read from cmdletArgs[0]; with several sets,
      /// only the first set's -Hierarchy applies to the whole request.
      /// </summary>
      protected static void ProcessUcsRTask(UcsRTask task,
					    ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs,
					    UcsRControlBlock cb)
      {
	 // Gets one entry per argument set that produced any condition; a set with no bound filter
	 // parameters adds nothing here.
	 OrFilter     filterChild = new OrFilter();
	 foreach (UcsRCmdletArgs args in cmdletArgs) {
	    GetImcFirmwareBootDefinitionArgs arg = (GetImcFirmwareBootDefinitionArgs) args;
	    string parentDn = null;
	    // The cases use the same literal strings as the ARGS_PARAM_SET_* constants; any other set
	    // name, including "All", leaves parentDn null.
	    switch(arg.ParameterSetName) {
	    case "BiosUnit": parentDn = ((ManagedObject)arg.BiosUnit).Dn; break;
	    case "MgmtController": parentDn = ((ManagedObject)arg.MgmtController).Dn; break;
	    case "StorageController": parentDn = ((ManagedObject)arg.StorageController).Dn; break;
	    case "SystemIOController": parentDn = ((ManagedObject)arg.SystemIOController).Dn; break;
	    }

	    // Holds every condition for this one argument set, added in a fixed order: Dn, Type,
	    // XtraProperty entries, the parent wildcard, then the parsed -Filter expression.
	    AndFilter andFilter = new AndFilter();

	    //Filter by value
	    if (arg.IsBound(GetImcFirmwareBootDefinitionArgs.ARGS_PARAM_DN)) {
	       andFilter.AddChild(new EqFilter {	  
		     Class = "firmwareBootDefinition",	  
		     Property = "dn",			  
		     Value = arg.Dn.ToString(),
		  });
	    }
	    // Type holds one of the case-sensitive ValidateSet values, for example "sioc", and is
	    // matched exactly against the type property.
	    if (arg.IsBound(GetImcFirmwareBootDefinitionArgs.ARGS_PARAM_TYPE)) {
	       andFilter.AddChild(new EqFilter {	  
		     Class = "firmwareBootDefinition",	  
		     Property = "type",			  
		     Value = arg.Type.ToString(),
		  });
	    }
	    //Filter unbound
	    if (arg.IsBound(GetImcFirmwareBootDefinitionArgs.ARGS_PARAM_XTRA_PROPERTY)) {
	       // Each non-empty key becomes an exact-match condition on the property named by the key
	       // with its first character lowered; for example, key "Type" with value "fex" matches
	       // type = fex. A null value is matched as the empty string.
	       foreach (string key in arg.XtraProperty.Keys) {
		  if (!String.IsNullOrEmpty(key)) {
		     andFilter.AddChild(new EqFilter {
			   Class = "firmwareBootDefinition",
			     Property = CmdletUtils.FirstCharLower(key), 
			     Value = arg.XtraProperty[key] == null ? "" : arg.XtraProperty[key].ToString(),
			});
		  }
	       }
	    }

	    //Handle parent
	    if (!String.IsNullOrEmpty(parentDn)) {
	       // The escaped Dn is anchored with ^ and ends in a slash, so only objects under the
	       // parent match; for example, parentDn "sys/rack-unit-1/bios" gives
	       // "^sys/rack-unit-1/bios/", which does not match the parent's own Dn.
	       andFilter.AddChild(new WcardFilter {
		     Class = "firmwareBootDefinition",
		     Property = "dn",
		     Value = "^" + Regex.Escape(parentDn) + "/",
		});
	    }

	    //Filter by string
	    if (arg.IsBound(GetImcFirmwareBootDefinitionArgs.ARGS_PARAM_FILTER)) {
	       // The user's filter text is parsed against the firmwareBootDefinition class and passed
	       // through FixFilter before joining the AND group as one child.
	       AbstractFilter cFilter = CmdletUtils.ConvertToAbstractFilter(arg.Filter, "firmwareBootDefinition");
	       CmdletUtils.FixFilter(cFilter, "firmwareBootDefinition");
	       andFilter.AddChild(cFilter);
	    }

	    //Add andFiler for managedObject

	    if (andFilter.GetChildCount() > 1) {
	       // Two or more conditions stay grouped as an AND and pass through
	       // HandleFilterMaxComponentLimit. A single condition is added to the OR without an AND
	       // wrapper, and an empty group is dropped.
	       filterChild.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
	    } else if (andFilter.GetChildCount() == 1) {
	       foreach (AbstractFilter child in andFilter.GetChild<AbstractFilter>()) {
		  filterChild.AddChild(child);
	       }
	    }
	 }
	 // Stays null when no argument set produced a condition; the query is then sent without a
	 // filter.
	 FilterFilter filter = null;
	 // For example, if one piped record binds only -Dn and another binds -Type and -Filter, the OR
	 // gets two children: a bare EqFilter and an AND of two. The OR itself is then wrapped,
	 // whereas a single child would be placed in the FilterFilter directly.
	 if (filterChild.GetChildCount() > 1) {
	    filter = new FilterFilter();
	    filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, filterChild));
	 } else if (filterChild.GetChildCount() == 1) {
	    filter = new FilterFilter();
	    foreach(AbstractFilter filterChildAbs in filterChild.GetChild<AbstractFilter>()) {
	       filter.AddChild(filterChildAbs);
	    }
	 }

	 GetImcFirmwareBootDefinitionArgs cArg1 = cmdletArgs[0] as GetImcFirmwareBootDefinitionArgs;
	 // Hierarchy is passed as the string "true" or "false" and is taken only from the first
	 // argument set; cb.DumpXml is passed along with the request.
	 ConfigResolveClass configResolveClass = MethodFactory.ConfigResolveClass(hUcs, "firmwareBootDefinition", filter, cArg1.IsBound(GetImcFirmwareBootDefinitionArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
	 // Runs the query and emits the results as FirmwareBootDefinition objects through the shared
	 // helper, using the same task and control block.
	 CmdletUtils.HandleConfigResolveClass<FirmwareBootDefinition> (task, hUcs, configResolveClass, cb);

      }

      #endregion STATIC METHODS

      #region INSTANCE VARIABLE
      /// <summary>
      /// Backing fields for the PowerShell parameter properties; GetCmdletArgs copies the bound
      /// ones into a new args object for each record.
      /// </summary>
      private BiosUnit biosUnit;
      private MgmtController mgmtController;
      private StorageController storageController;
      private SystemIOController systemIOController;
      private String dn;
      private String type;
      private SwitchParameter hierarchy;
      private String filter;
      private Hashtable xtraProperty;
      #endregion INSTANCE VARIABLE


      #region INSTANCE METHODS
      /// <summary>
      /// Holds one pipeline record's parameters. Its BoundParameters bitmask shows which properties
      /// were actually supplied, so unset properties never become filter conditions.
      /// </summary>
      protected class GetImcFirmwareBootDefinitionArgs : UcsRCmdletArgs {

	 #region CONST
	 public const String ARGS_PARAM_SET_ALL = "All";
	 public const String ARGS_PARAM_SET_BIOS_UNIT = "BiosUnit";
	 public const String ARGS_PARAM_SET_MGMT_CONTROLLER = "MgmtController";
	 public const String ARGS_PARAM_SET_STORAGE_CONTROLLER = "StorageController";
	 public const String ARGS_PARAM_SET_SYSTEM_IOCONTROLLER = "SystemIOController";
	 /// <summary>
	 /// Each flag is a distinct power of two, so any combination fits in one UInt64 mask; for
	 /// example, binding -Dn and -Type sets 16 | 32 = 48.
	 /// </summary>
	 public const UInt64 ARGS_PARAM_BIOS_UNIT = (1UL << 0);
	 public const UInt64 ARGS_PARAM_MGMT_CONTROLLER = (1UL << 1);
	 public const UInt64 ARGS_PARAM_STORAGE_CONTROLLER = (1UL << 2);
	 public const UInt64 ARGS_PARAM_SYSTEM_IOCONTROLLER = (1UL << 3);	 
	 public const UInt64 ARGS_PARAM_DN = (1UL << 4);
	 public const UInt64 ARGS_PARAM_TYPE = (1UL << 5);
	 public const UInt64 ARGS_PARAM_HIERARCHY = (1UL << 6);
	 public const UInt64 ARGS_PARAM_FILTER = (1UL << 7);
	 public const UInt64 ARGS_PARAM_XTRA_PROPERTY = (1UL << 8);
	 #endregion CONST

	 #region ARGS PROPERTY
	 public BiosUnit BiosUnit { get; set; }
	 public MgmtController MgmtController { get; set; }
	 public StorageController StorageController { get; set; }
	 public SystemIOController SystemIOController { get; set; }
	 public String Dn { get; set; }
	 public String Type { get; set; }
	 public SwitchParameter Hierarchy { get; set; }
	 public String Filter { get; set; }
	 public Hashtable XtraProperty { get; set; }
	 #endregion ARGS PROPERTY
      }

      /// <summary>
      /// Copies only the parameters that were bound and ORs in the matching bit for each, so
      /// ProcessUcsRTask can tell an unset value from one that was supplied.
      /// </summary>
      protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
      {
	 GetImcFirmwareBootDefinitionArgs args = new GetImcFirmwareBootDefinitionArgs();
	 // The parameter set name decides which parent Dn ProcessUcsRTask uses in its switch.
	 args.ParameterSetName = this.ParameterSetName;

	 //Handle ParameterSetBIOS_UNIT
	 if (IsBound("BiosUnit")) {
	    args.BiosUnit = biosUnit;
	    args.BoundParameters |= GetImcFirmwareBootDefinitionArgs.ARGS_PARAM_BIOS_UNIT;
	 }
	 if (IsBound("MgmtController")) {
	    args.MgmtController = mgmtController;
	    args.BoundParameters |= GetImcFirmwareBootDefinitionArgs.ARGS_PARAM_MGMT_CONTROLLER;
	 }
	 if (IsBound("StorageController")) {
	    args.StorageController = storageController;
	    args.BoundParameters |= GetImcFirmwareBootDefinitionArgs.ARGS_PARAM_STORAGE_CONTROLLER;
	 }
	 if (IsBound("SystemIOController")) {
	    args.SystemIOController = systemIOController;
	    args.BoundParameters |= GetImcFirmwareBootDefinitionArgs.ARGS_PARAM_SYSTEM_IOCONTROLLER;
	 }
	 if (IsBound("Dn")) {
            args.Dn = dn;
	    args.BoundParameters |= GetImcFirmwareBootDefinitionArgs.ARGS_PARAM_DN;
	 }
	 if (IsBound("Type")) {
            args.Type = type;
	    args.BoundParameters |= GetImcFirmwareBootDefinitionArgs.ARGS_PARAM_TYPE;
	 }
	 if (IsBound("Hierarchy")) {
            args.Hierarchy = hierarchy;
	    args.BoundParameters |= GetImcFirmwareBootDefinitionArgs.ARGS_PARAM_HIERARCHY;
	 }
	 if (IsBound("Filter")) {
            args.Filter = filter;
	    args.BoundParameters |= GetImcFirmwareBootDefinitionArgs.ARGS_PARAM_FILTER;
	 }
	 if (IsBound("XtraProperty")) {
            args.XtraProperty = xtraProperty;
	    args.BoundParameters |= GetImcFirmwareBootDefinitionArgs.ARGS_PARAM_XTRA_PROPERTY;
	 }
	 return args;
      }
      
      /// <summary>
      /// Takes the connection handle from the piped parent object, checking the BIOS unit, then the
      /// management controller, storage controller and system IO controller; returns null when none
      /// is set or none has a handle.
      /// </summary>
      protected override ImcHandle[] DeductImcHandle()
      {
	 if (biosUnit != null && biosUnit.GetHandle() != null) {
	    return new ImcHandle[] { biosUnit.GetHandle() };
	 }
	 if (mgmtController != null && mgmtController.GetHandle() != null) {
	    return new ImcHandle[] { mgmtController.GetHandle() };
	 }
	 if (storageController != null && storageController.GetHandle() != null) {
	    return new ImcHandle[] { storageController.GetHandle() };
	 }
	 if (systemIOController != null && systemIOController.GetHandle() != null) {
	    return new ImcHandle[] { systemIOController.GetHandle() };
	 }

	 // get here, no matched
	 return null;
      }

      protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs,	params UcsRCmdletArgs[] cmdletArgs)
      {
	 // Passes the work to the static task method, adding this cmdlet's control block cb.
	 GetImcFirmwareBootDefinition.ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
      }
      #endregion INSTANCE METHODS

      #region PARAMETERS

      /// <summary>
      ///The managed object is contained by the following naming hierarchies:
      ///
      ///	 UCSC::COMPUTE-RACK-UNIT (compute.RackUnit)::COMPUTE-BIOS-UNIT (compute.BiosUnit):
      ///	   sys/rack-unit-[id]/bios
      ///	
      /// </summary>
      [Parameter(ParameterSetName="BiosUnit", Mandatory = true, ValueFromPipeline = true)]
      [MoPattern("biosUnit", "([^/]+)", "sys/rack-unit-$1/bios")]
      public BiosUnit BiosUnit { get { return biosUnit; } set { biosUnit = value; }}

      /// <summary>
      ///The managed object is contained by the following naming hierarchies:
      ///
      ///	 UCSC::COMPUTE-RACK-UNIT (compute.RackUnit)::MGMT-CONTROLLER (mgmt.Controller):
      ///	   sys/rack-unit-[id]/mgmt
      ///	
      /// </summary>
      [Parameter(ParameterSetName="MgmtController", Mandatory = true, ValueFromPipeline = true)]
      public MgmtController MgmtController { get { return mgmtController; } set { mgmtController = value; }}

      /// <summary>
      /// Each parent parameter is mandatory in its own parameter set and accepts pipeline input, so
      /// piping in a parent selects that set.
      /// </summary>
      [Parameter(ParameterSetName="StorageController", Mandatory = true, ValueFromPipeline = true)]
      public StorageController StorageController { get { return storageController; } set { storageController = value; }}

      /// <summary>
      ///UCSC::COMPUTE-RACK-UNIT (compute.RackUnit)::SYSTEM-IO-CONTROLLER (systemIOController.IocController):
      ///	   sys/rack-unit-[UcsRackUnitId]/sioc-[UcsSIOControllerId]
      ///	
      /// </summary>
      [Parameter(ParameterSetName="SystemIOController", Mandatory = true, ValueFromPipeline = true)]
      [MoPattern("systemIOController", "([^/]+)/([^/]+)", "sys/rack-unit-$1/sioc-$2")]
      public SystemIOController SystemIOController { get { return systemIOController; } set { systemIOController = value; }}

      /// <summary>
      ///A unique identifier of this Managed Object instance.
      /// </summary>
      [Parameter]
      [Dn]
      [ValidateLengthAttribute(0, 255)]
      public String Dn { get { return dn; } set { dn = value; }}

      /// <summary>
      /// IgnoreCase is false, so values must be given exactly in the lower-case form listed.
      /// </summary>
      [Parameter]
      [ValidateSet("adaptor", "blade-bios", "blade-controller", "fex", "sioc", "storage-controller", "system", IgnoreCase = false )]
      public String Type { get { return type; } set { type = value; }}

      [Parameter]
      public SwitchParameter Hierarchy { get { return hierarchy; } set { hierarchy = value; }}

      /// <summary>
      /// A free-form expression, parsed for the firmwareBootDefinition class and ANDed with the
      /// record's other conditions.
      /// </summary>
      [Parameter]
      public String Filter { get { return filter; } set { filter = value; }}

      /// <summary>
      /// Extra property/value pairs that are matched exactly; key casing and null values are
      /// handled in the XtraProperty loop in ProcessUcsRTask.
      /// </summary>
      [Parameter]
      public Hashtable XtraProperty { get { return xtraProperty; } set { xtraProperty = value; } }
      #endregion PARAMETERS
   }
}
