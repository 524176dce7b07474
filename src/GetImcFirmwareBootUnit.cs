/*
 * Retrieves firmwareBootUnit managed objects as a PowerShell Get cmdlet, optionally limited to the
 * children of a piped FirmwareBootDefinition. GetCmdletArgs records each pipeline record's bound
 * parameters with bit flags. ProcessUcsRTask turns every bound property into an exact-match
 * condition, ANDs the conditions within a record and ORs the records. It issues one
 * ConfigResolveClass query, and the results are emitted as FirmwareBootUnit objects.
 * DeductImcHandle takes the connection from the piped parent definition when it has one.
 */
using System.Xml.Serialization;
using System;
using System.Collections;
using System.Linq;

using System.Management.Automation;
using System.Text.RegularExpressions;

namespace Calranex.Imc.Cmdlets
{
   /// <summary>
   /// In the default "All" set no FirmwareBootDefinition is bound, so no parent wildcard condition
   /// is built.
   /// </summary>
   [Cmdlet("Get", "ImcFirmwareBootUnit", DefaultParameterSetName = "All")]
   [OutputType(typeof(FirmwareBootUnit), typeof(ManagedObject))]
   public class GetImcFirmwareBootUnit : UcsRConnCmdlet
   {
      #region CONST
      private const string VERB = "Get";
      private const string NOUN = "ImcFirmwareBootUnit";
      #endregion

      #region STATIC METHODS
      /// <summary>
      /// Returns CombineArgs in every case; ProcessUcsRTask merges all argument sets into a single
      /// request.
      /// </summary>
      protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
      {
	 return UcsRTaskType.CombineArgs;
      }

      /// <summary>
      /// Builds one AND group per argument set and ORs the groups. The Hierarchy flag is read only
      /// from cmdletArgs[0], so that element must exist and its -Hierarchy applies to the whole
      /// request.
      /// </summary>
      protected static void ProcessUcsRTask(UcsRTask task,
					    ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs,
					    UcsRControlBlock cb)
      {
	 // Gets one entry per argument set that produced any condition.
	 OrFilter     filterChild = new OrFilter();
	 foreach (UcsRCmdletArgs args in cmdletArgs) {
	    GetImcFirmwareBootUnitArgs arg = (GetImcFirmwareBootUnitArgs) args;
	    string parentDn = null;
	    // The parent is chosen by its bound bit, not by the parameter set name. parentDn stays
	    // null when the bit is unset, and no parent filter is added when the Dn is null or empty.
	    if (arg.IsBound(GetImcFirmwareBootUnitArgs.ARGS_PARAM_FIRMWARE_BOOT_DEFINITION)) { parentDn = ((ManagedObject) arg.FirmwareBootDefinition).Dn; }

	    // Conditions are added in a fixed order: the bound value properties from AdminState
	    // through Version, then XtraProperty entries, the parent wildcard and the parsed -Filter
	    // expression.
	    AndFilter andFilter = new AndFilter();

	    //Filter by value
	    if (arg.IsBound(GetImcFirmwareBootUnitArgs.ARGS_PARAM_ADMIN_STATE)) {
	       // Each value property becomes an exact EqFilter on the firmwareBootUnit property of the
	       // same name with a lower-case first letter; ValidateSet limits AdminState to "trigger"
	       // or "triggered".
	       andFilter.AddChild(new EqFilter {	  
		     Class = "firmwareBootUnit",	  
		     Property = "adminState",			  
		     Value = arg.AdminState.ToString(),
		  });
	    }
	    if (arg.IsBound(GetImcFirmwareBootUnitArgs.ARGS_PARAM_DESCRIPTION)) {
	       andFilter.AddChild(new EqFilter {	  
		     Class = "firmwareBootUnit",	  
		     Property = "description",			  
		     Value = arg.Description.ToString(),
		  });
	    }
	    if (arg.IsBound(GetImcFirmwareBootUnitArgs.ARGS_PARAM_DN)) {
	       andFilter.AddChild(new EqFilter {	  
		     Class = "firmwareBootUnit",	  
		     Property = "dn",			  
		     Value = arg.Dn.ToString(),
		  });
	    }
	    // The value is the string held in the property; calling ToString on a string returns it
	    // unchanged.
	    if (arg.IsBound(GetImcFirmwareBootUnitArgs.ARGS_PARAM_IGNORE_COMP_CHECK)) {
	       andFilter.AddChild(new EqFilter {	  
		     Class = "firmwareBootUnit",	  
		     Property = "ignoreCompCheck",			  
		     Value = arg.IgnoreCompCheck.ToString(),
		  });
	    }
	    // A case-sensitive ValidateSet limits Image to "backup" or "running".
	    if (arg.IsBound(GetImcFirmwareBootUnitArgs.ARGS_PARAM_IMAGE)) {
	       andFilter.AddChild(new EqFilter {	  
		     Class = "firmwareBootUnit",	  
		     Property = "image",			  
		     Value = arg.Image.ToString(),
		  });
	    }
	    // ValidateSet limits OperState to the listed states, such as "ready" or
	    // "pending-next-boot", and the value is matched exactly.
	    if (arg.IsBound(GetImcFirmwareBootUnitArgs.ARGS_PARAM_OPER_STATE)) {
	       andFilter.AddChild(new EqFilter {	  
		     Class = "firmwareBootUnit",	  
		     Property = "operState",			  
		     Value = arg.OperState.ToString(),
		  });
	    }
	    if (arg.IsBound(GetImcFirmwareBootUnitArgs.ARGS_PARAM_RESET_ON_ACTIVATE)) {
	       andFilter.AddChild(new EqFilter {	  
		     Class = "firmwareBootUnit",	  
		     Property = "resetOnActivate",			  
		     Value = arg.ResetOnActivate.ToString(),
		  });
	    }
	    // Type has no ValidateSet, so any string, including one given by position, is matched
	    // exactly against type.
	    if (arg.IsBound(GetImcFirmwareBootUnitArgs.ARGS_PARAM_TYPE)) {
	       andFilter.AddChild(new EqFilter {	  
		     Class = "firmwareBootUnit",	  
		     Property = "type",			  
		     Value = arg.Type.ToString(),
		  });
	    }
	    if (arg.IsBound(GetImcFirmwareBootUnitArgs.ARGS_PARAM_VERSION)) {
	       andFilter.AddChild(new EqFilter {	  
		     Class = "firmwareBootUnit",	  
		     Property = "version",			  
		     Value = arg.Version.ToString(),
		  });
	    }
	    //Filter unbound
	    if (arg.IsBound(GetImcFirmwareBootUnitArgs.ARGS_PARAM_XTRA_PROPERTY)) {
	       // Each non-empty key becomes an exact-match condition with its first character lowered,
	       // so key "OperState" targets operState. Null values match the empty string, and empty
	       // keys are skipped.
	       foreach (string key in arg.XtraProperty.Keys) {
		  if (!String.IsNullOrEmpty(key)) {
		     andFilter.AddChild(new EqFilter {
			   Class = "firmwareBootUnit",
			     Property = CmdletUtils.FirstCharLower(key), 
			     Value = arg.XtraProperty[key] == null ? "" : arg.XtraProperty[key].ToString(),
			});
		  }
	       }
	    }

	    //Handle parent
	    if (!String.IsNullOrEmpty(parentDn)) {
	       // The escaped prefix is anchored with ^ and ends in a slash, so only objects under the
	       // parent definition match; for example, "sys/rack-unit-1/mgmt/fw-boot-def" yields
	       // "^sys/rack-unit-1/mgmt/fw-boot-def/", which excludes the definition's own Dn.
	       andFilter.AddChild(new WcardFilter {
		     Class = "firmwareBootUnit",
		     Property = "dn",
		     Value = "^" + Regex.Escape(parentDn) + "/",
		});
	    }

	    //Filter by string
	    if (arg.IsBound(GetImcFirmwareBootUnitArgs.ARGS_PARAM_FILTER)) {
	       // The -Filter text is parsed for the firmwareBootUnit class, passed through FixFilter,
	       // and added to the AND group as a single child.
	       AbstractFilter cFilter = CmdletUtils.ConvertToAbstractFilter(arg.Filter, "firmwareBootUnit");
	       CmdletUtils.FixFilter(cFilter, "firmwareBootUnit");
	       andFilter.AddChild(cFilter);
	    }

	    //Add andFiler for managedObject

	    if (andFilter.GetChildCount() > 1) {
	       // A group of two or more conditions goes through HandleFilterMaxComponentLimit. A lone
	       // condition is added to the OR unwrapped, and a record with no conditions contributes
	       // nothing.
	       filterChild.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, andFilter));
	    } else if (andFilter.GetChildCount() == 1) {
	       foreach (AbstractFilter child in andFilter.GetChild<AbstractFilter>()) {
		  filterChild.AddChild(child);
	       }
	    }
	 }
	 // Stays null if no record produced a condition; the request then carries no filter.
	 FilterFilter filter = null;
	 // For example, three piped definitions with nothing else bound give the OR three single
	 // wildcard conditions, and the OR is wrapped once in the FilterFilter. A single condition
	 // would be placed in the FilterFilter directly.
	 if (filterChild.GetChildCount() > 1) {
	    filter = new FilterFilter();
	    filter.AddChild(CmdletUtils.HandleFilterMaxComponentLimit(hUcs, filterChild));
	 } else if (filterChild.GetChildCount() == 1) {
	    filter = new FilterFilter();
	    foreach(AbstractFilter filterChildAbs in filterChild.GetChild<AbstractFilter>()) {
	       filter.AddChild(filterChildAbs);
	    }
	 }

	 // The cast with as yields null if the first element is a different args type, and the next
	 // line then reads it.
	 GetImcFirmwareBootUnitArgs cArg1 = cmdletArgs[0] as GetImcFirmwareBootUnitArgs;
	 // Hierarchy becomes "true" or "false" from the first argument set alone; the class name, the
	 // filter and cb.DumpXml make up the one request.
	 ConfigResolveClass configResolveClass = MethodFactory.ConfigResolveClass(hUcs, "firmwareBootUnit", filter, cArg1.IsBound(GetImcFirmwareBootUnitArgs.ARGS_PARAM_HIERARCHY) ? "true" : "false", cb.DumpXml);
	 // Runs the request and writes the results as FirmwareBootUnit objects through the shared
	 // helper, with the same task and control block.
	 CmdletUtils.HandleConfigResolveClass<FirmwareBootUnit> (task, hUcs, configResolveClass, cb);

      }

      #endregion STATIC METHODS

      #region INSTANCE VARIABLE
      /// <summary>
      /// Backing fields that PowerShell sets for each pipeline record; GetCmdletArgs copies the
      /// bound ones into a new args object.
      /// </summary>
      private FirmwareBootDefinition firmwareBootDefinition;
      private String type;
      private String adminState;
      private String description;
      private String dn;
      private String ignoreCompCheck;
      private String image;
      private String operState;
      private String resetOnActivate;
      private String version;
      private SwitchParameter hierarchy;
      private String filter;
      private Hashtable xtraProperty;
      #endregion INSTANCE VARIABLE


      #region INSTANCE METHODS
      /// <summary>
      /// Holds one record's parameters; BoundParameters shows which properties were supplied, so
      /// ProcessUcsRTask builds conditions only for those.
      /// </summary>
      protected class GetImcFirmwareBootUnitArgs : UcsRCmdletArgs {

	 #region CONST
	 /// <summary>
	 /// "FirmwareBootDefinition" is the same string as the ParameterSetName on the parent
	 /// parameter.
	 /// </summary>
	 public const String ARGS_PARAM_SET_ALL = "All";
	 public const String ARGS_PARAM_SET_FIRMWARE_BOOT_DEFINITION = "FirmwareBootDefinition";
	 /// <summary>
	 /// The flags are distinct powers of two from bit 0 to bit 12; for example, binding -AdminState
	 /// and -Version sets 4 | 512 = 516.
	 /// </summary>
	 public const UInt64 ARGS_PARAM_FIRMWARE_BOOT_DEFINITION = (1UL << 0);
	 public const UInt64 ARGS_PARAM_TYPE = (1UL << 1);
	 public const UInt64 ARGS_PARAM_ADMIN_STATE = (1UL << 2);
	 public const UInt64 ARGS_PARAM_DESCRIPTION = (1UL << 3);
	 public const UInt64 ARGS_PARAM_DN = (1UL << 4);
	 public const UInt64 ARGS_PARAM_IGNORE_COMP_CHECK = (1UL << 5);
	 public const UInt64 ARGS_PARAM_IMAGE = (1UL << 6);
	 public const UInt64 ARGS_PARAM_OPER_STATE = (1UL << 7);
	 public const UInt64 ARGS_PARAM_RESET_ON_ACTIVATE = (1UL << 8);
	 public const UInt64 ARGS_PARAM_VERSION = (1UL << 9);
	 public const UInt64 ARGS_PARAM_HIERARCHY = (1UL << 10);
	 public const UInt64 ARGS_PARAM_FILTER = (1UL << 11);
	 public const UInt64 ARGS_PARAM_XTRA_PROPERTY = (1UL << 12);
	 #endregion CONST

	 #region ARGS PROPERTY
	 public FirmwareBootDefinition FirmwareBootDefinition { get; set; }
	 public String Type { get; set; }
	 public String AdminState { get; set; }
	 public String Description { get; set; }
	 public String Dn { get; set; }
	 public String IgnoreCompCheck { get; set; }
	 public String Image { get; set; }
	 public String OperState { get; set; }
	 public String ResetOnActivate { get; set; }
	 public String Version { get; set; }
	 public SwitchParameter Hierarchy { get; set; }
	 public String Filter { get; set; }
	 public Hashtable XtraProperty { get; set; }
	 #endregion ARGS PROPERTY
      }

      /// <summary>
      /// Copies each bound parameter and ORs in its bit; a parameter that was not bound leaves both
      /// its property and its bit unset.
      /// </summary>
      protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
      {
	 GetImcFirmwareBootUnitArgs args = new GetImcFirmwareBootUnitArgs();
	 // The parameter set name is recorded, but ProcessUcsRTask picks the parent by the
	 // FirmwareBootDefinition bit instead.
	 args.ParameterSetName = this.ParameterSetName;

	 if (IsBound("FirmwareBootDefinition")) {
	    args.FirmwareBootDefinition = firmwareBootDefinition;
	    args.BoundParameters |= GetImcFirmwareBootUnitArgs.ARGS_PARAM_FIRMWARE_BOOT_DEFINITION;
	 }
	 if (IsBound("Type")) {
            args.Type = type;
	    args.BoundParameters |= GetImcFirmwareBootUnitArgs.ARGS_PARAM_TYPE;
	 }
	 if (IsBound("AdminState")) {
            args.AdminState = adminState;
	    args.BoundParameters |= GetImcFirmwareBootUnitArgs.ARGS_PARAM_ADMIN_STATE;
	 }
	 if (IsBound("Description")) {
            args.Description = description;
	    args.BoundParameters |= GetImcFirmwareBootUnitArgs.ARGS_PARAM_DESCRIPTION;
	 }
	 if (IsBound("Dn")) {
            args.Dn = dn;
	    args.BoundParameters |= GetImcFirmwareBootUnitArgs.ARGS_PARAM_DN;
	 }
	 if (IsBound("IgnoreCompCheck")) {
            args.IgnoreCompCheck = ignoreCompCheck;
	    args.BoundParameters |= GetImcFirmwareBootUnitArgs.ARGS_PARAM_IGNORE_COMP_CHECK;
	 }
	 if (IsBound("Image")) {
            args.Image = image;
	    args.BoundParameters |= GetImcFirmwareBootUnitArgs.ARGS_PARAM_IMAGE;
	 }
	 if (IsBound("OperState")) {
            args.OperState = operState;
	    args.BoundParameters |= GetImcFirmwareBootUnitArgs.ARGS_PARAM_OPER_STATE;
	 }
	 if (IsBound("ResetOnActivate")) {
            args.ResetOnActivate = resetOnActivate;
	    args.BoundParameters |= GetImcFirmwareBootUnitArgs.ARGS_PARAM_RESET_ON_ACTIVATE;
	 }
	 if (IsBound("Version")) {
            args.Version = version;
	    args.BoundParameters |= GetImcFirmwareBootUnitArgs.ARGS_PARAM_VERSION;
	 }
	 if (IsBound("Hierarchy")) {
            args.Hierarchy = hierarchy;
	    args.BoundParameters |= GetImcFirmwareBootUnitArgs.ARGS_PARAM_HIERARCHY;
	 }
	 if (IsBound("Filter")) {
            args.Filter = filter;
	    args.BoundParameters |= GetImcFirmwareBootUnitArgs.ARGS_PARAM_FILTER;
	 }
	 if (IsBound("XtraProperty")) {
            args.XtraProperty = xtraProperty;
	    args.BoundParameters |= GetImcFirmwareBootUnitArgs.ARGS_PARAM_XTRA_PROPERTY;
	 }
	 return args;
      }
      
      /// <summary>
      /// Uses the piped FirmwareBootDefinition's handle when present; returns null when no
      /// definition is bound or it has no handle.
      /// </summary>
      protected override ImcHandle[] DeductImcHandle()
      {
	 if (firmwareBootDefinition != null && firmwareBootDefinition.GetHandle() != null) {
	    return new ImcHandle[] { firmwareBootDefinition.GetHandle() };
	 }

	 // get here, no matched
	 return null;
      }

      /// <summary>
      /// Passes the work to the static task method with this cmdlet's control block cb.
      /// </summary>
      protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs,	params UcsRCmdletArgs[] cmdletArgs)
      {
	 GetImcFirmwareBootUnit.ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
      }
      #endregion INSTANCE METHODS

      #region PARAMETERS

      /// <summary>
      ///The managed object is contained by the following naming hierarchies:
      ///
      ///	 UCSC::COMPUTE-RACK-UNIT (compute.RackUnit)::ADAPTOR-UNIT (adaptor.Unit):
      ///	   sys/rack-unit-[id]/adaptor-[id]
      /// UCSC::COMPUTE-RACK-UNIT (compute.RackUnit)::COMPUTE-BIOS-UNIT (compute.BiosUnit):
      ///	   sys/rack-unit-[id]/bios
      /// UCSC::COMPUTE-RACK-UNIT (compute.RackUnit)::COMPUTE-BLADE-BIOS-UNIT (compute.BladeBiosUnit):
      ///	   sys/rack-unit-[id]/blade-bios
      /// UCSC::COMPUTE-RACK-UNIT (compute.RackUnit)::COMPUTE-BLADE-CONTROLLER-UNIT (compute.BladeControllerUnit):
      ///	   sys/rack-unit-[id]/blade-controller
      /// UCSC::COMPUTE-RACK-UNIT (compute.RackUnit)::EQUIPMENT-FEX (equipment.Fex):
      ///	   sys/rack-unit-[id]/fex-[id]
      /// UCSC::COMPUTE-RACK-UNIT (compute.RackUnit)::EQUIPMENT-IO-CARD (equipment.IoCard):
      ///	   sys/rack-unit-[id]/sioc-[id]
      /// UCSC::COMPUTE-RACK-UNIT (compute.RackUnit)::MGMT-CONTROLLER (mgmt.Controller):
      ///	   sys/rack-unit-[id]/mgmt/fw-boot-def
      /// UCSC::COMPUTE-RACK-UNIT (compute.RackUnit)::STORAGE-CONTROLLER (storage.Controller):
      ///	   sys/rack-unit-[id]/storage-controller-[id]
      /// UCSC::COMPUTE-RACK-UNIT (compute.RackUnit)::SYSTEM-IO-CONTROLLER (systemIOController.IocController):
      ///	   sys/rack-unit-[id]/sioc-[id]
      /// UCSC::EQUIPMENT-CHASSIS (equipment.Chassis)::EQUIPMENT-FEX (equipment.Fex):
      ///	   sys/chassis-[id]/fex-[id]
      ///	
      /// </summary>
      [Parameter(ParameterSetName="FirmwareBootDefinition", Mandatory = true, ValueFromPipeline = true)]
      public FirmwareBootDefinition FirmwareBootDefinition { get { return firmwareBootDefinition; } set { firmwareBootDefinition = value; }}

      /// <summary>
      /// Position 1 lets Type be passed without its name, and with no ValidateSet any string is
      /// accepted.
      /// </summary>
      [Parameter(Position = 1)]
      public String Type { get { return type; } set { type = value; }}


      /// <summary>
      ///Admin State for boot unit. If no value mentioned the same will be propagated from parent MO at creation.
      /// </summary>
      [Parameter]
      [ValidateSet("trigger", "triggered", IgnoreCase = false )]
      public String AdminState { get { return adminState; } set { adminState = value; }}

      /// <summary>
      /// Description and Version accept up to 510 characters and are matched exactly, not as
      /// patterns.
      /// </summary>
      [Parameter]
      [ValidateLengthAttribute(0, 510)]
      public String Description { get { return description; } set { description = value; }}

      /// <summary>
      ///A unique identifier of this Managed Object instance.
      /// </summary>
      [Parameter]
      [Dn]
      [ValidateLengthAttribute(0, 255)]
      public String Dn { get { return dn; } set { dn = value; }}

      /// <summary>
      ///Argument to ignore the complete image check in verify
      /// </summary>
      [Parameter]
      [Boolean(true, true, false, false)]
      [ValidateSet("false", "no", "true", "yes", IgnoreCase = false )]
      public String IgnoreCompCheck { get { return ignoreCompCheck; } set { ignoreCompCheck = value; }}

      /// <summary>
      ///Argument to specify the next boot image
      /// </summary>
      [Parameter]
      [ValidateSet("backup", "running", IgnoreCase = false )]
      public String Image { get { return image; } set { image = value; }}

      /// <summary>
      ///Operational State taken from FSM result code flag assigned to any node that could be in transition over the life of an Object.
      /// </summary>
      [Parameter]
      [ValidateSet("activating", "bad-image", "failed", "pending-next-boot", "ready", "rebooting", "scheduled", "set-startup", "throttled", "updating", IgnoreCase = false )]
      public String OperState { get { return operState; } set { operState = value; }}

      /// <summary>
      ///Argument to reset server on object activate
      /// </summary>
      [Parameter]
      [Boolean(true, true, false, false)]
      [ValidateSet("false", "no", "true", "yes", IgnoreCase = false )]
      public String ResetOnActivate { get { return resetOnActivate; } set { resetOnActivate = value; }}

      [Parameter]
      [ValidateLengthAttribute(0, 510)]
      public String Version { get { return version; } set { version = value; }}

      /// <summary>
      /// When set on the first argument set, the request sends the hierarchy flag as "true".
      /// </summary>
      [Parameter]
      public SwitchParameter Hierarchy { get { return hierarchy; } set { hierarchy = value; }}

      /// <summary>
      /// A free-form expression, parsed for the firmwareBootUnit class and ANDed with the record's
      /// other conditions.
      /// </summary>
      [Parameter]
      public String Filter { get { return filter; } set { filter = value; }}

      /// <summary>
      /// Extra property/value pairs for exact matching; key casing, empty keys and null values are
      /// handled in the XtraProperty loop in ProcessUcsRTask.
      /// </summary>
      [Parameter]
      public Hashtable XtraProperty { get { return xtraProperty; } set { xtraProperty = value; } }
      #endregion PARAMETERS
   }
}
