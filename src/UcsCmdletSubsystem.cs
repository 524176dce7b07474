/*
 * Provides the shared cmdlet base: the XML names for saved sessions, the -Xml switch, and Write
 * helpers that either write to PowerShell directly or queue records. When a helper gets a non-null
 * task, it enqueues a typed record on CommRecords. WaitTasks, running on the cmdlet's own thread,
 * dequeues them, and handleCommRecord turns each into the matching WriteObject, WriteError,
 * WriteProgress, WriteVerbose or WriteWarning call, or a console line. Completion records count
 * down the outstanding tasks, so WaitTasks returns once each task has sent one. This routing is
 * needed because PowerShell accepts Write calls only from the pipeline thread.
 */
using System;
using System.Management.Automation;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using Calranex.Imc;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>
    /// Element and attribute names shared by Export and Get; changing any of them means existing
    /// files no longer match on merge.
    /// </summary>
    class UcsLoginXml
    {
        public const string UCS_HANDLES = "ImcHandles";
        public const string UCS = "ucsR";
        public const string NAME = "name";
        public const string USER_NAME = "username";
        public const string NO_SSL = "nossl";
        public const string PORT = "port";
        public const string PASSWORD = "password";
        
    }
    public abstract class UcsRBaseCmdlet : PSCmdlet
    {
        [Parameter(Mandatory = false)]
        public SwitchParameter Xml
        {
            get { return xml; }
            set { xml = value; }
        }

        protected SwitchParameter xml = false;

        /// <summary>
        /// The queue is shared by all tasks of one invocation. asTask is set by the subclass's
        /// EndProcessing before any task starts.
        /// </summary>
        protected UcsCommRecords CommRecords = new UcsCommRecords();
        protected bool asTask;

        /// <summary>
        /// Called by the SDK to dump the xml.
        /// </summary>
        /// <param name="xmlMessage"></param>
        protected void dumpXmlFunc(string xmlMessage)
        {
            // Without -Xml the message is dropped. In task mode it is queued, so the thread
            // draining the queue prints it.
            if (xml)
            {
                // User specified the Xml parameter.
                if (asTask)
                {
                    CommRecords.Enqueue(new UcsConsoleRecord(xmlMessage));
                }
                else
                {
                    Console.WriteLine(xmlMessage);
                }
                
            }            
        }
        
        /// <summary>
        /// Why not just use the dumpXml() implicitly? This is the 
        /// way to defer the argument xmlMessage until the Action is called.
        /// I do not like it much. When I want to refactor and change the name for
        /// dumpXml, I have to manually find and change all places. Not a good 
        /// experience.
        /// </summary>
        protected internal Action<string> dumpXml
        {
            get { return dumpXmlFunc; }
        }

        /// <summary>
        /// Starts as an empty lambda so StopProcessing can invoke it without a null check; other
        /// handlers can be combined onto it.
        /// </summary>
        protected internal InterruptCallbacks StopProcessingCallbacks = new InterruptCallbacks(() => { });
        public delegate void InterruptCallbacks();

        /// <summary>
        /// True only for parameters supplied on the command line or by pipeline binding, not for
        /// default values.
        /// </summary>
        protected bool IsBound(string param)
        {
            return MyInvocation.BoundParameters.ContainsKey(param);
        }

        /// <summary>
        /// Get the cmdlet name used on command line. 
        /// Same as MyInvocation.MyCommand.Name. For convenience.
        /// </summary>
        protected string Cmdlet
        {
            get { return MyInvocation.MyCommand.Name; }
        }

        /// <summary>
        /// runningCount is passed by reference so that a completion record lowers the caller's
        /// counter; every other record type leaves it unchanged.
        /// </summary>
        internal void handleCommRecord(UcsCommRecord commRecord, ref uint runningCount)
        {
            if (commRecord is UcsObjectRecord)
            {
                UcsObjectRecord objectRecord = commRecord as UcsObjectRecord;
                if (objectRecord != null)
                {
                    // EnumerateCollection carries the flag given to WriteUcsObject, so arrays are
                    // unrolled or kept whole as requested.
                    WriteObject(objectRecord.Object, objectRecord.EnumerateCollection);
                }

            }
            else if (commRecord is UcsErrorRecord)
            {
                UcsErrorRecord errorRecord = commRecord as UcsErrorRecord;
                if (errorRecord != null)
                {
                    WriteError(errorRecord.ErrorRecord);
                }
                
            }
            else if (commRecord is UcsConsoleRecord)
            {
                UcsConsoleRecord consoleRecord = commRecord as UcsConsoleRecord;
                if (consoleRecord != null)
                {
                    // Written to Console.Out rather than through the host's output stream.
                    Console.Out.WriteLine(consoleRecord.Message);
                }                
            }
            else if (commRecord is UcsProgressRecord)
            {
                UcsProgressRecord progressRecord = commRecord as UcsProgressRecord;
                if (progressRecord != null)
                {
                    WriteProgress(progressRecord.Record);
                }
            }
            else if (commRecord is UcsVerboseRecord)
            {
                UcsVerboseRecord verboseRecord = commRecord as UcsVerboseRecord;
                if (verboseRecord != null)
                {
                    WriteVerbose(verboseRecord.Message);
                }
            }
            else if (commRecord is UcsWarningRecord)
            {
                UcsWarningRecord warningRecord = commRecord as UcsWarningRecord;
                if (warningRecord != null)
                {
                    WriteWarning(warningRecord.Message);
                }
            }
            else if (commRecord is UcsCompletionRecord)
            {
                runningCount--;
            }
        }
       
        /// <summary>
        /// Blocking call. Return after taskCount tasks are done.
        /// </summary>
        /// <param name="taskCount"></param>
        internal void WaitTasks(uint taskCount)
        {
            // With a count of 0 it returns at once. Otherwise each pass takes one record from
            // CommRecords, so it returns only after as many completion records as tasks were
            // started.
            while (taskCount > 0)
            {
                UcsCommRecord UcsCommRecord = CommRecords.Dequeue();
                handleCommRecord(UcsCommRecord, ref taskCount);
            }
        }

        protected internal void WriteUcsErrorMethod(UcsRTask task, ImcHandle hUcs, ExternalMethod method)
        {
            // When a handle is given, its Imc value and a colon prefix the message, so errors from
            // several handles can be told apart.
            Exception exception = (hUcs == null) ?
                new Exception(method.ErrorDescr) : new Exception(hUcs.Imc + ":" + method.ErrorDescr);
            // The error id is the error code as text; the category comes from
            // CmdletUtils.GetErrorCategory, and InvocationResult becomes the target object.
            ErrorCategory errorCategory = CmdletUtils.GetErrorCategory(method.ErrorCode);
            ErrorRecord errRecord =
                    new ErrorRecord(exception, method.ErrorCode.ToString(), errorCategory,
                        method.InvocationResult);

            // A non-null task means the caller may be a worker thread, so the record is queued
            // instead of written.
            if (task != null)
            {
                CommRecords.Enqueue(new UcsErrorRecord(errRecord));
            }
            else
            {
                WriteError(errRecord);
            }
        }

        protected internal void WriteUcsError(UcsRTask task, ImcHandle hUcs, ExternalMethod method)
        {
            WriteUcsErrorMethod(task, hUcs, method);
        }

        protected internal void WriteUcsErrorString(UcsRTask task, ImcHandle hUcs, string error)
        {
            Exception exception = (hUcs == null) ?
                new Exception(error) : new Exception(hUcs.Imc + ":" + error);
            // String errors carry no id, no target object and the NotSpecified category.
            ErrorRecord errRecord =
                    new ErrorRecord(exception, null, ErrorCategory.NotSpecified, null);

            if (task != null)
            {
                CommRecords.Enqueue(new UcsErrorRecord(errRecord));
            }
            else
            {
                WriteError(errRecord);
            }
        }

        protected internal void WriteUcsError(UcsRTask task, ImcHandle hUcs, String error)
        {
            WriteUcsErrorString(task, hUcs, error);
        }

        /// <summary>
        /// enumerateCollection defaults to true, so collections are written element by element.
        /// </summary>
        protected internal void WriteUcsObject(UcsRTask task, Object sendToPipeline, bool enumerateCollection = true)
        {          
            if (task != null)
            {
                CommRecords.Enqueue(new UcsObjectRecord(sendToPipeline, enumerateCollection));
            }
            else
            {
                WriteObject(sendToPipeline, enumerateCollection);
            }
        }

        protected internal void WriteUcsProgress(UcsRTask task, ProgressRecord record)
        {
            if (task != null)
            {
                CommRecords.Enqueue(new UcsProgressRecord(record));
            }
            else
            {
                WriteProgress(record);
            }
        }

        protected internal void WriteUcsVerbose(UcsRTask task, String message)
        {
            if (task != null)
            {
                CommRecords.Enqueue(new UcsVerboseRecord(message));
            }
            else
            {
                WriteVerbose(message);
            }
        }

        protected internal void WriteUcsWarning(UcsRTask task, String message)
        {
            if (task != null)
            {
                CommRecords.Enqueue(new UcsWarningRecord(message));
            }
            else
            {
                WriteWarning(message);
            }
        }

        /// <summary>
        /// Enqueues whether or not task is null. Each task must call this exactly once for
        /// WaitTasks to finish.
        /// </summary>
        protected internal void WriteUcsComplete(UcsRTask task)
        {
            CommRecords.Enqueue(new UcsCompletionRecord());
        }

        /// <summary>
        /// PowerShell calls StopProcessing from another thread on a stop request such as Ctrl+C;
        /// here it only runs the registered callbacks.
        /// </summary>
        protected override void StopProcessing()
        {
            StopProcessingCallbacks();
        }
        
    }
}
