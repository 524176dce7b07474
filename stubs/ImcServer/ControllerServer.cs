// Stand-in for the Calranex IMC controller (a device), written for tests and tries.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

namespace ImcServer
{
    /// <summary>
    /// A stand-in controller: answers the XML API on POST /nuova over http and https, on one port of every address.
    /// </summary>
    public sealed class ControllerServer : IDisposable
    {
        private static readonly Lazy<X509Certificate2> certificate = new Lazy<X509Certificate2>(CreateCertificate);

        private readonly ControllerSettings settings;
        private readonly ObjectTree tree;
        private readonly HashSet<string> sessions;
        private readonly object sync;
        private readonly List<TcpListener> listeners;
        private readonly HashSet<TcpClient> clients;
        private bool disposed;

        public ControllerServer(ControllerSettings settings)
        {
            this.settings = settings;
            string directory = string.IsNullOrEmpty(settings.DataDirectory)
                ? System.IO.Path.Combine(AppContext.BaseDirectory, "data")
                : settings.DataDirectory;
            tree = ObjectTree.Load(directory);
            sessions = new HashSet<string>(StringComparer.Ordinal);
            sync = new object();
            listeners = new List<TcpListener>();
            clients = new HashSet<TcpClient>();
            Version = settings.Version;
        }

        /// <summary>The port the server listens on, once started.</summary>
        public int Port { get; private set; }

        /// <summary>The number of live login sessions.</summary>
        public int SessionCount
        {
            get
            {
                lock (sync)
                {
                    return sessions.Count;
                }
            }
        }

        /// <summary>The outVersion reported on login.</summary>
        public string Version { get; set; }

        /// <summary>The current value of an attribute of the object at dn, or null.</summary>
        public string Find(string dn, string attribute)
        {
            lock (sync)
            {
                XElement found = tree.Find(dn);
                return found == null ? null : (string)found.Attribute(attribute);
            }
        }

        /// <summary>Listens on every address; a port of 0 picks one free on all of them.</summary>
        public void Start()
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    Bind();
                    break;
                }
                catch (SocketException) when (settings.Port == 0 && attempt < 10)
                {
                    StopListeners();
                }
            }
            foreach (TcpListener listener in listeners)
            {
                Task accepting = AcceptAsync(listener);
            }
        }

        /// <summary>Stops listening and drops the open connections.</summary>
        public void Dispose()
        {
            lock (clients)
            {
                disposed = true;
                foreach (TcpClient client in clients)
                {
                    client.Dispose();
                }
                clients.Clear();
            }
            StopListeners();
        }

        private void Bind()
        {
            int chosen = settings.Port;
            foreach (string address in settings.Addresses)
            {
                TcpListener listener = new TcpListener(IPAddress.Parse(address), chosen);
                listeners.Add(listener);
                listener.Start();
                chosen = ((IPEndPoint)listener.LocalEndpoint).Port;
            }
            Port = chosen;
        }

        private void StopListeners()
        {
            foreach (TcpListener listener in listeners)
            {
                listener.Stop();
            }
            listeners.Clear();
        }

        private async Task AcceptAsync(TcpListener listener)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync();
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                lock (clients)
                {
                    if (disposed)
                    {
                        client.Dispose();
                        return;
                    }
                    clients.Add(client);
                }
                Task serving = ServeAsync(client);
            }
        }

        private async Task ServeAsync(TcpClient client)
        {
            try
            {
                await HttpConnection.ServeAsync(client, certificate.Value, Process);
            }
            catch (Exception)
            {
            }
            finally
            {
                lock (clients)
                {
                    clients.Remove(client);
                }
                client.Dispose();
            }
        }

        private static X509Certificate2 CreateCertificate()
        {
            using (RSA key = RSA.Create(2048))
            {
                CertificateRequest request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
                names.AddDnsName("localhost");
                names.AddIpAddress(IPAddress.Loopback);
                request.CertificateExtensions.Add(names.Build());
                using (X509Certificate2 created = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(5)))
                {
                    return X509CertificateLoader.LoadPkcs12(created.Export(X509ContentType.Pfx), null);
                }
            }
        }

        private string Process(string body)
        {
            XElement request = null;
            try
            {
                request = XElement.Parse(body);
                lock (sync)
                {
                    return Invoke(request.Name.LocalName, (string)request.Attribute("cookie"), request).ToString(SaveOptions.DisableFormatting);
                }
            }
            catch (XmlException e)
            {
                return Failure(null, new ApiException(101, "Malformed XML: " + e.Message));
            }
            catch (ApiException e)
            {
                return Failure(request, e);
            }
        }

        private static string Failure(XElement request, ApiException e)
        {
            XElement answer = request == null ? new XElement("error", new XAttribute("response", "yes")) : Reply(request, null, "cookie", "response");
            answer.SetAttributeValue("errorCode", e.Code);
            answer.SetAttributeValue("invocationResult", "unidentified-fail");
            answer.SetAttributeValue("errorDescr", e.Message);
            return answer.ToString(SaveOptions.DisableFormatting);
        }

        private static XElement Reply(XElement request, XElement content, params string[] names)
        {
            XElement answer = new XElement(request.Name.LocalName, content);
            foreach (string name in names)
            {
                answer.SetAttributeValue(name, name == "response" ? "yes" : (string)request.Attribute(name));
            }
            return answer;
        }

        private XElement Invoke(string method, string cookie, XElement request)
        {
            if (method == "aaaLogin")
            {
                return Login(request);
            }
            if (cookie == null || !sessions.Contains(cookie))
            {
                throw new ApiException(552, "Authorization required");
            }
            bool hierarchical = IsTrue((string)request.Attribute("inHierarchical"));
            string classId = (string)request.Attribute("classId");
            switch (method)
            {
                case "aaaLogout":
                    sessions.Remove((string)request.Attribute("inCookie") ?? cookie);
                    return new XElement(method, new XAttribute("cookie", ""), new XAttribute("response", "yes"), new XAttribute("outStatus", "success"));
                case "configResolveClass":
                    Func<XElement, bool> filter = ReadFilter(request);
                    return Reply(request, Configs(tree.OfClass(classId).Where(filter), hierarchical), "cookie", "response", "classId");
                case "configResolveDn":
                    XElement found = tree.Find((string)request.Attribute("dn"));
                    return Reply(request, new XElement("outConfig", found == null ? null : ObjectTree.Copy(found, hierarchical)), "dn", "cookie", "response");
                case "configResolveChildren":
                    XElement parent = tree.Find((string)request.Attribute("inDn"));
                    IEnumerable<XElement> children = parent == null ? Enumerable.Empty<XElement>() : parent.Elements()
                        .Where(c => string.IsNullOrEmpty(classId) || string.Equals(c.Name.LocalName, classId, StringComparison.Ordinal));
                    return Reply(request, Configs(children, hierarchical), "cookie", "response", "classId");
                case "configConfMo":
                    return Reply(request, new XElement("outConfig", ObjectTree.Copy(ConfMo(request), hierarchical)), "dn", "cookie", "response");
                default:
                    throw new ApiException(101, "Unknown method " + method);
            }
        }

        private static XElement Configs(IEnumerable<XElement> objects, bool hierarchical)
        {
            return new XElement("outConfigs", objects.Select(o => ObjectTree.Copy(o, hierarchical)));
        }

        private XElement Login(XElement request)
        {
            if ((string)request.Attribute("inName") != settings.User || (string)request.Attribute("inPassword") != settings.Password)
            {
                throw new ApiException(551, "Authentication failed");
            }
            string cookie = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + "/" + Guid.NewGuid().ToString();
            sessions.Add(cookie);
            return new XElement("aaaLogin", new XAttribute("response", "yes"), new XAttribute("outCookie", cookie),
                new XAttribute("outRefreshPeriod", "600"), new XAttribute("outPriv", "admin"), new XAttribute("outVersion", Version));
        }

        private Func<XElement, bool> ReadFilter(XElement request)
        {
            XElement inFilter = request.Element("inFilter");
            List<XElement> filters = inFilter == null ? new List<XElement>() : inFilter.Elements().ToList();
            if (filters.Count > 1)
            {
                throw new ApiException(101, "inFilter takes exactly one filter");
            }
            return filters.Count == 0 ? new Func<XElement, bool>(o => true) : Filters.Build(filters[0], settings.MaxFilterComponents);
        }

        private XElement ConfMo(XElement request)
        {
            XElement inConfig = request.Element("inConfig");
            XElement config = inConfig == null ? null : inConfig.Elements().FirstOrDefault();
            string dn = (string)request.Attribute("dn");
            if (config == null || string.IsNullOrEmpty(dn))
            {
                throw new ApiException(101, "configConfMo needs a dn and an object in inConfig");
            }
            XElement target = tree.Find(dn) ?? tree.Create(dn, config.Name.LocalName);
            if (target == null)
            {
                throw new ApiException(101, "The parent of " + dn + " does not exist");
            }
            foreach (XAttribute attribute in config.Attributes())
            {
                if (attribute.Name != "dn" && attribute.Name != "status")
                {
                    target.SetAttributeValue(attribute.Name, attribute.Value);
                }
            }
            return target;
        }

        private static bool IsTrue(string value)
        {
            return string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) || string.Equals(value, "yes", StringComparison.OrdinalIgnoreCase);
        }
    }
}
