// Stand-in for the Calranex IMC controller (a device), written for tests and tries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace ImcServer
{
    /// <summary>
    /// Starts the stand-in controller by hand: dotnet run --project stubs/ImcServer -- --port 8443
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            Dictionary<string, string> options = new Dictionary<string, string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                options[args[i]] = args[i + 1];
            }
            if (args.Length % 2 != 0 || options.Keys.Any(k => k != "--port" && k != "--version" && k != "--settings"))
            {
                Console.Error.WriteLine("Usage: ImcServer [--port N] [--version V] [--settings path]");
                return 2;
            }
            string value;
            ControllerSettings settings = ControllerSettings.Load(
                options.TryGetValue("--settings", out value) ? value : Path.Combine(AppContext.BaseDirectory, "settings.json"));
            if (options.TryGetValue("--port", out value))
            {
                settings.Port = int.Parse(value);
            }
            if (options.TryGetValue("--version", out value))
            {
                settings.Version = value;
            }
            ManualResetEventSlim stop = new ManualResetEventSlim();
            using (ControllerServer server = new ControllerServer(settings))
            {
                server.Start();
                Console.WriteLine("ImcServer listening on " + string.Join(", ", settings.Addresses) + " port " + server.Port + " (http and https)");
                Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e)
                {
                    e.Cancel = true;
                    stop.Set();
                };
                Thread reader = new Thread(delegate()
                {
                    while (Console.In.ReadLine() != null)
                    {
                    }
                    stop.Set();
                });
                reader.IsBackground = true;
                reader.Start();
                stop.Wait();
            }
            return 0;
        }
    }
}
