// Stand-in for the Calranex IMC controller (a device), written for tests and tries.
using System;
using System.IO;
using System.Text.Json;

namespace ImcServer
{
    /// <summary>
    /// Where the stand-in controller listens, whom it lets in, and where its objects come from.
    /// </summary>
    public sealed class ControllerSettings
    {
        public ControllerSettings()
        {
            Addresses = new string[] { "127.0.0.1", "127.0.0.2" };
            User = "admin";
            Password = "password";
            Version = "2.0(13e)";
            MaxFilterComponents = 10;
        }

        /// <summary>The port on every address; 0 picks a free one.</summary>
        public int Port { get; set; }

        public string[] Addresses { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        /// <summary>The outVersion reported on login.</summary>
        public string Version { get; set; }

        /// <summary>The most children an and/or filter may have.</summary>
        public int MaxFilterComponents { get; set; }

        /// <summary>The folder of the data files; empty means the data folder beside the program.</summary>
        public string DataDirectory { get; set; }

        /// <summary>
        /// Reads the settings file; a relative or missing data directory is taken beside it.
        /// </summary>
        public static ControllerSettings Load(string path)
        {
            JsonSerializerOptions options = new JsonSerializerOptions();
            options.PropertyNameCaseInsensitive = true;
            options.ReadCommentHandling = JsonCommentHandling.Skip;
            options.AllowTrailingCommas = true;
            ControllerSettings settings = JsonSerializer.Deserialize<ControllerSettings>(File.ReadAllText(path), options);
            string directory = Path.GetDirectoryName(Path.GetFullPath(path));
            settings.DataDirectory = Path.Combine(directory, string.IsNullOrEmpty(settings.DataDirectory) ? "data" : settings.DataDirectory);
            return settings;
        }
    }
}
