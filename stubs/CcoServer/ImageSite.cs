// Stands in for the vendor's image locator and download site, written for tests and tries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace CcoServer
{
    /// <summary>
    /// The vendor's site as the cmdlets reach it through their proxy: an HTTP proxy on 127.0.0.1 that takes
    /// CONNECT www.vendor.example:443 and then serves TLS itself (self-signed certificate), answering the
    /// image locator and the image downloads behind HTTP Basic credentials. It never connects anywhere.
    /// </summary>
    public sealed class ImageSite : IDisposable
    {
        public const string Host = "www.vendor.example";
        public const string LocatorPath = "/cgi-bin/front.x/ida/locator/locator.pl";
        public const string DownloadPath = "/download/";

        private static readonly Lazy<X509Certificate2> certificate = new Lazy<X509Certificate2>(CreateCertificate);

        private readonly CcoSettings settings;
        private readonly Dictionary<uint, CcoProduct> products;
        private readonly Dictionary<string, CcoImageFile> images;
        private readonly Dictionary<string, byte[]> contents;
        private readonly HashSet<TcpClient> clients;
        private TcpListener listener;
        private int port;
        private int requestCount;
        private int corruptNextDownload;
        private bool disposed;

        public ImageSite(CcoSettings settings)
        {
            this.settings = settings;
            products = new Dictionary<uint, CcoProduct>();
            foreach (CcoProduct product in settings.Products)
            {
                products[product.Id] = product;
            }
            images = new Dictionary<string, CcoImageFile>(StringComparer.Ordinal);
            contents = new Dictionary<string, byte[]>(StringComparer.Ordinal);
            foreach (CcoImageFile image in settings.Images)
            {
                images[image.Name] = image;
                contents[image.Name] = Generate(image.Name, image.Size);
            }
            clients = new HashSet<TcpClient>();
        }

        /// <summary>The port of the proxy, once started.</summary>
        public int Port
        {
            get { return port; }
        }

        /// <summary>Every request received: CONNECT and the requests inside the tunnel.</summary>
        public int RequestCount
        {
            get { return Volatile.Read(ref requestCount); }
        }

        /// <summary>When set, the next image download sends one byte changed; it then clears itself.</summary>
        public bool CorruptNextDownload
        {
            get { return Volatile.Read(ref corruptNextDownload) != 0; }
            set { Volatile.Write(ref corruptNextDownload, value ? 1 : 0); }
        }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, settings.Port);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task accepting = AcceptAsync();
        }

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
            if (listener != null)
            {
                listener.Stop();
            }
        }

        private async Task AcceptAsync()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync();
                }
                catch (Exception)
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
                using (NetworkStream network = client.GetStream())
                {
                    HttpReader proxyReader = new HttpReader(network);
                    HttpRequest connect = await proxyReader.ReadRequestAsync();
                    if (connect == null)
                    {
                        return;
                    }
                    Interlocked.Increment(ref requestCount);
                    // Unlike a general HTTP proxy, this answers any method but CONNECT with 501
                    // and a CONNECT to any other host or port with 502. Nothing is ever forwarded.
                    if (connect.Method != "CONNECT")
                    {
                        await WriteAsync(network, "501 Not Implemented", "text/plain", Encoding.ASCII.GetBytes("Only CONNECT is served"), false, null);
                        return;
                    }
                    if (!string.Equals(connect.Target, Host + ":443", StringComparison.OrdinalIgnoreCase))
                    {
                        await WriteAsync(network, "502 Bad Gateway", "text/plain", Encoding.ASCII.GetBytes("Unknown host " + connect.Target), false, null);
                        return;
                    }
                    byte[] established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
                    await network.WriteAsync(established, 0, established.Length);
                    using (SslStream secure = new SslStream(network, true))
                    {
                        // The tunnel ends here, not at the real host: the certificate is
                        // self-signed for the one host name, so a client has to be set to accept
                        // it.
                        await secure.AuthenticateAsServerAsync(certificate.Value, false, false);
                        HttpReader reader = new HttpReader(secure);
                        while (await ServeRequestAsync(reader, secure))
                        {
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidDataException)
            {
            }
            catch (System.Security.Authentication.AuthenticationException)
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

        private async Task<bool> ServeRequestAsync(HttpReader reader, Stream stream)
        {
            HttpRequest request = await reader.ReadRequestAsync();
            if (request == null)
            {
                return false;
            }
            Interlocked.Increment(ref requestCount);
            bool keepAlive = request.KeepAlive;
            if (request.Body == null)
            {
                await WriteAsync(stream, "400 Bad Request", "text/plain", Encoding.ASCII.GetBytes("Bad request"), false, null);
                return false;
            }
            string path = request.Target.Split('?')[0];
            if (!Authorized(request))
            {
                // Credentials are checked by the site as HTTP Basic, with a 401 inside the tunnel;
                // the proxy itself asks for none, so it never sends 407.
                await WriteAsync(stream, "401 Unauthorized", "text/plain", Encoding.ASCII.GetBytes("Authorization required"), keepAlive,
                    "WWW-Authenticate: Basic realm=\"" + Host + "\"\r\n");
            }
            else if (request.Method == "POST" && path == LocatorPath)
            {
                byte[] answer;
                try
                {
                    answer = Encoding.UTF8.GetBytes(Locate(Encoding.UTF8.GetString(request.Body)));
                }
                catch (Exception e)
                {
                    await WriteAsync(stream, "400 Bad Request", "text/plain", Encoding.UTF8.GetBytes(e.Message), false, null);
                    return false;
                }
                await WriteAsync(stream, "200 OK", "text/xml; charset=utf-8", answer, keepAlive, null);
            }
            else if (request.Method == "GET" && path.StartsWith(DownloadPath, StringComparison.Ordinal)
                && contents.ContainsKey(path.Substring(DownloadPath.Length)))
            {
                byte[] content = contents[path.Substring(DownloadPath.Length)];
                // Exchange reads and clears the flag in one step, so only the first download to
                // get here, on any connection, is altered. The middle byte is flipped in a copy,
                // and the checksums the locator lists stay those of the unchanged content.
                if (Interlocked.Exchange(ref corruptNextDownload, 0) != 0)
                {
                    content = (byte[])content.Clone();
                    content[content.Length / 2] ^= 0xff;
                }
                await WriteAsync(stream, "200 OK", "application/octet-stream", content, keepAlive, null);
            }
            else
            {
                await WriteAsync(stream, "404 Not Found", "text/plain", Encoding.ASCII.GetBytes("Not found"), keepAlive, null);
            }
            return keepAlive;
        }

        private bool Authorized(HttpRequest request)
        {
            string header;
            if (!request.Headers.TryGetValue("Authorization", out header) || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            string pair;
            try
            {
                pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            }
            catch (FormatException)
            {
                return false;
            }
            return pair == settings.User + ":" + settings.Password;
        }

        /// <summary>Answers a locator form (inputXML=&lt;locator&gt;...) with the images of each product id asked for.</summary>
        private string Locate(string form)
        {
            string inputXml = null;
            foreach (string field in form.Split('&'))
            {
                int equals = field.IndexOf('=');
                if (equals > 0 && WebUtility.UrlDecode(field.Substring(0, equals)) == "inputXML")
                {
                    inputXml = WebUtility.UrlDecode(field.Substring(equals + 1));
                }
            }
            if (inputXml == null)
            {
                throw new InvalidDataException("inputXML is missing");
            }
            XElement input = XDocument.Parse(inputXml).Root;
            if (input.Name.LocalName != "locator" || input.Element("input") == null)
            {
                throw new InvalidDataException("Not a locator request");
            }
            XElement output = new XElement("output");
            foreach (XElement concept in input.Element("input").Elements("mdfConcept"))
            {
                uint id;
                if (!uint.TryParse((string)concept.Attribute("id"), out id))
                {
                    throw new InvalidDataException("Bad mdfConcept id");
                }
                CcoProduct product;
                products.TryGetValue(id, out product);
                XElement answer = new XElement("mdfConcept", new XAttribute("id", id), new XAttribute("name", product == null ? "" : product.Name));
                if (product != null)
                {
                    foreach (string name in product.Images)
                    {
                        answer.Add(Describe(images[name]));
                    }
                }
                output.Add(answer);
            }
            XDocument document = new XDocument(new XDeclaration("1.0", "UTF-8", null), new XElement("locator", output));
            return document.Declaration + document.ToString(SaveOptions.DisableFormatting);
        }

        private XElement Describe(CcoImageFile image)
        {
            byte[] content = contents[image.Name];
            return new XElement("image",
                Property("imageName", image.Name),
                Property("version", image.Version),
                Property("url", "https://" + Host + DownloadPath + image.Name),
                Property("size", content.Length.ToString()),
                Property("fileDescription", image.Description),
                new XElement("property", new XAttribute("name", "checksum"), new XAttribute("type", "md5"),
                    new XAttribute("value", Convert.ToHexStringLower(MD5.HashData(content)))),
                new XElement("property", new XAttribute("name", "checksum"), new XAttribute("type", "sha512"),
                    new XAttribute("value", Convert.ToHexStringLower(SHA512.HashData(content)))));
        }

        private static XElement Property(string name, string value)
        {
            return new XElement("property", new XAttribute("name", name), new XAttribute("value", value));
        }

        /// <summary>
        /// Image bytes are not real files: they are SHA-256 hashes of the name's UTF-8 bytes
        /// followed by a 4-byte counter (0, 1, ...), joined and cut to size, so the same name and
        /// size always give the same content.
        /// </summary>
        private static byte[] Generate(string name, int size)
        {
            byte[] content = new byte[size];
            byte[] seed = Encoding.UTF8.GetBytes(name);
            byte[] block = new byte[seed.Length + 4];
            Array.Copy(seed, block, seed.Length);
            for (int offset = 0, counter = 0; offset < size; counter++)
            {
                BitConverter.TryWriteBytes(new Span<byte>(block, seed.Length, 4), counter);
                byte[] hash = SHA256.HashData(block);
                int count = Math.Min(hash.Length, size - offset);
                Array.Copy(hash, 0, content, offset, count);
                offset += count;
            }
            return content;
        }

        private static async Task WriteAsync(Stream stream, string status, string contentType, byte[] body, bool keepAlive, string extraHeaders)
        {
            string head = "HTTP/1.1 " + status + "\r\nContent-Type: " + contentType + "\r\nContent-Length: " + body.Length
                + "\r\n" + (extraHeaders ?? "") + "Connection: " + (keepAlive ? "keep-alive" : "close") + "\r\n\r\n";
            byte[] headBytes = Encoding.ASCII.GetBytes(head);
            await stream.WriteAsync(headBytes, 0, headBytes.Length);
            await stream.WriteAsync(body, 0, body.Length);
            await stream.FlushAsync();
        }

        private static X509Certificate2 CreateCertificate()
        {
            using (RSA key = RSA.Create(2048))
            {
                CertificateRequest request = new CertificateRequest("CN=" + Host, key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
                names.AddDnsName(Host);
                request.CertificateExtensions.Add(names.Build());
                request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                using (X509Certificate2 created = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(5)))
                {
                    return X509CertificateLoader.LoadPkcs12(created.Export(X509ContentType.Pfx), null);
                }
            }
        }
    }
}
