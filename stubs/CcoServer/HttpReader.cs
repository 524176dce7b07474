// Stands in for the vendor's image locator and download site, written for tests and tries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace CcoServer
{
    /// <summary>One HTTP/1.1 request as read from a connection.</summary>
    internal sealed class HttpRequest
    {
        public string Method { get; set; }

        public string Target { get; set; }

        public string Version { get; set; }

        public Dictionary<string, string> Headers { get; set; }

        /// <summary>The body by Content-Length; null when the request is malformed.</summary>
        public byte[] Body { get; set; }

        public bool KeepAlive
        {
            get
            {
                string connection;
                Headers.TryGetValue("Connection", out connection);
                return Version == "HTTP/1.1"
                    ? !string.Equals(connection, "close", StringComparison.OrdinalIgnoreCase)
                    : string.Equals(connection, "keep-alive", StringComparison.OrdinalIgnoreCase);
            }
        }
    }

    /// <summary>Reads requests one after another from a stream, buffering what belongs to the next one.</summary>
    internal sealed class HttpReader
    {
        private readonly Stream stream;
        private readonly byte[] buffer;
        private int start;
        private int end;

        public HttpReader(Stream stream)
        {
            this.stream = stream;
            buffer = new byte[16384];
        }

        /// <summary>The next request, or null when the other side closed the connection.</summary>
        public async Task<HttpRequest> ReadRequestAsync()
        {
            string requestLine = await ReadLineAsync();
            if (requestLine == null)
            {
                return null;
            }
            HttpRequest request = new HttpRequest();
            request.Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string[] parts = requestLine.Split(' ');
            if (parts.Length == 3)
            {
                request.Method = parts[0];
                request.Target = parts[1];
                request.Version = parts[2];
            }
            string line;
            while ((line = await ReadLineAsync()) != null && line.Length > 0)
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    request.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }
            if (line == null)
            {
                return null;
            }
            string header;
            int length = 0;
            // Unlike a full HTTP/1.1 server, which must decode chunked bodies, this returns any
            // request with Transfer-Encoding with a null Body, and the site answers it with 400
            // and closes the connection.
            if (request.Method == null || (request.Headers.TryGetValue("Content-Length", out header) && !int.TryParse(header, out length)) || length < 0
                || request.Headers.ContainsKey("Transfer-Encoding"))
            {
                request.Method = request.Method ?? "";
                request.Target = request.Target ?? "";
                return request;
            }
            request.Body = await ReadBodyAsync(length);
            return request.Body == null ? null : request;
        }

        private async Task<string> ReadLineAsync()
        {
            while (true)
            {
                int newline = Array.IndexOf(buffer, (byte)'\n', start, end - start);
                if (newline >= 0)
                {
                    string line = Encoding.ASCII.GetString(buffer, start, newline - start).TrimEnd('\r');
                    start = newline + 1;
                    return line;
                }
                if (start == 0 && end == buffer.Length)
                {
                    throw new InvalidDataException("Header line too long");
                }
                if (!await FillAsync())
                {
                    return null;
                }
            }
        }

        private async Task<byte[]> ReadBodyAsync(int length)
        {
            byte[] body = new byte[length];
            int copied = Math.Min(length, end - start);
            Array.Copy(buffer, start, body, 0, copied);
            start += copied;
            while (copied < length)
            {
                int read = await stream.ReadAsync(body, copied, length - copied);
                if (read == 0)
                {
                    return null;
                }
                copied += read;
            }
            return body;
        }

        private async Task<bool> FillAsync()
        {
            Array.Copy(buffer, start, buffer, 0, end - start);
            end -= start;
            start = 0;
            int read = await stream.ReadAsync(buffer, end, buffer.Length - end);
            end += read;
            return read > 0;
        }
    }
}
