// Stand-in for the Calranex IMC controller (a device), written for tests and tries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace ImcServer
{
    /// <summary>
    /// One client connection, plain HTTP or TLS on the same port, answering POST /nuova until either side closes.
    /// </summary>
    internal static class HttpConnection
    {
        private const byte TlsHandshake = 0x16;

        public static async Task ServeAsync(TcpClient client, X509Certificate2 certificate, Func<string, string> handler)
        {
            byte[] first = new byte[1];
            if (await client.Client.ReceiveAsync(first, SocketFlags.Peek) == 0)
            {
                return;
            }
            Stream stream = client.GetStream();
            if (first[0] == TlsHandshake)
            {
                SslStream secure = new SslStream(stream, false);
                await secure.AuthenticateAsServerAsync(certificate, false, false);
                stream = secure;
            }
            using (stream)
            {
                while (await ServeRequestAsync(stream, handler))
                {
                }
            }
        }

        private static async Task<bool> ServeRequestAsync(Stream stream, Func<string, string> handler)
        {
            string requestLine = await ReadLineAsync(stream);
            Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string line = requestLine;
            while (line != null && (line = await ReadLineAsync(stream)) != null && line.Length > 0)
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }
            if (line == null)
            {
                return false;
            }
            string[] parts = requestLine.Split(' ');
            string header;
            int length = 0;
            if (parts.Length != 3 || (headers.TryGetValue("Content-Length", out header) && !int.TryParse(header, out length)) || length < 0)
            {
                await WriteAsync(stream, "400 Bad Request", "text/plain", "Bad request", false);
                return false;
            }
            if (headers.TryGetValue("Expect", out header) && string.Equals(header, "100-continue", StringComparison.OrdinalIgnoreCase))
            {
                byte[] proceed = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                await stream.WriteAsync(proceed, 0, proceed.Length);
            }
            byte[] body = new byte[length];
            for (int read = 0; read < length; )
            {
                int count = await stream.ReadAsync(body, read, length - read);
                if (count == 0)
                {
                    return false;
                }
                read += count;
            }
            bool keepAlive = !(headers.TryGetValue("Connection", out header) && string.Equals(header, "close", StringComparison.OrdinalIgnoreCase));
            if (parts[0] != "POST" || parts[1].Split('?')[0] != "/nuova")
            {
                await WriteAsync(stream, "404 Not Found", "text/plain", "Not found", keepAlive);
                return keepAlive;
            }
            string answer;
            try
            {
                answer = handler(Encoding.UTF8.GetString(body));
            }
            catch (Exception e)
            {
                await WriteAsync(stream, "500 Internal Server Error", "text/plain", e.ToString(), false);
                return false;
            }
            await WriteAsync(stream, "200 OK", "text/xml", answer, keepAlive);
            return keepAlive;
        }

        private static async Task WriteAsync(Stream stream, string status, string contentType, string content, bool keepAlive)
        {
            byte[] body = Encoding.UTF8.GetBytes(content);
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + contentType + "\r\nContent-Length: " + body.Length
                + "\r\nConnection: " + (keepAlive ? "keep-alive" : "close") + "\r\n\r\n");
            await stream.WriteAsync(head, 0, head.Length);
            await stream.WriteAsync(body, 0, body.Length);
            await stream.FlushAsync();
        }

        private static async Task<string> ReadLineAsync(Stream stream)
        {
            List<byte> line = new List<byte>();
            byte[] one = new byte[1];
            while (await stream.ReadAsync(one, 0, 1) == 1)
            {
                if (one[0] == '\n')
                {
                    return Encoding.ASCII.GetString(line.ToArray()).TrimEnd('\r');
                }
                if (line.Count == 16384)
                {
                    throw new InvalidDataException("Header line too long");
                }
                line.Add(one[0]);
            }
            return null;
        }
    }
}
