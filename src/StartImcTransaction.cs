/*
 * Begins a transaction on each resolved ImcHandle while the handles are being resolved, so no task
 * is ever queued for EndProcessing.
 */
using System.Management.Automation;

namespace Calranex.Imc.Cmdlets
{
    [Cmdlet(VerbsLifecycle.Start, NounsUcsm.ImcTransaction)]
    public class StartImcTransaction : UcsRConnCmdlet
    {
        private const string VERB = VerbsLifecycle.Start;
        private const string NOUN = NounsUcsm.ImcTransaction;

        protected class StartImcTransactionArgs : UcsRCmdletArgs
        {
        }

        protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs,
                                       UcsRControlBlock cb)
        {
        }

        /// <summary>
        /// The base ProcessRecord calls this once per handle. It turns off the completion prompt,
        /// starts the transaction with dumpXml so -Xml can echo the request, and returns NoProcess
        /// so nothing is collected.
        /// </summary>
        protected override UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            hUcs.PromptOnCompleteTransaction = false;
            hUcs.StartTransaction(base.dumpXml);
            return UcsRTaskType.NoProcess;
        }

        protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            StartImcTransactionArgs args = new StartImcTransactionArgs();
            args.ParameterSetName = ParameterSetName;
            return args;
        }

        protected override ImcHandle[] DeductImcHandle()
        {
            return null;
        }

        protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
        }
    }
}
