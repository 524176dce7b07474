/*
 * Drives the per-handle flow shared by connection cmdlets: decide which ImcHandles to act on,
 * build argument objects per input record, then run the work inline or as parallel tasks.
 * ProcessRecord takes handles from the Imc parameter, from pipeline input via DeductImcHandle, or
 * from the default-session variable. For each handle it asks ProcessUcsRCheck whether to run it as
 * its own task, combine it with other records for the same handle, or treat it as done.
 * EndProcessing runs the collected work through ProcessUcsR, on the thread pool or on dedicated
 * threads when needed, and then drains the queued output with WaitTasks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Threading;

namespace Calranex.Imc.Cmdlets
{
    public abstract class UcsRConnCmdlet : UcsRBaseCmdlet
    {
        /// <summary>
        /// Must equal the Imc property name, because IsBound looks it up in BoundParameters by this
        /// string.
        /// </summary>
        protected const string PARAM_UCS = "Imc";

        // Attribute (metadata) classes are used to apply to classes, methods, fields, and others in order
        // to influence the framework's behavior. Refer to http://msdn.microsoft.com/en-us/library/aa730856(v=vs.80).aspx
        // and http://msdn.microsoft.com/en-us/library/aa331763(v=vs.71).aspx

        [ImcHandleAttribute]
        [ValidateNotNull]
        [Parameter]
        public ImcHandle[] Imc
        {
            get { return ucs; }
            set { ucs = value; }
        }

        /// <summary>
        /// Filled by binding, or rewritten on each record by ProcessRecord when Imc is not bound.
        /// </summary>
        protected ImcHandle[] ucs;

        /// <summary>
        /// Created once per invocation in BeginProcessing and handed to the subclasses'
        /// ProcessUcsRTask.
        /// </summary>
        protected UcsRControlBlock cb;

        /// <summary>
        /// If the cmdlet always require processed in a task, override the 
        /// this property and specify it here. Default is false.
        /// </summary>
        protected virtual bool RequiresTask
        {
            get { return false; }
        }

        /// <summary>
        /// When true, each task runs on its own new Thread instead of as a thread-pool work item.
        /// </summary>
        protected virtual bool RequiresThread
        {
            get { return false; }
        }

        /// <summary>
        /// The default carries no flags; subclasses return their own args type filled from bound
        /// parameters.
        /// </summary>
        protected virtual UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
        {
            return new UcsRCmdletArgs();
        }

        protected override void BeginProcessing()
        {
            cb = new UcsRControlBlock(this);
        }

        protected virtual void CheckPrivilege(ImcHandle hUcs)
        {
            // do nothing
        }

        /// <summary>
        /// SpecificTask makes one work unit per record and handle, CombineArgs groups all records
        /// for a handle into one ProcessUcsR call, and NoProcess means the check already did the
        /// work.
        /// </summary>
        protected enum UcsRTaskType
        {
            SpecificTask,
            CombineArgs,
            NoProcess
        }

        /// <summary>
        /// BoundParameters is a bitmask whose bits are defined by each subclass as successive
        /// powers of two.
        /// </summary>
        protected class UcsRCmdletArgs
        {
            public UInt64 BoundParameters { get; set; }

            public string ParameterSetName { get; set; }

            /// <summary>
            /// True if any bit in param is set, so a mask with several bits tests any-of.
            /// </summary>
            public bool IsBound(UInt64 param)
            {
                return (BoundParameters & param) != 0;
            }

            /// <summary>
            /// Pass cmdletArgs to process
            /// </summary>
            public object CustomArg { get; set; }
        }

        protected class UcsRTaskArgs
        {
            public ImcHandle Imc
            {
                get { return ucs; }
            }

            public UcsRCmdletArgs Args
            {
                get { return args; }
            }

            public UcsRTaskArgs(ImcHandle ucs, UcsRCmdletArgs args)
            {
                this.ucs = ucs;
                this.args = args;
            }

            private ImcHandle ucs;
            private UcsRCmdletArgs args;
        }

        protected virtual UcsRTaskType ProcessUcsRCheck(ImcHandle hUcs, UcsRCmdletArgs cmdletArgs)
        {
            return UcsRTaskType.SpecificTask;
        }

        protected virtual void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
        {
            // Default implementation does nothing.
        }

        /// <summary>
        /// Both collections accumulate across all ProcessRecord calls and are consumed once in
        /// EndProcessing.
        /// </summary>
        protected List<UcsRTaskArgs> taskArgs = new List<UcsRTaskArgs>();

        /// <summary>
        /// Keyed by handle, so records for the same handle fall into one list.
        /// </summary>
        protected Dictionary<ImcHandle, List<UcsRCmdletArgs>> ucsArgs = new Dictionary<ImcHandle, List<UcsRCmdletArgs>>();

        /// <summary>
        /// Override this function and return the ImcHandle from the pipeline, if possible.
        /// It is allowed to return array with more than 1 element, but it will be only
        /// checked to see if it is null or not. The implementation must make sure that the
        /// array contains at least one element. This implementation should be aware that
        /// PowerShell "$ImcHandle.Add([ParameterType]$_)" may see null ImcHandle because
        /// PowerShell creates a temporary variable for this purpose. 
        /// </summary>
        /// <returns></returns>
        protected virtual ImcHandle[] DeductImcHandle()
        {
            return null;
        }

        protected override void ProcessRecord()
        {
            // Called even when Imc is bound, so pipeline input can be checked against the given
            // handles.
            ImcHandle[] deduct = DeductImcHandle();

            if (!IsBound(PARAM_UCS))
            {
                // A handle deduced from pipeline input takes precedence over the default-session
                // variable.
                ucs = deduct;
                if (ucs == null)
                {
                    PSVariable ucsvar =
                        SessionState.PSVariable.Get(Calranex.Imc.Properties.Resources.DefaultImc);
                    if (ucsvar != null)
                    {
                        if (ucsvar.Value is ImcHandle[])
                        {
                            ucs = ucsvar.Value as ImcHandle[];
                        }
                        else if (ucsvar.Value is ImcHandle)
                        {
                            ucs = new ImcHandle[]
                                {
                                    ucsvar.Value as ImcHandle
                                };
                        }
                    }
                }
                if (ucs == null)
                {
                    // Throwing from ProcessRecord stops the whole command rather than skipping one
                    // record.
                    throw new Exception("No ImcHandle specified and the Default Imc list is empty.");
                }
            }
            else if (deduct != null)
            {
                // With both present, exactly one handle must be deduced and Imc must hold that
                // same handle by VirtualIpv4Address and Imc. For example, -Imc A,B with input from
                // A fails, because the lengths are 2 and 1.
                if (deduct.Length != 1)
                {
                    throw new Exception(String.Format("Internal error. Deducted {0} ImcHandles from the pipeline.", deduct.Length));
                }
                else if (ucs.Length != deduct.Length || ucs[0].VirtualIpv4Address != deduct[0].VirtualIpv4Address ||
                         ucs[0].Imc != deduct[0].Imc)
                {
                    throw new Exception(
                        String.Format("Pipeline Imc ({0}) & specified Imc list ({1}) mismatch.",
                                      String.Join(",",
                                                  Array.ConvertAll<ImcHandle, string>(deduct,
                                                                                       (element) => element.Imc)),
                                      String.Join(",",
                                                  Array.ConvertAll<ImcHandle, string>(ucs,
                                                                                       (element) => element.Imc))));
                }
            }

            foreach (var curUcs in ucs)
            {
                UcsRCmdletArgs cmdletArgs = GetCmdletArgs(curUcs);

                switch (ProcessUcsRCheck(curUcs, cmdletArgs))
                {
                    case UcsRTaskType.SpecificTask:
                        taskArgs.Add(new UcsRTaskArgs(curUcs, cmdletArgs));
                        break;
                    case UcsRTaskType.CombineArgs:
                        // For example, three pipeline records for handle A end up as one entry
                        // whose list has three args.
                        if (ucsArgs.ContainsKey(curUcs))
                        {
                            ucsArgs[curUcs].Add(cmdletArgs);
                        }
                        else
                        {
                            List<UcsRCmdletArgs> _list = new List<UcsRCmdletArgs>();
                            _list.Add(cmdletArgs);
                            ucsArgs.Add(curUcs, _list);
                        }
                        break;
                    case UcsRTaskType.NoProcess:
                        break;
                    default:
                        break;
                }                
            }
        }

        protected override void EndProcessing()
        {
            uint numTasks = 0;
            // More than one ucsApi handle.
            if ((RequiresTask == true) | (taskArgs.Count + ucsArgs.Count > 1))
            {
                asTask = true;
            }

            int count = 0;
          
            foreach (UcsRTaskArgs taskArg in taskArgs)
            {
                if (asTask)
                {
                    // count gives each task a sequence number across both loops, and CommRecords
                    // is passed so the task's output is queued.
                    UcsRTask UcsRTask = new UcsRTask(count++, Cmdlet, CommRecords, (task) =>
                        {
                            ProcessUcsR(task, taskArg.Imc, taskArg.Args);
                        }, true
                    );
                                       
                    if (RequiresThread)
                    {
                        ParameterizedThreadStart jobThread = (obj) => UcsRTask.ProcessJob();
                        Thread thLogin = new Thread(jobThread);
                        thLogin.Start();
                    }
                    else
                    {
                        WaitCallback waitcallback = (param0) => UcsRTask.ProcessJob();
                        ThreadPool.QueueUserWorkItem(waitcallback);
                    }
                    // Counted so that WaitTasks expects exactly this many completion records.
                    numTasks++;
                }
                else
                {
                    // Runs inline with a null task, so the Write helpers write straight to the
                    // pipeline.
                    ProcessUcsR(null, taskArg.Imc, taskArg.Args);
                }
            }

            foreach (ImcHandle curUcs in ucsArgs.Keys)
            {
                if (asTask)
                {
                    // Imc & ucsArgs must be captured in a new variable,
                    // otherwise the closure of the lambda will refer to the old variable.
                    ImcHandle closureUcs = curUcs;
                    List<UcsRCmdletArgs> closureUcsArgs = ucsArgs[curUcs];
                    UcsRTask UcsRTask = new UcsRTask(count++, Cmdlet, CommRecords, (task) =>
                        {
                            ProcessUcsR(task, closureUcs, closureUcsArgs.ToArray());
                        }, true
                    );

                    if (RequiresThread)
                    {
                        ParameterizedThreadStart jobThread = (obj) => UcsRTask.ProcessJob();
                        Thread thLogin = new Thread(jobThread);
                        thLogin.Start();
                    }
                    else
                    {
                        WaitCallback waitcallback = (param0) => UcsRTask.ProcessJob();
                        ThreadPool.QueueUserWorkItem(waitcallback);
                    }
                    numTasks++;
                }
                else
                {
                    // Runs inline, passing all combined args for the handle as one array.
                    ProcessUcsR(null, curUcs, ucsArgs[curUcs].ToArray());
                }
            }

            // When everything ran inline numTasks is 0 and this returns at once; otherwise it
            // blocks on the queue and writes each task's output on this thread.
            WaitTasks(numTasks);
        }        
    }
}
