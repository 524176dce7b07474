// Stands in for the vendor's image locator and download site, written for tests and tries.
using System;
using System.Threading;

namespace CcoServer
{
    /// <summary>
    /// Starts the stand-in site by hand: dotnet run --project stubs/CcoServer -- --port 3128
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string settingsPath = CcoSettings.DefaultPath;
            string port = null;
            for (int i = 0; i < args.Length; i += 2)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                if (value == null || (args[i] != "--port" && args[i] != "--settings"))
                {
                    Console.Error.WriteLine("Usage: CcoServer [--port N] [--settings path]");
                    return 2;
                }
                if (args[i] == "--port")
                {
                    port = value;
                }
                else
                {
                    settingsPath = value;
                }
            }

            CcoSettings settings = CcoSettings.Load(settingsPath);
            if (port != null)
            {
                settings.Port = int.Parse(port);
            }
            ManualResetEventSlim stop = new ManualResetEventSlim();
            using (ImageSite site = new ImageSite(settings))
            {
                site.Start();
                Console.WriteLine("CcoServer: proxy for https://" + ImageSite.Host + " on http://127.0.0.1:" + site.Port
                    + " (user " + settings.User + ")");
                Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e)
                {
                    e.Cancel = true;
                    stop.Set();
                };
                stop.Wait();
            }
            return 0;
        }
    }
}
