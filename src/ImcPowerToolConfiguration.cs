/*
 * Provides a process-wide settings object and the cmdlets that read and change it. The version and
 * install directory are computed once from the executing assembly. The multiple-default flag is a
 * static field, and the certificate action is read from ServerCertificateHandling, so every
 * PowerToolConfiguration instance is a live view of shared state. The Get cmdlet emits such a
 * view. The Set cmdlet applies only the parameters actually supplied, each gated by ShouldProcess,
 * then emits a view of the resulting state.
 */
using System;
using System.Management.Automation;
using System.Reflection;
using Calranex.Imc.Properties;
using System.IO;

namespace Calranex.Imc.Cmdlets
{
    public class PowerToolConfiguration
    {
        /// <summary>
        /// Read once, at type initialization, from the executing assembly's name.
        /// </summary>
        internal readonly static Version version = 
                                Assembly.GetExecutingAssembly().GetName().Version;
        /// <summary>
        /// CodeBase is a URI whose path is percent-encoded, so it is unescaped before taking the
        /// directory; for example, a space stored as %20 becomes a space again.
        /// </summary>
        internal readonly static string installDir =
            Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(Assembly.GetExecutingAssembly().CodeBase).Path));
        /// <summary>
        /// Static, so the value lasts for the process and every instance sees it; the Set cmdlet
        /// writes this field directly. Starts false.
        /// </summary>
        internal static bool supportMultipleDefaultImc = false;

        public Version Version
        {
            get
            {
                return version;
            }
        }

        public string InstallDir
        {
            get
            {
                return installDir;
            }
        }

        /// <summary>
        /// Setting this on any instance changes the shared static value for all instances.
        /// </summary>
        public bool SupportMultipleDefaultImc
        {
            get
            {
                return supportMultipleDefaultImc;
            }
            set
            {
                supportMultipleDefaultImc = value;
            }
        }

        /// <summary>
        /// Read-only here; the Set cmdlet changes it by writing ServerCertificateHandling directly.
        /// </summary>
        public InvalidCertificateHandling InvalidCertificateAction
        {
            get
            {
                return ServerCertificateHandling.InvalidCertificateAction;
            }
        }
    }

    [Cmdlet(VerbsCommon.Get, "ImcPowerToolConfiguration")]
    [OutputType(typeof(PowerToolConfiguration), typeof(ManagedObject))]
    public class GetImcPowerToolConfiguration : PSCmdlet
    {
        const string VERB = VerbsCommon.Get;
        const string NOUN = "ImcPowerToolConfiguration";

        protected override void ProcessRecord()
        {
            // The properties read static state, so the emitted object shows current values
            // whenever it is read.
            PowerToolConfiguration cfg = new PowerToolConfiguration();
            WriteObject(cfg);
        }
    }

    [Cmdlet(VerbsCommon.Set, "ImcPowerToolConfiguration", SupportsShouldProcess = true)]
    public class SetImcPowerToolConfiguration : PSCmdlet
    {
        const string VERB = VerbsCommon.Set;
        const string NOUN = "ImcPowerToolConfiguration";

        public const string PARAM_SUPPORT_MULTIPLE_DEFAULT_IMC = "SupportMultipleDefaultImc";
        public const string PARAM_INVALID_CERTIFICATE_ACTION = "InvalidCertificateAction";
        public const string PARAM_FORCE = "Force";

        #region Cmdlet Parameters

        /// <summary>
        /// A bool or enum default cannot be told apart from an unsupplied value, so ProcessRecord
        /// checks BoundParameters rather than these fields.
        /// </summary>
        bool supportMultipleDefaultImc;
        InvalidCertificateHandling invalidCertificateAction;
        SwitchParameter force;
        bool yesToAll, noToAll;

        [Parameter]
        public bool SupportMultipleDefaultImc
        {
            get
            {
                return supportMultipleDefaultImc;
            }
            set
            {
                supportMultipleDefaultImc = value;
            }
        }

        [Parameter]
        public InvalidCertificateHandling InvalidCertificateAction
        {
            get 
            { 
                return invalidCertificateAction;
            }
            set
            { 
                invalidCertificateAction = value;
            }
        }
  
        [Parameter]
        public SwitchParameter Force
        {
            get { return force; }
            set { force = value; }
        }
 
        #endregion

        protected override void ProcessRecord()
        {
            // Runs only when the parameter was given, and ShouldProcess lets -WhatIf or a declined
            // -Confirm skip it.
            if (MyInvocation.BoundParameters.ContainsKey(PARAM_SUPPORT_MULTIPLE_DEFAULT_IMC) &&
                ShouldProcess(PARAM_SUPPORT_MULTIPLE_DEFAULT_IMC + " = " + supportMultipleDefaultImc))
            {
                // Cleanup happens only on a change from true to false; turning the flag on, or
                // setting the same value, just stores it.
                if (PowerToolConfiguration.supportMultipleDefaultImc && !supportMultipleDefaultImc)
                {
                    // The session variable may hold an array or a single handle, and both become
                    // an array; any other value leaves DefaultImc null, so nobody is logged out.
                    PSVariable v = SessionState.PSVariable.Get(Resources.DefaultImc);
                    ImcHandle[] DefaultImc = null;
                    if (v != null)
                    {
                        if (v.Value is ImcHandle[])
                        {
                            DefaultImc = v.Value as ImcHandle[];
                        }
                        else
                        {
                            if (v.Value is ImcHandle)
                            {
                                DefaultImc = new ImcHandle[1] { v.Value as ImcHandle };
                            }
                        }
                    }
                    if (DefaultImc != null)
                    {
                        // The last element is kept as the latest login. For example, [a, b, c]
                        // logs out a and b and stores [c]. A one-element array is left unchanged.
                        if (DefaultImc.Length > 1)
                        {
                            WriteWarning(String.Format("Retaining the latest login:{0}. Logging out of the rest.",
                                DefaultImc[DefaultImc.Length - 1].Imc));
                            for (int i = 0; i < DefaultImc.Length - 1; i++)
                            {
                                WriteVerbose(String.Format("Logging out of {0}. ", DefaultImc[i].Imc));
                                DefaultImc[i].Logout(null);
                            }
                            SessionState.PSVariable.Set(Resources.DefaultImc, new ImcHandle[1] { DefaultImc[DefaultImc.Length - 1] });
                        }
                    }
                }
                // Stored even when the variable was absent or held one handle.
                PowerToolConfiguration.supportMultipleDefaultImc = supportMultipleDefaultImc;
            }

            // This block is independent of the first, so one call can change both settings.
            if (MyInvocation.BoundParameters.ContainsKey(PARAM_INVALID_CERTIFICATE_ACTION) &&
                ShouldProcess(PARAM_INVALID_CERTIFICATE_ACTION + " = " + invalidCertificateAction))
            {
                ServerCertificateHandling.InvalidCertificateAction = invalidCertificateAction;
            }
            // Emitted even when nothing was changed or every ShouldProcess was declined.
            WriteObject(new PowerToolConfiguration());
        }
    }
}
