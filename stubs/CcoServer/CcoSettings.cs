// Stands in for the vendor's image locator and download site, written for tests and tries.
using System;
using System.IO;
using System.Text.Json;

namespace CcoServer
{
    /// <summary>
    /// Where the stand-in site listens, whom it lets in, and the images it lists for each product id.
    /// </summary>
    public sealed class CcoSettings
    {
        /// <summary>The port of the proxy on 127.0.0.1; 0 picks a free one.</summary>
        public int Port { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        /// <summary>The image list file, relative to the settings file.</summary>
        public string ImageList { get; set; }

        public CcoProduct[] Products { get; set; }

        public CcoImageFile[] Images { get; set; }

        /// <summary>The settings file copied beside the program.</summary>
        public static string DefaultPath
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(CcoSettings).Assembly.Location), "cco", "settings.json"); }
        }

        /// <summary>Reads the settings file and the image list it names.</summary>
        public static CcoSettings Load(string path)
        {
            JsonSerializerOptions options = new JsonSerializerOptions();
            options.PropertyNameCaseInsensitive = true;
            options.ReadCommentHandling = JsonCommentHandling.Skip;
            options.AllowTrailingCommas = true;
            CcoSettings settings = JsonSerializer.Deserialize<CcoSettings>(File.ReadAllText(path), options);
            string listPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), settings.ImageList);
            CcoSettings list = JsonSerializer.Deserialize<CcoSettings>(File.ReadAllText(listPath), options);
            settings.Products = list.Products;
            settings.Images = list.Images;
            return settings;
        }
    }

    /// <summary>A server model as the locator knows it: its product id and the names of its images.</summary>
    public sealed class CcoProduct
    {
        public uint Id { get; set; }

        public string Name { get; set; }

        public string[] Images { get; set; }
    }

    /// <summary>An image file of the site; its content is generated from its name.</summary>
    public sealed class CcoImageFile
    {
        public string Name { get; set; }

        public string Version { get; set; }

        public int Size { get; set; }

        public string Description { get; set; }
    }
}
