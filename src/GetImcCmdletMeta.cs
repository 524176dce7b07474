/*
 * Answers questions about the cmdlet metadata registry. It takes either no input or a class id,
 * managed object, noun or XML tag, and finds the matching CmdletMeta entries in
 * CmdletUtils.CmdletMetaDict. Each match is written as a UcsRCmdletMeta wrapper, or, with -Tree,
 * as indented text lines showing the containment tree. UcsRCmdletMeta pairs a CmdletMeta with the
 * UcsMoMeta found from its class id. DumpTree follows child class ids from UcsMoMeta recursively,
 * keeping a shared path list to detect cycles and a prefix string to draw the branches. Lookups
 * that find nothing write non-terminating errors, so later pipeline input is still processed.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Text.RegularExpressions;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// Read-only view written to the pipeline; every property reads through to the wrapped
    /// CmdletMeta except MoMeta, which is resolved once when the wrapper is built.
    /// </summary>
    public class UcsRCmdletMeta
    {
        private CmdletMeta cmdletMeta;
        private UcsMoMeta moMeta;
        internal UcsRCmdletMeta(CmdletMeta cmdletMeta)
        {
            this.cmdletMeta = cmdletMeta;
            // The managed-object metadata is looked up once here in the constructor rather than on
            // each MoMeta read.
            this.moMeta = Utils.FindMoMetaByClassId(cmdletMeta.ClassId);
        }

        public String ClassId
        {
            get
            {
                return (cmdletMeta.ClassId);
            }
        }
        public String Noun
        {
            get
            {
                return (cmdletMeta.Noun);
            }
        }
        public Verb Verb
        {
            get
            {
                return (cmdletMeta.Verb);
            }
        }
        public String[] PipelineClassId
        {
            get
            {
                return (cmdletMeta.PipelineClassId);
            }
        }
        /// <summary>
        /// Exposes CmdletMeta.LimitScopeParents under a different name; the getter returns that
        /// same array reference.
        /// </summary>
        public String[] LimitScopePipelineClassId
        {
            get
            {
                return (cmdletMeta.LimitScopeParents);
            }
        }
        public UcsMoMeta MoMeta
        {
            get
            {
                return (moMeta);
            }
        }
    }

    [Cmdlet(VerbsCommon.Get, "ImcCmdletMeta", DefaultParameterSetName = PARAM_SET_ALL)]
    [OutputType(typeof(UcsRCmdletMeta), typeof(ManagedObject))]
    public class GetImcCmdletMeta : PSCmdlet
    {
        private const string VERB = VerbsCommon.Get;
        private const string NOUN = "ImcCmdletMeta";

        public const string PARAM_SET_ALL = "All";
        public const string PARAM_SET_CLASS_ID = "ClassId";
        public const string PARAM_SET_MO = "MO";
        public const string PARAM_SET_NOUN = "Noun";
        public const string PARAM_SET_XML_TAG = "XmlTag";

        /// <summary>
        /// These names must match the property names exactly; PARAM_TREE in particular is the key
        /// looked up in MyInvocation.BoundParameters to decide whether a tree is drawn.
        /// </summary>
        public const string PARAM_CLASS_ID = "ClassId";
        public const string PARAM_MANAGED_OBJECT = "ManagedObject";
        public const string PARAM_NOUN = "Noun";
        public const string PARAM_XML_TAG = "XmlTag";
        public const string PARAM_TREE = "Tree";

        /// <summary>
        /// Writes one text line per node, depth first. ancestorString is the prefix drawn before
        /// this node. ancestor holds the class ids on the current path from the root and is shared
        /// and changed across the recursion. lastChild says whether this node is its parent's final
        /// child, which decides whether lines below it continue a vertical bar.
        /// </summary>
        protected void DumpTree(CmdletMeta cmdletMeta, string ancestorString = "", List<string> ancestor = null, bool lastChild = true)
        {
            // A null path marks the outermost call: only then are the direct parents of the
            // starting class printed above the tree, and a fresh path list is created for the
            // recursion.
            if (ancestor == null)
            {
                /* Describe all parent nodes */
                foreach (CmdletMeta cmdletMetaCurrent in CmdletUtils.CmdletMetaDict.Values)
                {
                    UcsMoMeta moMetaCurrent = Utils.FindMoMetaByClassId(cmdletMetaCurrent.ClassId);
                    if (Array.Exists(moMetaCurrent.ChildClassId, element => element == cmdletMeta.ClassId))
                    {
                        /* Ignore the possibility where our tree is cyclical */
                        this.WriteObject(String.Format("{0}{1} ({2}) ({3})", System.Environment.NewLine, moMetaCurrent.ClassId, cmdletMetaCurrent.Noun, cmdletMetaCurrent.Verb));
                    }
                }
                ancestor = new List<string>();
            }
            // depth is this node's 1-based position in the path once it is added, so
            // RemoveAt(depth - 1) at the end removes exactly this entry.
            int depth = ancestor.Count + 1;
            // A class already on the current path would recurse forever, so it is printed once
            // with a trailing ellipsis and its children are not expanded. A class seen elsewhere
            // in the tree but not on this path is expanded again.
            if (ancestor.Contains(cmdletMeta.ClassId))
            {
                this.WriteObject(String.Format("{0}  |-{1} ({2}) ({3}) ...", ancestorString, cmdletMeta.ClassId, cmdletMeta.Noun, cmdletMeta.Verb));
                return;
            };
            ancestor.Add(cmdletMeta.ClassId);
            this.WriteObject(String.Format("{0}  |-{1} ({2}) ({3})", ancestorString, cmdletMeta.ClassId, cmdletMeta.Noun, cmdletMeta.Verb));
            UcsMoMeta moMeta = Utils.FindMoMetaByClassId(cmdletMeta.ClassId);
            int childCount = moMeta.ChildClassId.Length;
            int childCountCurrent = 0;
            // Children are visited in ChildClassId order; the counter marks the last one so its
            // subtree gets a blank prefix instead of a bar.
            foreach (string classId in moMeta.ChildClassId)
            {
                CmdletMeta cmdletMetaChild = CmdletUtils.CmdletMetaDict[classId];
                childCountCurrent++;
                // Prefix example: the root is called with lastChild true, so its children get
                // three spaces. A child that is not last hands its own children the prefix plus '
                // |', which keeps a bar down that column until the last sibling is drawn.
                this.DumpTree(cmdletMetaChild, ancestorString + (lastChild ? "   " : "  |"), ancestor, childCountCurrent == childCount);
            }
            // Backtracking: the entry added above is removed so sibling subtrees see only their
            // own ancestors in the path.
            ancestor.RemoveAt(depth - 1);
        }
        // Cmdlet parameters
        private string classId;
        [Parameter(ParameterSetName = PARAM_SET_CLASS_ID, Mandatory = true)]
        public string ClassId
        {
            get
            {
                return (classId);
            }
            set
            {
                classId = value;
            }
        }
        private ManagedObject managedObject;
        [Parameter(ParameterSetName = PARAM_SET_MO, Mandatory = true, ValueFromPipeline = true)]
        public ManagedObject ManagedObject
        {
            get
            {
                return (managedObject);
            }
            set
            {
                managedObject = value;
            }
        }
        private string noun;
        [Parameter(ParameterSetName = PARAM_SET_NOUN, Mandatory = true)]
        public string Noun
        {
            get
            {
                return (noun);
            }
            set
            {
                noun = value;
            }
        }
        private string xmlTag;
        [Parameter(ParameterSetName = PARAM_SET_XML_TAG, Mandatory = true)]
        public string XmlTag
        {
            get
            {
                return (xmlTag);
            }
            set
            {
                xmlTag = value;
            }
        }
        /// <summary>
        /// Not offered in the All parameter set, so listing everything never draws trees.
        /// </summary>
        private SwitchParameter tree;
        [Parameter(ParameterSetName = PARAM_SET_MO)]
        [Parameter(ParameterSetName = PARAM_SET_XML_TAG)]
        [Parameter(ParameterSetName = PARAM_SET_NOUN)]
        [Parameter(ParameterSetName = PARAM_SET_CLASS_ID)]
        public SwitchParameter Tree
        {
            get
            {
                return (tree);
            }
            set
            {
                tree = value;
            }
        }

        /// <summary>
        /// Runs once per pipeline input. Each branch resolves the input to CmdletMeta entries, then
        /// writes either the wrapper or, when -Tree was supplied, the tree text.
        /// </summary>
        protected override void ProcessRecord()
        {
            switch (ParameterSetName)
            {
                case PARAM_SET_ALL:
                    {
                        /* Just dump all */
                        foreach (string classId in CmdletUtils.CmdletMetaDict.Keys)
                        {
                            // No filtering: every registry entry is wrapped and written in the
                            // dictionary's enumeration order.
                            WriteObject(new UcsRCmdletMeta(CmdletUtils.CmdletMetaDict[classId]));
                        }
                    }
                    break;
                case PARAM_SET_MO:
                    {
                        /* A managed object was specified */
                        classId = Regex.Replace(managedObject.GetType().FullName, @"^Calranex\.Imc\.", "");
                        if (CmdletUtils.CmdletMetaDict.ContainsKey(classId))
                        {
                            // Only the presence of Tree among the bound parameters is checked; the
                            // switch's value is not consulted.
                            if (MyInvocation.BoundParameters.ContainsKey(PARAM_TREE))
                            {
                                DumpTree(CmdletUtils.CmdletMetaDict[classId]);
                            }
                            else
                            {
                                WriteObject(new UcsRCmdletMeta(CmdletUtils.CmdletMetaDict[classId]));
                            }
                        }
                        else
                        {
                            WriteError(new ErrorRecord(new Exception(String.Format("ClassId {0} unknown.", classId)), null, ErrorCategory.NotSpecified, null));
                        }
                    }
                    break;
                case PARAM_SET_CLASS_ID:
                    {
                        /* A class-id was specified */
                        classId = Regex.Replace(classId, @"^Calranex\.Imc\.", "");
                        if (CmdletUtils.CmdletMetaDict.ContainsKey(classId))
                        {
                            if (MyInvocation.BoundParameters.ContainsKey(PARAM_TREE))
                            {
                                DumpTree(CmdletUtils.CmdletMetaDict[classId]);
                            }
                            else
                            {
                                WriteObject(new UcsRCmdletMeta(CmdletUtils.CmdletMetaDict[classId]));
                            }
                        }
                        else
                        {
                            WriteError(new ErrorRecord(new Exception(String.Format("ClassId {0} unknown.", classId)), null, ErrorCategory.NotSpecified, null));
                        }
                    }
                    break;
                case PARAM_SET_NOUN:
                    {
                        /* A noun was specified */
                        bool foundNoun = false;

                        /* Ensure that a prefix of Imc is attached */
                        noun = Regex.Replace("Imc" + noun, "^Imc([iI][mM][cC])", "Imc");
                        // Every entry is scanned and compared case-insensitively, so all entries
                        // sharing the noun are written; the error is raised only when none
                        // matched.
                        foreach (CmdletMeta cmdletMeta in CmdletUtils.CmdletMetaDict.Values)
                        {
                            if (cmdletMeta.Noun.Equals(noun, StringComparison.InvariantCultureIgnoreCase))
                            {
                                if (MyInvocation.BoundParameters.ContainsKey(PARAM_TREE))
                                {
                                    DumpTree(cmdletMeta);
                                }
                                else
                                {
                                    WriteObject(new UcsRCmdletMeta(cmdletMeta));
                                }
                                foundNoun = true;
                            }
                        }
                        if (!foundNoun)
                        {
                            WriteError(new ErrorRecord(new Exception(String.Format("Noun {0} unknown.", noun)), null, ErrorCategory.NotSpecified, null));
                        }
                    }
                    break;
                case PARAM_SET_XML_TAG:
                    {
                        /* A XML tag was specified */
                        UcsMoMeta moMeta = Utils.FindMoMetaByXmlTag(xmlTag);
                        // An unknown tag and a known tag whose class has no cmdlet entry both end
                        // in the same error below.
                        CmdletMeta cmdletMeta = ((moMeta != null) && CmdletUtils.CmdletMetaDict.ContainsKey(moMeta.ClassId)) ? CmdletUtils.CmdletMetaDict[moMeta.ClassId] : null;
                        if (cmdletMeta != null)
                        {
                            if (MyInvocation.BoundParameters.ContainsKey(PARAM_TREE))
                            {
                                DumpTree(cmdletMeta);
                            }
                            else
                            {
                                WriteObject(new UcsRCmdletMeta(cmdletMeta));
                            }
                        }
                        else
                        {
                            WriteError(new ErrorRecord(new Exception(String.Format("XmlTag {0} unknown.", xmlTag)), null, ErrorCategory.NotSpecified, null));
                        }
                    }
                    break;
            }
        }
    }
}
