using System;
using System.Net;

namespace Calranex.Imc
{
    /// <summary>
    /// A firmware image that the vendor's image locator lists for a server model, with what
    /// Get-ImcCcoImage needs to download it and check it.
    /// </summary>
    public class UcsCcoImage
    {
        internal string version;
        internal string imageName;
        internal string url;
        internal string ipUrl;
        internal UInt64 size;
        internal string checksumMd5;
        internal string fileDescription;
        internal NetworkCredential networkCredential;
        internal WebProxy proxy;

        public string Version
        {
            get { return version; }
        }

        public string ImageName
        {
            get { return imageName; }
        }

        public string Url
        {
            get { return url; }
        }

        public UInt64 Size
        {
            get { return size; }
        }

        public string ChecksumMd5
        {
            get { return checksumMd5; }
        }

        public string Description
        {
            get { return fileDescription; }
        }
    }
}
