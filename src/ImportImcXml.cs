/*
 * Sends the contents of an XML file as a raw query over an Imc handle and writes the response.
 * ProcessUcsRCheck decides per handle whether work proceeds. It refuses when a transaction is open
 * or the file is missing, asks ShouldProcess, and unless Force is set asks ShouldContinue;
 * returning SpecificTask lets the task run. GetCmdletArgs copies bound parameters into an
 * ImportImcXmlArgs with bit flags marking which were bound. ProcessUcsR hands those args to the
 * static ProcessUcsRTask, which loads the file and submits its last top-level node.
 */
using System;
using System.IO;
using System.Management.Automation;
using System.Xml;

namespace Calranex.Imc.Cmdlets
{
    [Cmdlet(VerbsData.Import, "ImcXml", SupportsShouldProcess = true)]
    public class ImportImcXml : UcsRConnCmdlet
    {
        const string VERB = VerbsData.Import;
        const string NOUN = "ImcXml";

        #region cmdlet-parameters

        private string literalPath;
        private string path;
        SwitchParameter force;
        bool yesToAll, noToAll;

        [Parameter(ParameterSetName = ImportImcXmlArgs.ARGS_PARAM_SET_LITERAL_PATH, Mandatory = true)]
        public string LiteralPath
        {
            get { return literalPath; }

            set
            {
                // Path.Combine returns the value unchanged when it is rooted, so C:\a.xml stays as
                // given, while a.xml is placed under the session's current location.
                literalPath = System.IO.Path.Combine(this.SessionState.Path.CurrentLocation.Path, value);
            }
        }

        [Parameter(ParameterSetName = ImportImcXmlArgs.ARGS_PARAM_SET_PATH, Mandatory = true)]
        public string Path
        {
            get { return path; }

            set
            {
                // Unlike LiteralPath, the value goes through CmdletUtils.ResolvePath with this
                // cmdlet.
                this.path = CmdletUtils.ResolvePath(this, value);
            }
        }

        [Parameter]
        public SwitchParameter Force
        {
            get { return force; }
            set { force = value; }
        }

        #endregion

        #region Processing

        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            ImportImcXmlArgs args = cmdletArgs as ImportImcXmlArgs;
            // The parameter-set name picks which path to use, since only one of the two is set per
            // invocation.
            string filepath = (args.ParameterSetName == ImportImcXmlArgs.ARGS_PARAM_SET_LITERAL_PATH) ? args.LiteralPath : args.Path;
            // A handle with an open transaction gets an error and no task.
            if (hUcs.TransactionInProgress)
            {
                WriteUcsErrorString(null, hUcs, "Imc transaction in progress. Cannot execute cmdlet:" + this.Cmdlet +
                    ". Complete or Undo Imc transaction and re-run the cmdlet");
                return UcsRTaskType.NoProcess;
            }
            if (System.IO.File.Exists(filepath))
            {
                // ShouldProcess comes first, so -WhatIf returns before any prompt. yesToAll and
                // noToAll are fields, so a "Yes to All" answer carries over to later handles in
                // the same invocation.
                if (!ShouldProcess(Utils.UcsDn(hUcs, string.Empty), VERB))
                {
                    return UcsRTaskType.NoProcess;
                }
                // Force skips the confirmation prompt entirely.
                if (!(bool)Force &&
                !ShouldContinue("Are you sure you want to import XML " + filepath + " :" +
                                Utils.UcsDn(hUcs, string.Empty) + "?", this.Cmdlet, ref yesToAll, ref noToAll))
                {
                    return UcsRTaskType.NoProcess;
                }
                return UcsRTaskType.SpecificTask;
            }
            else
            {
                WriteUcsErrorString(null, hUcs, string.Format("File {0} not found.", filepath));
                return UcsRTaskType.NoProcess;
            }            
        }

        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs,
                               UcsRCmdletArgs[] cmdletArgs,
                               UcsRControlBlock cb)
        {
            ImportImcXmlArgs args = cmdletArgs[0] as ImportImcXmlArgs;
            string filepath = (args.ParameterSetName == ImportImcXmlArgs.ARGS_PARAM_SET_LITERAL_PATH) ? args.LiteralPath : args.Path;
            // Existence is checked again when the task runs; if the file is gone, nothing is
            // written.
            if (System.IO.File.Exists(filepath))
            {
                XmlDocument doc = new XmlDocument();
                // A null XmlResolver stops external DTDs and entities from being fetched during
                // Load.
                doc.XmlResolver = null;
                doc.Load(filepath);
                // LastChild is the document's last top-level node, which is the root element
                // unless comments or processing instructions follow it. For example, for "<?xml
                // ...?><root/>" it is <root/>. Its markup is sent with the control block's DumpXml
                // setting.
                cb.WriteUcsObject(task, hUcs.XmlRawQuery(doc.LastChild.OuterXml, cb.DumpXml), true);
            }
        }
        #endregion

        #region UcsCmdlet Overrides

        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            ImportImcXmlArgs lArgs = new ImportImcXmlArgs();
            lArgs.ParameterSetName = this.ParameterSetName;
            // The parameter-set constants double as parameter names here. With Path and Force
            // bound, BoundParameters becomes 0x2 | 0x4 = 0x6.
            if (IsBound(ImportImcXmlArgs.ARGS_PARAM_SET_LITERAL_PATH))
            {
                lArgs.LiteralPath = literalPath;
                lArgs.BoundParameters |= ImportImcXmlArgs.ARGS_PARAM_LITERAL_PATH;
            }
            if (IsBound(ImportImcXmlArgs.ARGS_PARAM_SET_PATH))
            {
                lArgs.Path = path;
                lArgs.BoundParameters |= ImportImcXmlArgs.ARGS_PARAM_PATH;
            }
            if (IsBound("Force"))
            {
                lArgs.Force = force;
                lArgs.BoundParameters |= ImportImcXmlArgs.ARGS_PARAM_FORCE;
            }

            return lArgs;
        }

        protected override ImcHandle[] DeductImcHandle()
        {
            return null;
        }

        protected override void ProcessUcsR(UcsRTask task,
                                  ImcHandle hUcs,
                                  params UcsRCmdletArgs[] cmdletArgs)
        {
            // Passes the control block cb into the static worker, which has no instance access.
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }

        protected class ImportImcXmlArgs : UcsRCmdletArgs
        {
            public const string ARGS_PARAM_SET_LITERAL_PATH = "LiteralPath";
            public const string ARGS_PARAM_SET_PATH = "Path";

            /// <summary>
            /// These are distinct powers of two, so several flags can be ORed into BoundParameters
            /// without overlap.
            /// </summary>
            public const ulong ARGS_PARAM_LITERAL_PATH = 0x1;
            public const ulong ARGS_PARAM_PATH = 0x2;
            public const ulong ARGS_PARAM_FORCE = 0x4;

            public SwitchParameter Force
            {
                get;
                set;
            }

            public String LiteralPath
            {
                get;
                set;
            }

            public String Path
            {
                get;
                set;
            }
        }

        #endregion
    }
}
