/*
 * Logs out CIMC sessions and removes them from the session's default-handle variable. The handles
 * come from the bound Imc parameter or, when it is unbound, from that variable. More than one
 * handle switches to parallel logouts queued on the thread pool and awaited with WaitTasks. Each
 * processed handle is filtered out of a working array, which is written back afterwards, or the
 * variable is removed when nothing remains.
 */
using System;
using System.Management.Automation;
using Calranex.Imc.Cmdlets;
using System.Threading;
using System.Collections.Generic;
using System.Security;


namespace Calranex.Imc.Cmdlets
{
   [Cmdlet(VerbsCommunications.Disconnect, NounsUcsm.Imc)]
   public class DisconnectImc : UcsRConnCmdlet
   {
      const string VERB = VerbsCommunications.Disconnect;
      const string NOUN = NounsUcsm.Imc;

      protected static void ProcessUcsRTask(UcsRTask task, ImcHandle hUcs, UcsRCmdletArgs[] cmdletArgs, UcsRControlBlock cb)
      {
      }

      protected override void ProcessRecord()
      {
         // Starts as the stored array itself. Array.FindAll below returns new arrays, so the
         // stored value changes only at the final Set.
         ImcHandle[] defaultUcsClone = null;

         // Default Ucs
         PSVariable pSVariable = SessionState.PSVariable.Get(Calranex.Imc.Properties.Resources.DefaultImc);

         // The default ImcHandle can be a single handle or an array, due to the strong typing with PSVariable in its PowerShell API signature
         if (pSVariable != null)
         {
            if (pSVariable.Value is ImcHandle[])
            {
               defaultUcsClone = (pSVariable.Value as ImcHandle[]);
            }
            else if (pSVariable.Value is ImcHandle)
            {
               defaultUcsClone = new ImcHandle[] { (pSVariable.Value as ImcHandle) };
            }
         }

         // Without -Imc, every default handle is disconnected.
         if (IsBound("Imc") == false)
         {
            ucs = defaultUcsClone;
         }

         // Defaults to add all UCS to disconnect
         if (ucs != null)
         {
            if (ucs.Length > 1)
            {
               // More than one handle forces parallel logout, whatever value asTask had before.
               asTask = true;
            }

            uint asyncPending = 0;
            int count = 0;

            foreach (ImcHandle hUcs in ucs)
            {
               if (asTask == true)
               {
                  // Copy the per-iteration handle for the closure
                  ImcHandle lhUcs = hUcs;

                  UcsRTask task = new UcsRTask(
                     count++,
                     Cmdlet,
                     CommRecords,
                     delegate (UcsRTask _task)
                     {
                        lhUcs.Logout(dumpXml);
                     }
                     ,
                     true
                     );
                  ThreadPool.QueueUserWorkItem(new WaitCallback(delegate (Object param0) { task.ProcessJob(); }));
                  asyncPending++;
               }
               else
               {
                  hUcs.Logout(dumpXml);
               }


               // Remove from default session
               // Remove from the cloned array
               if (defaultUcsClone != null)
               {
                  // Drops every entry equal to hUcs. A handle passed through -Imc that is not a
                  // default leaves the array unchanged.
                  defaultUcsClone = Array.FindAll<ImcHandle>(defaultUcsClone,
                     delegate (ImcHandle val)
                     {
                        return (val != hUcs);
                     }
                  );
               }

            }

            WaitTasks(asyncPending);
         }

         // An emptied or absent list removes the variable rather than storing an empty array.
         if ((defaultUcsClone == null) || (defaultUcsClone.Length == 0))
         {
            SessionState.PSVariable.Remove(Calranex.Imc.Properties.Resources.DefaultImc);
         }
         else
         {
            SessionState.PSVariable.Set(Calranex.Imc.Properties.Resources.DefaultImc, defaultUcsClone);
         }
      }

      /// <summary>
      /// Wraps only the parameter set name in DisconnectImcArgs.
      /// </summary>
      protected override UcsRCmdletArgs GetCmdletArgs(ImcHandle hUcs)
      {
         // Return an object with command-specific arguments
         return (new DisconnectImcArgs() { ParameterSetName = this.ParameterSetName });
      }

      protected override void ProcessUcsR(UcsRTask task, ImcHandle hUcs, params UcsRCmdletArgs[] cmdletArgs)
      {
         // Do the per-CIM task here.
         ProcessUcsRTask(task, hUcs, cmdletArgs, cb);
      }

      protected override ImcHandle[] DeductImcHandle()
      {
         return (null);
      }

      protected class DisconnectImcArgs : UcsRCmdletArgs
      {
      }

   }
}
