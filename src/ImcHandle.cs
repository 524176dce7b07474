using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace Calranex.Imc
{
    /// <summary>
    /// The controller refused a login; carries the error code and description it sent.
    /// </summary>
    public class ImcLoginException : Exception
    {
        private int errorCode;
        private string errorDescription;

        public ImcLoginException(int errorCode, string errorDescription)
            : base(errorDescription)
        {
            this.errorCode = errorCode;
            this.errorDescription = errorDescription;
        }

        public int ErrorCode
        {
            get { return errorCode; }
        }

        public string ErrorDescription
        {
            get { return errorDescription; }
        }
    }

    /// <summary>
    /// A session with one controller: the login cookie, where the controller is, and how to post
    /// XML API requests to it.
    /// </summary>
    public class ImcHandle
    {
        private const int SaltSize = 16;
        private const int NonceSize = 12;
        private const int TagSize = 16;
        private const int KeyIterations = 100000;

        private WebProxy proxy;
        private string name;
        private string userName;
        private SecureString password;
        private bool noSsl;
        private UInt16 port = 443;
        private string cookie;
        private ImcVersion version;
        private string virtualIpv4Address;
        private bool transactionInProgress;
        private bool promptOnCompleteTransaction = true;

        public ImcHandle()
        {
        }

        public ImcHandle(WebProxy proxy)
        {
            this.proxy = proxy;
        }

        public string Name
        {
            get { return name; }
        }

        public string Imc
        {
            get { return name; }
        }

        public string UserName
        {
            get { return userName; }
        }

        public bool NoSsl
        {
            get { return noSsl; }
        }

        public UInt16 Port
        {
            get { return port; }
        }

        public ImcVersion Version
        {
            get { return version; }
        }

        public string VirtualIpv4Address
        {
            get { return virtualIpv4Address; }
        }

        public bool TransactionInProgress
        {
            get { return transactionInProgress; }
        }

        public bool PromptOnCompleteTransaction
        {
            get { return promptOnCompleteTransaction; }
            set { promptOnCompleteTransaction = value; }
        }

        /// <summary>
        /// Logs in; false when the controller answered without a session, and an
        /// ImcLoginException when it refused the credentials.
        /// </summary>
        public bool Login(string name, string userName, SecureString password, bool noSsl, UInt16? port, Action<string> dumpXml)
        {
            this.name = name;
            this.userName = userName;
            this.password = password;
            this.noSsl = noSsl;
            this.port = port.HasValue ? port.Value : (UInt16)(noSsl ? 80 : 443);
            virtualIpv4Address = ResolveIpv4Address(name);

            XmlElement response = Post(String.Format("<aaaLogin inName=\"{0}\" inPassword=\"{1}\" />",
                SecurityElement.Escape(userName), SecurityElement.Escape(Utils.ConvertToUnsecureString(password))), dumpXml);
            int errorCode;
            if (Int32.TryParse(response.GetAttribute("errorCode"), out errorCode) && errorCode != 0)
            {
                throw new ImcLoginException(errorCode, response.GetAttribute("errorDescr"));
            }
            if (String.IsNullOrEmpty(response.GetAttribute("outCookie")))
            {
                return false;
            }
            cookie = response.GetAttribute("outCookie");
            version = new ImcVersion(response.GetAttribute("outVersion"));
            return true;
        }

        public void Logout(Action<string> dumpXml)
        {
            if (cookie != null)
            {
                string loggedIn = SecurityElement.Escape(cookie);
                cookie = null;
                Post(String.Format("<aaaLogout cookie=\"{0}\" inCookie=\"{0}\" />", loggedIn), dumpXml);
            }
        }

        public void StartTransaction(Action<string> dumpXml)
        {
            transactionInProgress = true;
        }

        /// <summary>
        /// Posts the document as it is, with this session's cookie where it carries none, and
        /// returns the controller's answer.
        /// </summary>
        public string XmlRawQuery(string xml, Action<string> dumpXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            if (cookie != null && String.IsNullOrEmpty(doc.DocumentElement.GetAttribute("cookie")))
            {
                doc.DocumentElement.SetAttribute("cookie", cookie);
            }
            return Post(doc.DocumentElement.OuterXml, dumpXml).OuterXml;
        }

        /// <summary>
        /// Posts one method element with this session's cookie and returns the answer.
        /// </summary>
        internal XmlElement Invoke(XmlElement method, Action<string> dumpXml)
        {
            method.SetAttribute("cookie", cookie ?? String.Empty);
            return Post(method.OuterXml, dumpXml);
        }

        private XmlElement Post(string request, Action<string> dumpXml)
        {
            Dump(dumpXml, Regex.Replace(request, "inPassword=\"[^\"]*\"", "inPassword=\"*****\""));
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(String.Format("{0}://{1}:{2}/nuova", noSsl ? "http" : "https", name, port));
            webRequest.Method = "POST";
            webRequest.ContentType = "text/xml";
            if (proxy != null)
            {
                webRequest.Proxy = proxy;
            }
            byte[] body = Encoding.UTF8.GetBytes(request);
            using (Stream requestStream = webRequest.GetRequestStream())
            {
                requestStream.Write(body, 0, body.Length);
            }
            string answer;
            using (WebResponse webResponse = webRequest.GetResponse())
            using (StreamReader reader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8))
            {
                answer = reader.ReadToEnd();
            }
            Dump(dumpXml, answer);
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(answer);
            return doc.DocumentElement;
        }

        private static void Dump(Action<string> dumpXml, string xml)
        {
            if (dumpXml != null)
            {
                dumpXml(xml);
            }
        }

        private static string ResolveIpv4Address(string name)
        {
            IPAddress address;
            if (IPAddress.TryParse(name, out address))
            {
                return address.ToString();
            }
            try
            {
                foreach (IPAddress resolved in Dns.GetHostAddresses(name))
                {
                    if (resolved.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return resolved.ToString();
                    }
                }
            }
            catch (SocketException)
            {
            }
            return null;
        }

        /// <summary>
        /// Encrypts the handle's password under key, bound to its name, user, ssl flag and port.
        /// </summary>
        public static string Encrypt(ImcHandle handle, SecureString key)
        {
            byte[] salt = RandomNumberGenerator.GetBytes(SaltSize);
            byte[] nonce = RandomNumberGenerator.GetBytes(NonceSize);
            byte[] plain = Encoding.UTF8.GetBytes(Utils.ConvertToUnsecureString(handle.password));
            byte[] sealedData = new byte[SaltSize + NonceSize + TagSize + plain.Length];
            using (AesGcm aes = new AesGcm(DeriveKey(key, salt), TagSize))
            {
                aes.Encrypt(nonce, plain, new Span<byte>(sealedData, SaltSize + NonceSize + TagSize, plain.Length),
                    new Span<byte>(sealedData, SaltSize + NonceSize, TagSize), Binding(handle.name, handle.userName, handle.noSsl, handle.port));
            }
            Buffer.BlockCopy(salt, 0, sealedData, 0, SaltSize);
            Buffer.BlockCopy(nonce, 0, sealedData, SaltSize, NonceSize);
            return Convert.ToBase64String(sealedData);
        }

        /// <summary>
        /// Reverses Encrypt; null when the key or any of the bound values differ.
        /// </summary>
        public static SecureString Decrypt(string name, string userName, bool noSsl, UInt16 port, SecureString encrypted, SecureString key)
        {
            try
            {
                byte[] sealedData = Convert.FromBase64String(Utils.ConvertToUnsecureString(encrypted));
                int length = sealedData.Length - SaltSize - NonceSize - TagSize;
                if (length < 0)
                {
                    return null;
                }
                byte[] salt = new byte[SaltSize];
                Buffer.BlockCopy(sealedData, 0, salt, 0, SaltSize);
                byte[] plain = new byte[length];
                using (AesGcm aes = new AesGcm(DeriveKey(key, salt), TagSize))
                {
                    aes.Decrypt(new ReadOnlySpan<byte>(sealedData, SaltSize, NonceSize), new ReadOnlySpan<byte>(sealedData, SaltSize + NonceSize + TagSize, length),
                        new ReadOnlySpan<byte>(sealedData, SaltSize + NonceSize, TagSize), plain, Binding(name, userName, noSsl, port));
                }
                SecureString password = new SecureString();
                foreach (char c in Encoding.UTF8.GetString(plain))
                {
                    password.AppendChar(c);
                }
                password.MakeReadOnly();
                return password;
            }
            catch (FormatException)
            {
                return null;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        private static byte[] DeriveKey(SecureString key, byte[] salt)
        {
            return Rfc2898DeriveBytes.Pbkdf2(Utils.ConvertToUnsecureString(key), salt, KeyIterations, HashAlgorithmName.SHA256, 32);
        }

        private static byte[] Binding(string name, string userName, bool noSsl, UInt16 port)
        {
            return Encoding.UTF8.GetBytes(String.Join("\n", name, userName, noSsl ? "nossl" : "ssl", port.ToString()));
        }
    }
}
