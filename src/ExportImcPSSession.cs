/*
 * Writes the login details of one or more ImcHandle sessions to an XML file, with one element per
 * session under an ImcHandles root. ProcessRecord takes the handles from the Imc parameter or from
 * the session variable named by Resources.DefaultImc, then passes them to WriteXml together with
 * the bound arguments. WriteXml either starts a new document or, when Merge is given and the file
 * exists, loads the file. It updates matching entries in place, appends new ones and saves to the
 * chosen path. Because ProcessRecord is overridden, the base class never queues per-handle work,
 * so its EndProcessing finds nothing to run and waits on zero tasks.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.IO;
using System.Xml;
using System.Security;

namespace Calranex.Imc.Cmdlets
{
    [Cmdlet(VerbsData.Export, NounsUcsm.ImcPSSession)]
    [OutputType(typeof(ImcHandle))]
    public class ExportImcPSSession : UcsRConnCmdlet
    {
        private const string VERB = VerbsData.Export;
        private const string NOUN = NounsUcsm.ImcPSSession;

        /// <summary>
        /// Backing fields for the parameters; the path setters below store an already-resolved
        /// absolute path at binding time.
        /// </summary>
        private string literalPath;
        private string path;
        private SecureString key;
        private SwitchParameter merge;

        /// <summary>
        /// Snapshot of the bound parameters handed to WriteXml. The flags are successive bits
        /// (LiteralPath 1, Path 2, Key 4, Merge 8) that GetCmdletArgs ORs into BoundParameters.
        /// </summary>
        protected class ExportImcPSSessionArgs : UcsRCmdletArgs
        {
            /// <summary>
            /// These strings must match the ParameterSetName values in the [Parameter] attributes
            /// below, because the chosen set name is copied into the args.
            /// </summary>
            public const string ARGS_PARAM_SET_LITERAL_PATH = "LiteralPath";
            public const string ARGS_PARAM_SET_PATH = "Path";

            public const UInt64 ARGS_PARAM_LITERAL_PATH = 1;
            public const UInt64 ARGS_PARAM_PATH = (ARGS_PARAM_LITERAL_PATH << 1);
            public const UInt64 ARGS_PARAM_KEY = (ARGS_PARAM_PATH << 1);
            public const UInt64 ARGS_PARAM_MERGE = (ARGS_PARAM_KEY << 1);

            public string LiteralPath { get; set; }
            public string Path { get; set; }
            public SecureString Key { get; set; }
            public SwitchParameter Merge { get; set; }
        }

        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs,
                                       UcsRControlBlock cb)
        {
        }

        /// <summary>
        /// Replaces the base handle resolution. An explicitly bound Imc wins; otherwise the
        /// default-session variable is read. Unlike the base class, it does not throw when neither
        /// exists.
        /// </summary>
        protected override void ProcessRecord()
        {
            // GetCmdletArgs ignores its handle argument, so null is enough here.
            UcsRCmdletArgs cmdletArgs = GetCmdletArgs(null);
            ExportImcPSSessionArgs args = cmdletArgs as ExportImcPSSessionArgs;

            if (!IsBound(PARAM_UCS))
            {
                PSVariable ucsvar =
                    SessionState.PSVariable.Get(Calranex.Imc.Properties.Resources.DefaultImc);
                if (ucsvar == null)
                {
                    // With no default variable, WriteXml gets an empty params array. The file then
                    // holds only the root element, or, with Merge, an existing file is saved again
                    // with its entries unchanged.
                    WriteXml(args);
                    return;
                }
                else
                {
                    // The variable may hold an array or a single handle. The single handle is
                    // wrapped by the params parameter into a one-element array.
                    if (ucsvar.Value is ImcHandle[])
                    {
                        WriteXml(args, ucsvar.Value as ImcHandle[]);
                        return;
                    }
                    else if (ucsvar.Value is ImcHandle)
                    {
                        WriteXml(args, ucsvar.Value as ImcHandle);
                        return;
                    }
                }
            }
            else
            {
                // ucs was filled by the Imc property setter, and ValidateNotNull rejects a null
                // array at binding.
                WriteXml(args, ucs);                
            }
        }

        private static void WriteXml(ExportImcPSSessionArgs args, params ImcHandle[] hUcsArray)
        {
            // With no resolver, Load does not fetch external DTDs or entities that the file may
            // reference.
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            // Stays null unless an existing file is merged. Null means every handle below is
            // appended as a new element.
            XmlNodeList ucsNodes = null;

            // Only one of the two path parameters is bound, depending on the parameter set. Both
            // are already absolute from their setters.
            string xmlPath = (args.IsBound(ExportImcPSSessionArgs.ARGS_PARAM_LITERAL_PATH)) ?
                args.LiteralPath : args.Path;         

            // With Merge but no existing file, a fresh root is created instead. ucsNodes is the
            // live child list of the loaded root, so elements appended below for earlier handles
            // are also searched by later handles in the same array.
            if (args.IsBound(ExportImcPSSessionArgs.ARGS_PARAM_MERGE) && File.Exists(xmlPath))
            {
                doc.Load(xmlPath);
                ucsNodes = doc.DocumentElement.ChildNodes;
            }
            else
            {
                doc.AppendChild(doc.CreateElement(UcsLoginXml.UCS_HANDLES));
            }

            // Called with only args, the params array arrives empty rather than null, so the loop
            // simply runs zero times.
            if (hUcsArray != null)
            {
                foreach (var hUcs in hUcsArray)
                {
                    bool found = false;
                    if (ucsNodes != null)
                    {
                        // An entry matches on both the name and username attributes, using
                        // case-sensitive ordinal String.Equals. Comments, text nodes and elements
                        // lacking either attribute are skipped.
                        foreach (XmlNode node in ucsNodes)
                        {
                            if (node is XmlElement)
                            {
                                XmlElement element = node as XmlElement;

                                if (element.HasAttribute(UcsLoginXml.NAME) &&
                                    element.HasAttribute(UcsLoginXml.USER_NAME))
                                {
                                    if (element.GetAttribute(UcsLoginXml.NAME).Equals(hUcs.Name) &&
                                        element.GetAttribute(UcsLoginXml.USER_NAME).Equals(hUcs.UserName))
                                    {
                                        // nossl is stored only when true; a leftover nossl
                                        // attribute is removed when the handle uses SSL.
                                        if (hUcs.NoSsl)
                                        {
                                            element.SetAttribute(UcsLoginXml.NO_SSL, hUcs.NoSsl.ToString());
                                        }
                                        else if (element.HasAttribute(UcsLoginXml.NO_SSL))
                                        {
                                            element.RemoveAttribute(UcsLoginXml.NO_SSL);
                                        }
                                        // Port is stored only when it differs from the scheme
                                        // default. For example, NoSsl with 80 or SSL with 443
                                        // drops the attribute, while SSL on 8443 writes port 8443.
                                        if ((hUcs.NoSsl && hUcs.Port != 80) || (!hUcs.NoSsl && hUcs.Port != 443))
                                        {
                                            element.SetAttribute(UcsLoginXml.PORT, hUcs.Port.ToString());
                                        }
                                        else if (element.HasAttribute(UcsLoginXml.PORT))
                                        {
                                            element.RemoveAttribute(UcsLoginXml.PORT);
                                        }
                                        // The password attribute is always rewritten with
                                        // ImcHandle.Encrypt's result for this handle and Key, so
                                        // exporting again with another key replaces it.
                                        element.SetAttribute(UcsLoginXml.PASSWORD, ImcHandle.Encrypt(hUcs, args.Key));

                                        found = true;
                                        // Only the first matching element is updated; any later
                                        // duplicates in the file stay as they were.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                   
                    if (!found)
                    {
                        // A new entry gets the attributes in order: name, username, optional nossl
                        // and port, then password.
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

                        // InsertAfter with LastChild appends at the end. On an empty root
                        // LastChild is null, which inserts at the start, so the new node becomes
                        // the only child.
                        doc.DocumentElement.InsertAfter(newnode, doc.DocumentElement.LastChild);
                    }
                }
            }

            // Save replaces the whole file, so without Merge any earlier entries in it are lost.
            doc.Save(xmlPath);
        }

        /// <summary>
        /// The setter combines the value with the current PowerShell location, so a relative path
        /// becomes absolute. A rooted value comes back unchanged from Path.Combine, and no wildcard
        /// expansion happens.
        /// </summary>
        [Parameter(ParameterSetName=ExportImcPSSessionArgs.ARGS_PARAM_SET_LITERAL_PATH, Mandatory=true)]
        public string LiteralPath
        {
            get
            {
                return literalPath;
            }
            set
            {
                literalPath = System.IO.Path.Combine(this.SessionState.Path.CurrentLocation.Path, value);
            }
        }

        /// <summary>
        /// The value is resolved through CmdletUtils.ResolvePath when the parameter is bound.
        /// </summary>
        [Parameter(ParameterSetName=ExportImcPSSessionArgs.ARGS_PARAM_SET_PATH, Mandatory=true)]
        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = CmdletUtils.ResolvePath(this, value);
            }
        }

        /// <summary>
        /// Mandatory in both sets; the same key is used for every password attribute written.
        /// </summary>
        [Parameter(ParameterSetName=ExportImcPSSessionArgs.ARGS_PARAM_SET_LITERAL_PATH, Mandatory=true)]
        [Parameter(ParameterSetName=ExportImcPSSessionArgs.ARGS_PARAM_SET_PATH, Mandatory=true)]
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

        [Parameter(ParameterSetName=ExportImcPSSessionArgs.ARGS_PARAM_SET_LITERAL_PATH)]
        [Parameter(ParameterSetName=ExportImcPSSessionArgs.ARGS_PARAM_SET_PATH)]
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
        /// Copies only explicitly bound parameters and sets their flag bits. Unbound ones stay null
        /// with their bits clear, which is why WriteXml tests bits rather than values.
        /// </summary>
        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            ExportImcPSSessionArgs args = new ExportImcPSSessionArgs();
            args.ParameterSetName = ParameterSetName;
            if (IsBound("LiteralPath"))
            {
                args.LiteralPath = literalPath;
                args.BoundParameters |= ExportImcPSSessionArgs.ARGS_PARAM_LITERAL_PATH;
            }
            if (IsBound("Path"))
            {
                args.Path = path;
                args.BoundParameters |= ExportImcPSSessionArgs.ARGS_PARAM_PATH;
            }
            if (IsBound("Key"))
            {
                args.Key = key;
                args.BoundParameters |= ExportImcPSSessionArgs.ARGS_PARAM_KEY;
            }
            if (IsBound("Merge"))
            {
                args.Merge = merge;
                args.BoundParameters |= ExportImcPSSessionArgs.ARGS_PARAM_MERGE;
            }

            return args;
        }

        protected override ImcHandle[] DeductImcHandle()
        {
            return null;
        }

        /// <summary>
        /// Forwards to ProcessUcsRTask with the control block cb that BeginProcessing created.
        /// </summary>
        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
