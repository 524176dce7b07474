/*
 * Provides the shared xUnit fixture for the "controller" collection. It loads settings.json from
 * the test output folder, starts a ControllerServer on a port the operating system picks, and
 * stops the server on Dispose. Tests build PowerShell scripts by putting Connect in front of them,
 * or by using RunOnBoth. RunScript executes each script in a fresh runspace with the module
 * imported and collects output, errors, warnings, verbose and progress records into a Result. Test
 * parallelization is turned off for the whole assembly, so scripts against the one shared server
 * run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using Calranex.Imc;
using ImcServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calranex.Imc.Tests
{
    /// <summary>
    /// Starts the stand-in controller once for the tests on a free loopback port, and runs
    /// PowerShell scripts with the module imported, as a user would.
    /// </summary>
    public sealed class ControllerFixture : IDisposable
    {
        private ControllerServer server;

        public ControllerFixture()
        {
            ControllerSettings settings = ControllerSettings.Load(Path.Combine(AppContext.BaseDirectory, "settings.json"));
            // Port 0 leaves the choice of port to the operating system; Connect reads the port
            // from server.Port rather than from these settings.
            settings.Port = 0;
            server = new ControllerServer(settings);
            server.Start();
        }

        public ControllerServer Server
        {
            get { return server; }
        }

        /// <summary>
        /// Script lines that log in to the stand-in over http as the default connection.
        /// </summary>
        public string Connect
        {
            get
            {
                // Each read builds a fresh credential and login line. -NoSsl selects http, and
                // assigning to $null keeps the returned handle out of the script's Output.
                return "$cred = New-Object System.Management.Automation.PSCredential('admin', (ConvertTo-SecureString 'password' -AsPlainText -Force))\n" +
                    "$null = Connect-Imc -Name 127.0.0.1 -Port " + server.Port + " -NoSsl -Credential $cred\n";
            }
        }

        /// <summary>
        /// Runs the script with two default connections, to 127.0.0.1 and 127.0.0.2, and turns
        /// multiple default connections off again afterwards.
        /// </summary>
        public Result RunOnBoth(string script)
        {
            return Run("$null = Set-ImcPowerToolConfiguration -SupportMultipleDefaultImc $true\ntry\n{\n" + Connect + Connect.Replace("127.0.0.1", "127.0.0.2") +
                script + "\n}\nfinally\n{\n$null = Set-ImcPowerToolConfiguration -SupportMultipleDefaultImc $false\n}");
        }

        /// <summary>
        /// Runs the script in a new runspace that has the module imported.
        /// </summary>
        public Result Run(string script)
        {
            return RunScript(script);
        }

        public static Result RunScript(string script)
        {
            // Each call gets a new session state and runspace, so no variable from an earlier
            // script is visible and every script must log in itself.
            InitialSessionState state = InitialSessionState.CreateDefault2();
            // Importing the assembly that defines ImcHandle loads the module's cmdlets as a binary
            // module.
            state.ImportPSModule(new string[] { typeof(ImcHandle).Assembly.Location });
            using (PowerShell shell = PowerShell.Create(state))
            {
                Result result = new Result();
                shell.AddScript(script);
                try
                {
                    // Invoke returns the objects that were written to the pipeline;
                    // non-terminating errors do not throw and are read from the streams below.
                    result.Output = shell.Invoke();
                }
                catch (RuntimeException e)
                {
                    // A terminating error ends up in Errors with an empty Output, so Objects can
                    // still be enumerated and tests assert on the message instead of catching an
                    // exception.
                    result.Output = new Collection<PSObject>();
                    result.Errors.Add(e.Message);
                }
                foreach (ErrorRecord error in shell.Streams.Error)
                {
                    // ErrorRecord.ToString gives the error message text, which is what tests match
                    // with StartsWith or Contains.
                    result.Errors.Add(error.ToString());
                }
                foreach (WarningRecord warning in shell.Streams.Warning)
                {
                    result.Warnings.Add(warning.Message);
                }
                foreach (VerboseRecord verbose in shell.Streams.Verbose)
                {
                    result.Verbose.Add(verbose.Message);
                }
                result.Progress.AddRange(shell.Streams.Progress);
                return result;
            }
        }

        public void Dispose()
        {
            server.Dispose();
        }

        /// <summary>
        /// What a script wrote.
        /// </summary>
        public sealed class Result
        {
            /// <summary>
            /// RunScript sets Output on both the success path and the catch path.
            /// </summary>
            public Collection<PSObject> Output;
            public List<string> Errors = new List<string>();
            public List<string> Warnings = new List<string>();
            public List<string> Verbose = new List<string>();
            public List<ProgressRecord> Progress = new List<ProgressRecord>();

            public List<object> Objects
            {
                get
                {
                    List<object> objects = new List<object>();
                    foreach (PSObject item in Output)
                    {
                        // Null pipeline entries stay null, and every other entry is unwrapped to
                        // its .NET object, so tests can cast to ManagedObject or compare plain
                        // strings.
                        objects.Add(item == null ? null : item.BaseObject);
                    }
                    return objects;
                }
            }
        }
    }

    /// <summary>
    /// Every class marked [Collection("controller")] receives this same ControllerFixture instance,
    /// so the server starts once for all of them.
    /// </summary>
    [CollectionDefinition("controller")]
    public class ControllerCollection : ICollectionFixture<ControllerFixture>
    {
    }
}
