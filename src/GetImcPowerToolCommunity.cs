/*
 * Opens the community web page through the shell's default handler and reports any failure to
 * start it as an error carrying the exception message.
 */
using System;
using System.Management.Automation;

namespace Calranex.Imc.Cmdlets
{
    [Cmdlet(VerbsCommon.Get, "ImcPowerToolCommunity")]
    public class GetImcPowerToolCommunity : UcsRBaseCmdlet
    {
        private const string VERB = VerbsCommon.Get;
        private const string NOUN = "ImcPowerToolCommunity";

        protected override void ProcessRecord()
        {
            try
            {
                // UseShellExecute is set because .NET Core defaults it to false, and a URL cannot
                // be started as an executable.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://community.example/integrations") { UseShellExecute = true });
            }
            catch (Exception e)
            {
                WriteUcsError(null, null, e.Message);
            }
        }
    }
}
