using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Calranex.Imc
{
    /// <summary>
    /// What to do with a server certificate that does not validate.
    /// </summary>
    public enum InvalidCertificateHandling
    {
        Fail,
        Ignore
    }

    /// <summary>
    /// Holds the module's answer to invalid server certificates and installs the matching
    /// certificate check for every web request the module makes.
    /// </summary>
    public static class ServerCertificateHandling
    {
        private static InvalidCertificateHandling invalidCertificateAction = InvalidCertificateHandling.Fail;

        public static InvalidCertificateHandling InvalidCertificateAction
        {
            get { return invalidCertificateAction; }
            set
            {
                invalidCertificateAction = value;
                ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
            }
        }

        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None || invalidCertificateAction == InvalidCertificateHandling.Ignore;
        }
    }
}
