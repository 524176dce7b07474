/*
 * Returns the child managed objects beneath a piped managed object's Dn, optionally restricted to
 * one class and optionally including every descendant. GetCmdletArgs copies the bound parameters
 * into a GetImcChildArgs bag marked with bit flags. DeductImcHandle takes the connection from the
 * managed object itself, and ProcessUcsR forwards to the static ProcessUcsRTask, which issues one
 * ConfigResolveChildren call. With Hierarchy the returned tree is flattened level by level into
 * one list sorted by Dn before it is written.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Security.AccessControl;
using Calranex.Imc.Cmdlets;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>Implements Cmdlet Get-ImcChild.</summary>
    [Cmdlet("Get", "ImcChild")]
    [OutputType(typeof(ManagedObject), typeof(ManagedObject))]
    public class GetImcChild : UcsRConnCmdlet
    {
        private const string VERB = "Get";
        private const string NOUN = "ImcChild";

        #region Constants and Datamembers
        /// <summary>
        /// Each constant is a distinct bit that GetCmdletArgs ORs into BoundParameters, and
        /// args.IsBound tests these bits.
        /// </summary>
        protected class GetImcChildArgs : UcsRConnCmdlet.UcsRCmdletArgs
        {
            public const ulong ARGS_PARAM_MANAGED_OBJECT = 0x0001;
            public const ulong ARGS_PARAM_HIERARCHY = 0x0002;
            public const ulong ARGS_PARAM_CLASS_ID = 0x0004;

            public ManagedObject ManagedObject { get; set; }
            public SwitchParameter Hierarchy { get; set; }
            public string ClassId { get; set; }
        }

        private ManagedObject managedObject;
        private SwitchParameter hierarchy;
        private string classId;
        #endregion Constants and Datamembers

        protected override UcsRConnCmdlet.UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRConnCmdlet.UcsRCmdletArgs cmdletArgs)
        {
            // Every connection is handled as a specific task, with no preliminary check.
            return UcsRConnCmdlet.UcsRTaskType.SpecificTask;
        }

        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
        {
            // Only the first argument bag is read.
            GetImcChildArgs args = cmdletArgs[0] as GetImcChildArgs;
            
            string xmlTag = null;
            
            if (args.IsBound(GetImcChildArgs.ARGS_PARAM_CLASS_ID))
            {
                // translate the MOC name into the pseudo XML Element name
                UcsMoMeta meta = Utils.FindMoMetaByClassId(args.ClassId);
                // When no metadata matches, the ClassId text is sent unchanged as the tag. Without
                // ClassId the tag stays null.
                xmlTag = meta == null ? args.ClassId : meta.XmlTag;
            }

            // Hierarchy is sent as the string "true" or "false", asking for the full subtree
            // rather than direct children only.
            ConfigResolveChildren method = MethodFactory.ConfigResolveChildren(
                hUcs,
                xmlTag,
                args.ManagedObject.Dn,
                args.Hierarchy ? "true" : "false",
                cb.DumpXml);

            if (method.ErrorCode == 0)
            {
                if (args.Hierarchy)
                {
                    List<ManagedObject> results = new List<ManagedObject>();
                    // Starts from the top-level results and proceeds breadth first, one nesting
                    // level per pass of the while loop.
                    List<ManagedObject> LMo = new List<ManagedObject>(method.OutConfigs.GetChild<ManagedObject>());

                    while (LMo.Count > 0)
                    {
                        List<ManagedObject> newParents = new List<ManagedObject>();

                        foreach (ManagedObject mo in LMo)
                        {
                            results.Add(mo);
                            // Removes one child and then breaks out of the foreach, so the
                            // collection is never changed while it is being enumerated. The while
                            // loop repeats until every child has been detached, leaving each
                            // result object without children.
                            while (mo.GetChildCount() > 0)
                            {
                                foreach (ManagedObject childMo in mo.GetChild<ManagedObject>())
                                {
                                    mo.RemoveChild(childMo);
                                    if (String.IsNullOrEmpty(childMo.Dn))
                                    {
                                        // For example, a parent Dn of sys/rack-unit-1 and a child
                                        // Rn of board give sys/rack-unit-1/board. This is needed
                                        // because the sort and downstream output rely on a full
                                        // Dn.
                                        childMo.Dn = mo.Dn + "/" + childMo.Rn;
                                        childMo.MarkClean();
                                    }
                                    newParents.Add(childMo);
                                    break;
                                }
                            }
                        }
                        // The detached children become the next level, and the loop ends once a
                        // level contributes no children.
                        LMo = newParents;
                    }
                    // Because a Dn sorts before any longer Dn that starts with it, each parent
                    // appears ahead of its descendants.
                    results.Sort((x, y) => String.Compare( x.Dn,  y.Dn));
                    cb.WriteUcsObject(task, results, true);
                }
                else
                {
                    cb.WriteUcsObject(task, method.OutConfigs.GetChild<ManagedObject>(), true);
                }
            }
            else
            {
                // A nonzero ErrorCode writes the method error and no objects.
                cb.WriteUcsErrorMethod(task, hUcs, method);
            }

        }

        #region Parameters
        [Parameter(Mandatory = true, ValueFromPipeline = true)]
        public ManagedObject ManagedObject
        {
            get { return managedObject; }
            set { managedObject = value; }
        }

        [Parameter]
        public SwitchParameter Hierarchy
        {
            get { return hierarchy; }
            set { hierarchy = value; }
        }

        [Parameter]
        public string ClassId
        {
            get { return classId; }
            set { classId = value; }
        }

        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcChildArgs args = new GetImcChildArgs();
            args.ParameterSetName = this.ParameterSetName;
            // Each property is copied and flagged only when it was bound, so the worker can tell
            // an unset ClassId from one explicitly supplied.
            if (IsBound("ManagedObject"))
            {
                args.ManagedObject = managedObject;
                args.BoundParameters |= GetImcChildArgs.ARGS_PARAM_MANAGED_OBJECT;
            }
            if (IsBound("Hierarchy"))
            {
                args.Hierarchy = hierarchy;
                args.BoundParameters |= GetImcChildArgs.ARGS_PARAM_HIERARCHY;
            }
            if (IsBound("ClassId"))
            {
                args.ClassId = classId;
                args.BoundParameters |= GetImcChildArgs.ARGS_PARAM_CLASS_ID;
            }

            return args;
        }

        protected override ImcHandle[] DeductImcHandle()
        {
            // The connection comes from the piped object. When the object or its handle is absent,
            // null is returned.
            if (managedObject != null && managedObject.GetHandle() != null)
            {
                return new ImcHandle[] { managedObject.GetHandle() };
            }
            return null;
        }
        #endregion  Parameters

        // this deligates ucs task. should be unique in most cmdlets.
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            // Forwards to the static worker, which takes all of its input from cmdletArgs rather
            // than from cmdlet fields.
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }


    }    
}
