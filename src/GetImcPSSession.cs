/*
 * Returns the ImcHandle sessions in effect, or, in its deprecated Path parameter set, writes them
 * to an XML file instead. In the default Screen set no parameters are needed, and the handles from
 * Imc or from the default-session variable go to the pipeline. When LiteralPath is bound, a
 * warning is written and WriteXml builds or merges an ImcHandles document in the same layout
 * Export-ImcPSSession writes. ProcessRecord is overridden, so the base class collects no work and
 * its EndProcessing waits on no tasks.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.IO;
using System.Xml;
using System.Security;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// With no arguments PowerShell binds the Screen set, so a bare call just lists the sessions.
    /// </summary>
    [Cmdlet(VerbsCommon.Get, NounsUcsm.ImcPSSession, DefaultParameterSetName=GetImcPSSession.GetImcPSSessionArgs.ARGS_PARAM_SET_SCREEN)]
    [OutputType(typeof(ImcHandle), typeof(ManagedObject))]
    public class GetImcPSSession : UcsRConnCmdlet
    {
        private const string VERB = VerbsCommon.Get;
        private const string NOUN = NounsUcsm.ImcPSSession;

        private string literalPath;
        private SecureString key;
        private SwitchParameter merge;
        /// <summary>
        /// Flag bits are LiteralPath 1, Key 2 and Merge 4. There is no Path flag, because this
        /// cmdlet only has LiteralPath.
        /// </summary>
        protected class GetImcPSSessionArgs : UcsRCmdletArgs
        {
            /// <summary>
            /// The set named Path holds LiteralPath, Key and Merge; Screen has no parameters of its
            /// own.
            /// </summary>
            public const string ARGS_PARAM_SET_PATH = "Path";
            public const string ARGS_PARAM_SET_SCREEN = "Screen";

            public const UInt64 ARGS_PARAM_LITERAL_PATH = 1;
            public const UInt64 ARGS_PARAM_KEY = (ARGS_PARAM_LITERAL_PATH << 1);
            public const UInt64 ARGS_PARAM_MERGE = (ARGS_PARAM_KEY << 1);

            public string LiteralPath { get; set; }
            public SecureString Key { get; set; }
            public SwitchParameter Merge { get; set; }
        }

        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs,
                                       UcsRControlBlock cb)
        {
        }

        protected override void ProcessRecord()
        {
            UcsRCmdletArgs cmdletArgs = GetCmdletArgs(null);
            GetImcPSSessionArgs args = cmdletArgs as GetImcPSSessionArgs;
            // ParameterSetName was copied into args by GetCmdletArgs. The warning is written once
            // per input record in the Path set.
            if (args.ParameterSetName.Equals(GetImcPSSessionArgs.ARGS_PARAM_SET_PATH))
            {
                WriteWarning("Get-ImcPSSession -LiteralPath <path> is deprecated. Use Export-ImcPSSession instead.");
            }
            // Every branch below checks LiteralPath to choose between writing the file and writing
            // to the pipeline.
            if (!IsBound(PARAM_UCS))
            {
                PSVariable ucsvar =
                    SessionState.PSVariable.Get(Calranex.Imc.Properties.Resources.DefaultImc);
                if (ucsvar == null)
                {
                    if (args.IsBound(GetImcPSSessionArgs.ARGS_PARAM_LITERAL_PATH))
                    {
                        // Passing a null literal to the params parameter makes hUcsArray itself
                        // null. WriteXml then writes only a root element, or saves a merged file
                        // unchanged.
                        WriteXml(args, null);
                    }
                }
                else
                {
                    if (ucsvar.Value is ImcHandle[])
                    {
                        if (args.IsBound(GetImcPSSessionArgs.ARGS_PARAM_LITERAL_PATH))
                        {
                            WriteXml(args, ucsvar.Value as ImcHandle[]);
                        }
                        else
                        {
                            // Enumeration is on, so each handle becomes a separate pipeline
                            // object.
                            WriteObject(ucsvar.Value as ImcHandle[], true);
                        }
                    }
                    else if (ucsvar.Value is ImcHandle)
                    {
                        if (args.IsBound(GetImcPSSessionArgs.ARGS_PARAM_LITERAL_PATH))
                        {
                            WriteXml(args, ucsvar.Value as ImcHandle);
                        }
                        else
                        {
                            // A single handle is written as one object.
                            WriteObject(ucsvar.Value as ImcHandle);
                        }
                    }
                }

            }
            else
            {
                if (args.IsBound(GetImcPSSessionArgs.ARGS_PARAM_LITERAL_PATH))
                {
                    WriteXml(args, ucs);
                }
                else
                {
                    // Handles from the Imc parameter are enumerated one by one onto the pipeline.
                    WriteObject(ucs, true);
                }
            }
        }
        
        private static void WriteXml(GetImcPSSessionArgs args, params ImcHandle[] hUcsArray)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities referenced by the
            // file.
            doc.XmlResolver = null;

            XmlNodeList ucsNodes = null;
            // Merging only happens when the file already exists; LiteralPath is already absolute
            // from its setter.
            if (args.IsBound(GetImcPSSessionArgs.ARGS_PARAM_MERGE) && File.Exists(args.LiteralPath))
            {
                doc.Load(args.LiteralPath);
                ucsNodes = doc.DocumentElement.ChildNodes;
            }
            else
            {
                doc.AppendChild(doc.CreateElement(UcsLoginXml.UCS_HANDLES));
            }

            // This is null when ProcessRecord passed the null literal, and then no elements are
            // added.
            if (hUcsArray != null)
            {
                foreach (var hUcs in hUcsArray)
                {
                    bool found = false;
                    if (ucsNodes != null)
                    {
                        foreach (XmlNode node in ucsNodes)
                        {
                            if (node is XmlElement)
                            {
                                XmlElement element = node as XmlElement;

                                if (element.HasAttribute(UcsLoginXml.NAME) &&
                                    element.HasAttribute(UcsLoginXml.USER_NAME))
                                {
                                    // Matching uses both the name and username attributes,
                                    // compared case-sensitively; a match is updated in place.
                                    if (element.GetAttribute(UcsLoginXml.NAME).Equals(hUcs.Name) &&
                                        element.GetAttribute(UcsLoginXml.USER_NAME).Equals(hUcs.UserName))
                                    {
                                        if (hUcs.NoSsl)
                                        {
                                            element.SetAttribute(UcsLoginXml.NO_SSL, hUcs.NoSsl.ToString());
                                        }
                                        else if (element.HasAttribute(UcsLoginXml.NO_SSL))
                                        {
                                            element.RemoveAttribute(UcsLoginXml.NO_SSL);
                                        }
                                        // Same default-port rule: for example, NoSsl on 80 omits
                                        // the port, while NoSsl on 8080 writes it.
                                        if ((hUcs.NoSsl && hUcs.Port != 80) || (!hUcs.NoSsl && hUcs.Port != 443))
                                        {
                                            element.SetAttribute(UcsLoginXml.PORT, hUcs.Port.ToString());
                                        }
                                        else if (element.HasAttribute(UcsLoginXml.PORT))
                                        {
                                            element.RemoveAttribute(UcsLoginXml.PORT);
                                        }
                                        // The password is always replaced by ImcHandle.Encrypt's
                                        // output for this handle and Key.
                                        element.SetAttribute(UcsLoginXml.PASSWORD, ImcHandle.Encrypt(hUcs, args.Key));

                                        found = true;
                                        // Stops at the first matching element, leaving later
                                        // duplicates untouched.
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // When merging, ucsNodes is live, so a later handle in the same array with the
                    // same name and username updates this new element instead of adding another.
                    // Without merging, each such handle is appended.
                    if (!found)
                    {
                        XmlNode newnode = doc.CreateElement(UcsLoginXml.UCS);
                        XmlAttribute newattr = doc.CreateAttribute(UcsLoginXml.NAME);
                        newattr.Value = hUcs.Name;
                        newnode.Attributes.Append(newattr);

                        newattr = doc.CreateAttribute(UcsLoginXml.USER_NAME);
                        newattr.Value = hUcs.UserName;
                        newnode.Attributes.Append(newattr);

                        if (hUcs.NoSsl)
                        {
                            newattr = doc.CreateAttribute(UcsLoginXml.NO_SSL);
                            newattr.Value = hUcs.NoSsl.ToString();
                            newnode.Attributes.Append(newattr);
                        }
                        if ((hUcs.NoSsl && hUcs.Port != 80) || (!hUcs.NoSsl && hUcs.Port != 443))
                        {
                            newattr = doc.CreateAttribute(UcsLoginXml.PORT);
                            newattr.Value = hUcs.Port.ToString();
                            newnode.Attributes.Append(newattr);
                        }

                        newattr = doc.CreateAttribute(UcsLoginXml.PASSWORD);
                        newattr.Value = ImcHandle.Encrypt(hUcs, args.Key);
                        newnode.Attributes.Append(newattr);

                        // Appends as the last child; on an empty root the null reference inserts
                        // it as the only child.
                        doc.DocumentElement.InsertAfter(newnode, doc.DocumentElement.LastChild);
                    }
                }                
            }

            // The whole file is overwritten with the in-memory document.
            doc.Save(args.LiteralPath);            
        }

        [Parameter(ParameterSetName=GetImcPSSessionArgs.ARGS_PARAM_SET_PATH, Mandatory=true)]
        public string LiteralPath
        {
            get
            {
                return literalPath;
            }
            set
            {
                // Relative paths are made absolute against the current PowerShell location; rooted
                // values pass through Path.Combine unchanged.
                literalPath = System.IO.Path.Combine(this.SessionState.Path.CurrentLocation.Path, value);
            }
        }

        /// <summary>
        /// Required only in the Path set, where it is used for every password attribute.
        /// </summary>
        [Parameter(ParameterSetName=GetImcPSSessionArgs.ARGS_PARAM_SET_PATH, Mandatory=true)]
        public SecureString Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        [Parameter(ParameterSetName=GetImcPSSessionArgs.ARGS_PARAM_SET_PATH)]
        public SwitchParameter Merge
        {
            get
            {
                return merge;
            }
            set
            {
                merge = value;
            }
        }

        /// <summary>
        /// Copies only explicitly bound parameters and sets their bits; unbound ones stay null with
        /// their bits clear.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            GetImcPSSessionArgs args = new GetImcPSSessionArgs();
            args.ParameterSetName = ParameterSetName;
            if (IsBound("LiteralPath"))
            {
                args.LiteralPath = literalPath;
                args.BoundParameters |= GetImcPSSessionArgs.ARGS_PARAM_LITERAL_PATH;
            }
            if (IsBound("Key"))
            {
                args.Key = key;
                args.BoundParameters |= GetImcPSSessionArgs.ARGS_PARAM_KEY;
            }
            if (IsBound("Merge"))
            {
                args.Merge = merge;
                args.BoundParameters |= GetImcPSSessionArgs.ARGS_PARAM_MERGE;
            }

            return args;
        }

        protected override ImcHandle[] DeductImcHandle()
        {
            return null;
        }

        /// <summary>
        /// Forwards to ProcessUcsRTask with the cb created in BeginProcessing.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
