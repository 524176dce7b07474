/*
 * Passes output from a task body to a consumer through a shared queue of records, which can hold
 * errors, progress, objects or completion markers. UcsRTask runs its ProcessRecord delegate and
 * turns any thrown exception into an error record. By default it then enqueues a completion
 * record. UcsCommRecords pairs a lock-guarded queue with an auto-reset event, so Dequeue blocks
 * until Enqueue adds a record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Management.Automation;

namespace Calranex.Imc.Cmdlets
{
    public class UcsCommRecord {
    }

    class UcsErrorRecord : UcsCommRecord
    {
        public ErrorRecord ErrorRecord { get; set; }
        public UcsErrorRecord(ErrorRecord errorRecord) { ErrorRecord = errorRecord; }

    }

    class UcsProgressRecord : UcsCommRecord
    {
        public ProgressRecord Record { get; set; }
        public UcsProgressRecord(ProgressRecord record){Record = record;}
    }

    class UcsObjectRecord : UcsCommRecord
    {
        public object Object { get; set; }
        public bool EnumerateCollection { get; set; }
        public UcsObjectRecord(object obj, bool enumerateCollection)
        {
            Object = obj;
            EnumerateCollection = enumerateCollection;
        }
    }

    class UcsCompletionRecord : UcsCommRecord { }


    public class UcsCommRecords
    {
        protected Queue<UcsCommRecord> commRecords = new Queue<UcsCommRecord>();

        /// <summary>
        /// Each Set releases one waiting Dequeue; if nobody is waiting, the event stays signalled,
        /// so the next WaitOne returns at once.
        /// </summary>
        protected System.Threading.AutoResetEvent are = new System.Threading.AutoResetEvent(false);

        /// <summary>
        /// Loops until it takes a record under the lock. The count is checked again after waking
        /// because another consumer may have emptied the queue first, and in that case it waits
        /// again.
        /// </summary>
        public UcsCommRecord Dequeue() {
            UcsCommRecord result;
            while (true)
            {
                if (commRecords.Count == 0) {
                    are.WaitOne(); //If queue is empty wait to be signalled (an event was added to the queue i.e. Enqueue Called) 
                }
                lock (this)
                {
                    if (commRecords.Count > 0) { result = commRecords.Dequeue(); break; }
                }
            }
            return result;
        }

        public void Enqueue(UcsCommRecord record)
        {
            lock (this)
            {
                commRecords.Enqueue(record);
                are.Set(); //Signal an event ins in the queue (allow suspended Dequeue operations to proceed)
            }
        }
    }


    public class UcsRTask
    {
        protected int taskId;
        public int TaskId { get { return taskId; } }

        private ProcessRecord processRecord;
        private UcsCommRecords commRecords;
        private bool autoComplete;

        public UcsRTask(int taskId, string command, UcsCommRecords commRecords, ProcessRecord processRecord, bool autoComplete = true) {
            this.taskId = taskId;
            this.processRecord = processRecord;
            this.commRecords = commRecords;
            this.autoComplete = autoComplete; //If autoComplete is false, the caller of this class must determine when the job is complete and add UcsCompletionRecord to the queue
        }

        internal void ProcessJob()
        {
            // The delegate receives this task, so it can read TaskId while producing records.
            try { processRecord(this); }
            catch (Exception e) {
                ErrorRecord er = new ErrorRecord(e, null, ErrorCategory.NotSpecified, null);
                commRecords.Enqueue(new UcsErrorRecord(er));
            }
            // Runs after the catch as well, so a failed job yields an error record followed by a
            // completion record.
            if (autoComplete) { commRecords.Enqueue(new UcsCompletionRecord()); }
        }

        public delegate void ProcessRecord(UcsRTask task);

    }



}
