/*
 * Fetches managed objects from connected handles in one of three ways. By Dn it calls
 * ConfigResolveDn, optionally expanding the hierarchy below and flattening it. By class id or XML
 * tag it calls ConfigResolveClass with an optional filter, or ConfigResolveChildren under a piped
 * parent. GetCmdletArgs snapshots the bound parameters into a GetImcManagedObjectArgs with one
 * flag bit per parameter. ProcessUcsR then forwards to the static ProcessUcsRTask with the control
 * block cb. Results, warnings and method errors all go out through cb rather than directly to the
 * pipeline.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;

namespace Calranex.Imc.Cmdlets
{
    [Cmdlet(VerbsCommon.Get, "ImcManagedObject", DefaultParameterSetName = "Dn")]
    [OutputType(typeof(ManagedObject), typeof(ManagedObject))]
    public class GetImcManagedObject : UcsRConnCmdlet
    {
        private const string VERB = VerbsCommon.Get;
        private const string NOUN = "ImcManagedObject";

        /// <summary>
        /// Per-call snapshot of the cmdlet parameters. Each ulong constant is a distinct single bit
        /// OR-ed into BoundParameters, so IsBound can tell an omitted parameter from one set to its
        /// default.
        /// </summary>
        protected class GetImcManagedObjectArgs : UcsRConnCmdlet.UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_CLASS_ID      = "ClassId";
            public const string ARGS_PARAM_SET_DN            = "Dn";
            public const string ARGS_PARAM_SET_TAG           = "Tag";

            public const ulong ARGS_PARAM_DN                      = (ulong) (1UL << 0);
            public const ulong ARGS_PARAM_HIERARCHY           = (ulong) (1UL << 1);
            public const ulong ARGS_PARAM_CLASS_ID                = (ulong) (1UL << 2);
            public const ulong ARGS_PARAM_XML_TAG                 = (ulong) (1UL << 3);
            public const ulong ARGS_PARAM_DN_LIST                 = (ulong) (1UL << 4);
            public const ulong ARGS_PARAM_FILTER                  = (ulong) (1UL << 5);
            public const ulong ARGS_PARAM_PARENT                  = (ulong) (1UL << 6);

            public string Dn { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string ClassId { get; set; }
            public string XmlTag { get; set; }
            public SwitchParameter DnList { get; set; }
            public string Filter { get; set; }
            public ManagedObject Parent { get; set; }
        }

        // Cmdlet parameters
        private string dn;
        [Parameter(ParameterSetName = GetImcManagedObjectArgs.ARGS_PARAM_SET_DN, Position = 1, Mandatory = true)]
        public string Dn 
		{ 
			get { return dn; } 
			set { dn = value; } 
		}
        private SwitchParameter hierarchy;
        [Parameter(ParameterSetName = GetImcManagedObjectArgs.ARGS_PARAM_SET_DN)]
        public SwitchParameter Hierarchy 
		{ 
			get { return hierarchy; } 
			set { hierarchy = value; } 
		}
        private string classId;
        [Parameter(ParameterSetName = GetImcManagedObjectArgs.ARGS_PARAM_SET_CLASS_ID, Mandatory = true)]
        public string ClassId 
		{ 
			get { return classId; } 
			set { classId = value; } 
		}
        private string xmlTag;
        [Parameter(ParameterSetName = GetImcManagedObjectArgs.ARGS_PARAM_SET_TAG, Mandatory = true)]
        public string XmlTag 
		{ 
			get { return xmlTag; } 
			set { xmlTag = value; } 
		}
        private SwitchParameter dnList;
        [Parameter(ParameterSetName = GetImcManagedObjectArgs.ARGS_PARAM_SET_CLASS_ID)]
        [Parameter(ParameterSetName = GetImcManagedObjectArgs.ARGS_PARAM_SET_TAG)]
        public SwitchParameter DnList 
		{ 
			get { return dnList; } 
			set { dnList = value; } 
		}
        private string filter;
        [Parameter(ParameterSetName = GetImcManagedObjectArgs.ARGS_PARAM_SET_CLASS_ID)]
        [Parameter(ParameterSetName = GetImcManagedObjectArgs.ARGS_PARAM_SET_TAG)]
        public string Filter 
		{ 
			get { return filter; } 
			set { filter = value; } 
		}
        private ManagedObject parent;
        /// <summary>
        /// A piped parent switches the query from a class-wide search to a children lookup under
        /// that parent's Dn, and its handle also selects the connection in DeductImcHandle.
        /// </summary>
        [Parameter(ParameterSetName = GetImcManagedObjectArgs.ARGS_PARAM_SET_CLASS_ID, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = GetImcManagedObjectArgs.ARGS_PARAM_SET_TAG, ValueFromPipeline = true)]
        public ManagedObject Parent 
		{ 
			get { return parent; } 
			set { parent = value; } 
		}

        public GetImcManagedObject()
        {

        }

        /// <summary>
        /// Every handle and argument set is treated as a specific task; no pre-check filters
        /// anything out.
        /// </summary>
        protected override UcsRConnCmdlet.UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return (UcsRTaskType.SpecificTask);
        }

        /// <summary>
        /// Only the first argument set decides the parameter set, flags, Hierarchy, filter and
        /// parent used for the request.
        /// </summary>
        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            GetImcManagedObjectArgs getImcManagedObjectArgs = cmdletArgs[0] as GetImcManagedObjectArgs;
            
            if (getImcManagedObjectArgs.ParameterSetName == GetImcManagedObjectArgs.ARGS_PARAM_SET_DN)
            {
                string dn = String.Empty;
                // The loop leaves dn holding the Dn of the last argument set, and one
                // ConfigResolveDn request is made for it.
                foreach (GetImcManagedObjectArgs getImcManagedObjectXArgs in cmdletArgs)
                {
                    dn = getImcManagedObjectXArgs.Dn;
                }
                // Hierarchy is passed as the string 'true' or 'false' to ask for the subtree below
                // the Dn.
                ConfigResolveDn outCfgResolveDn = MethodFactory.ConfigResolveDn(hUcs, dn, getImcManagedObjectArgs.Hierarchy ? "true" : "false", cb.DumpXml);
                if (outCfgResolveDn.ErrorCode == 0)
                {
                    if (getImcManagedObjectArgs.Hierarchy)
                    {
                        // The current OutConfig.Child list indicate the parents is in the form
                        //   of hierarchical layout.  Here we flatten the hierachical xml into flat
                        //   xml by explicitly including the Dn and enumerating ALL children at the
                        //   same level.  The returned list will be ordered by Dn.  The appearance
                        //   will be indentical to the flat layout however with a even more fine
                        //   detail (ie. Dn)
                        List<ManagedObject> listManagedObject = new List<ManagedObject>();
                        // Breadth-first walk: listManagedObjectCurrent holds one level of the
                        // returned tree, and each object is appended to the flat result before its
                        // children move to the next level.
                        List<ManagedObject> listManagedObjectCurrent = new List<ManagedObject>(outCfgResolveDn.OutConfig.GetChild<ManagedObject>());
                        while (listManagedObjectCurrent.Count > 0)
                        {
                            List<ManagedObject> listManagedObjectNext = new List<ManagedObject>();
                            foreach (ManagedObject managedObject in listManagedObjectCurrent)
                            {
                                listManagedObject.Add(managedObject);
                                // Each pass detaches one child and breaks out of the foreach, so
                                // enumeration restarts after every RemoveChild instead of
                                // continuing over a collection that just changed. The while loop
                                // ends when no children remain.
                                while (managedObject.GetChildCount() > 0)
                                {
                                    foreach (ManagedObject managedObjectChildCurrent in managedObject.GetChild<ManagedObject>())
                                    {
                                        managedObject.RemoveChild(managedObjectChildCurrent);
                                        // Nested children may arrive with only an Rn, so the Dn is
                                        // rebuilt from the parent's: parent 'sys/rack-unit-1' and
                                        // Rn 'bios' give 'sys/rack-unit-1/bios'. The object is
                                        // then marked clean. Parents are handled a level earlier,
                                        // so the parent's own Dn is already filled in.
                                        if (String.IsNullOrEmpty(managedObjectChildCurrent.Dn))
                                        {
                                            managedObjectChildCurrent.Dn = managedObject.Dn + "/" + managedObjectChildCurrent.Rn;
                                            managedObjectChildCurrent.MarkClean();
                                        }
                                        listManagedObjectNext.Add(managedObjectChildCurrent);
                                        break;
                                    }
                                }
                            }
                            listManagedObjectCurrent = listManagedObjectNext;
                        }
                        // String.Compare is culture-sensitive, so the Dn order follows the current
                        // culture's string rules rather than ordinal order.
                        listManagedObject.Sort(
                            delegate(ManagedObject x, ManagedObject y)
                            {
                                return String.Compare(x.Dn, y.Dn);
                            }
                        );
                        cb.WriteUcsObject(task, listManagedObject, true);
                    }
                    else
                    {
                        cb.WriteUcsObject(task, outCfgResolveDn.OutConfig.GetChild<ManagedObject>(), true);
                    }
                }
                else
                {
                    // A non-zero error code is reported through cb with the handle and the method
                    // response, and no object is written for that Dn.
                    cb.WriteUcsErrorMethod(task, hUcs, outCfgResolveDn);
                }
            }
            else
            {
                // Class and tag searches need an XML tag: taken as given in the XmlTag set, or
                // mapped from a case-insensitive class id in the ClassId set.
                string xmlTag = null;
                if (getImcManagedObjectArgs.ParameterSetName == GetImcManagedObjectArgs.ARGS_PARAM_SET_TAG)
                {
                    /* XmlTag parameter set */
                    xmlTag = getImcManagedObjectArgs.XmlTag;
                }
                else
                {
                    /* ClassId parameter set */
                    UcsMoMeta moMeta = Utils.FindMoMetaByCaseInsensitiveClassId(getImcManagedObjectArgs.ClassId);

                    // An unrecognized class id is not an error: it is sent as the XML tag exactly
                    // as typed, and a warning is written.
                    if (moMeta == null)
                    {
                        /* Let user try, since user may use a custom ClassId */
                        xmlTag = getImcManagedObjectArgs.ClassId;
                        cb.WriteUcsWarning(task, String.Format("Unknown ClassId {0}.", getImcManagedObjectArgs.ClassId));
                    }
                    else
                    {
                        xmlTag = moMeta.XmlTag;
                    }
                }

                FilterFilter filter = null;
                // The filter is tested through its flag bit, so an omitted Filter builds no
                // FilterFilter and filter stays null for ConfigResolveClass.
                if (getImcManagedObjectArgs.IsBound(GetImcManagedObjectArgs.ARGS_PARAM_FILTER))
                {
                    AbstractFilter xmlFilter = CmdletUtils.ConvertToAbstractFilter(getImcManagedObjectArgs.Filter, xmlTag);
                    // fix attribute names & values in filter
                    if (getImcManagedObjectArgs.ParameterSetName != GetImcManagedObjectArgs.ARGS_PARAM_SET_TAG)
                    {
                        CmdletUtils.FixFilter(xmlFilter, xmlTag);
                    }
                    filter = new FilterFilter();
                    filter.AddChild(xmlFilter);
                }

                // A piped parent takes precedence over a class-wide search: children of this tag
                // under the parent's Dn are resolved with hierarchy off.
                if (getImcManagedObjectArgs.IsBound(GetImcManagedObjectArgs.ARGS_PARAM_PARENT))
                {
                    ConfigResolveChildren outCfgResolveChildren = MethodFactory.ConfigResolveChildren(hUcs, xmlTag, getImcManagedObjectArgs.Parent.Dn, "false", cb.DumpXml);
                    if (outCfgResolveChildren.ErrorCode == 0)
                    {
                        // With DnList each result is reduced to a UcsDn holding the handle and the
                        // Dn instead of the full object.
                        if (getImcManagedObjectArgs.DnList)
                        {
                            foreach (ManagedObject managedObject in outCfgResolveChildren.OutConfigs.GetChild<ManagedObject>())
                            {
                                cb.WriteUcsObject(task, new UcsDn(hUcs, managedObject.Dn), true);
                            }
                        }
                        else
                        {
                            cb.WriteUcsObject(task, outCfgResolveChildren.OutConfigs.GetChild<ManagedObject>(), true);
                        }
                    }
                    else
                    {
                        cb.WriteUcsErrorMethod(task, hUcs, outCfgResolveChildren);
                    }
                }
                else
                if (getImcManagedObjectArgs.DnList)
                {
                    ConfigResolveClass outCfgResolveClass = MethodFactory.ConfigResolveClass(hUcs, xmlTag, filter, "false", cb.DumpXml);
                    if (outCfgResolveClass.ErrorCode == 0)
                    {
                        foreach (ManagedObject managedObject in outCfgResolveClass.OutConfigs.GetChild<ManagedObject>())
                        {
                            cb.WriteUcsObject(task, new UcsDn(hUcs, managedObject.Dn), true);
                        }
                    }
                    else
                    {
                        cb.WriteUcsErrorMethod(task, hUcs, outCfgResolveClass);
                    }
                }
                else
                {
                    ConfigResolveClass outCfgResolveClass = MethodFactory.ConfigResolveClass(hUcs, xmlTag, filter, "false", cb.DumpXml);
                    if (outCfgResolveClass.ErrorCode == 0)
                    {
                        cb.WriteUcsObject(task, outCfgResolveClass.OutConfigs.GetChild<ManagedObject>(), true);
                    }
                    else
                    {
                        cb.WriteUcsErrorMethod(task, hUcs, outCfgResolveClass);
                    }
                }
            }
        }

        /// <summary>
        /// Copies each parameter the user actually bound and sets its flag; unbound parameters keep
        /// their defaults with the flag clear. The string names passed to IsBound must match the
        /// property names.
        /// </summary>
        protected override UcsRConnCmdlet.UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcManagedObjectArgs getImcManagedObjectArgs = new GetImcManagedObjectArgs();
            getImcManagedObjectArgs.ParameterSetName = ParameterSetName;

            if (IsBound("Dn")) 
			{ 
				getImcManagedObjectArgs.Dn = dn; 
				getImcManagedObjectArgs.BoundParameters |= GetImcManagedObjectArgs.ARGS_PARAM_DN; 
			}
			if (IsBound("Hierarchy")) 
			{ 
				getImcManagedObjectArgs.Hierarchy = hierarchy; 
				getImcManagedObjectArgs.BoundParameters |= GetImcManagedObjectArgs.ARGS_PARAM_HIERARCHY; 
			}
			if (IsBound("ClassId")) 
			{ 
				getImcManagedObjectArgs.ClassId = classId; 
				getImcManagedObjectArgs.BoundParameters |= GetImcManagedObjectArgs.ARGS_PARAM_CLASS_ID; 
			}
			if (IsBound("XmlTag")) 
			{ 
				getImcManagedObjectArgs.XmlTag = xmlTag; 
				getImcManagedObjectArgs.BoundParameters |= GetImcManagedObjectArgs.ARGS_PARAM_XML_TAG; 
			}
			if (IsBound("DnList")) 
			{ 
				getImcManagedObjectArgs.DnList = dnList; 
				getImcManagedObjectArgs.BoundParameters |= GetImcManagedObjectArgs.ARGS_PARAM_DN_LIST; 
			}
			if (IsBound("Filter")) 
			{ 
				getImcManagedObjectArgs.Filter = filter; 
				getImcManagedObjectArgs.BoundParameters |= GetImcManagedObjectArgs.ARGS_PARAM_FILTER; 
			}
			if (IsBound("Parent")) 
			{ 
				getImcManagedObjectArgs.Parent = parent; 
				getImcManagedObjectArgs.BoundParameters |= GetImcManagedObjectArgs.ARGS_PARAM_PARENT; 
			}

            return (getImcManagedObjectArgs);
        }

        /// <summary>
        /// A piped parent that carries a handle pins the request to that single handle; otherwise
        /// null is returned.
        /// </summary>
        protected override ImcHandle[] DeductImcHandle()
        {
            if ((parent != null) && (parent.GetHandle() != null))
            {
                return (new ImcHandle[] { parent.GetHandle() });
            }
            return (null);
        }

        /// <summary>
        /// Bridges the base class call to the static worker, supplying the inherited control block
        /// cb.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRConnCmdlet.UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
