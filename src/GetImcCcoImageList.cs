/*
 * Queries a remote locator service for downloadable firmware images of one or more server models
 * and writes one UcsCcoImage per unique image to the pipeline. ProcessRecord picks product ids in
 * one of three ways: from MdfId, from Model through a fixed lookup table, or from the whole table.
 * It builds a single form-encoded XML request holding all of them and posts it with Basic
 * credentials and an optional proxy. The XML reply is parsed image by image. Each image carries
 * the caller's credential and proxy so a later download can reuse them, and images whose md5
 * checksum was already seen are dropped.
 */
using System;
using System.Management.Automation;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Text;
using System.Net;

using Calranex.Imc.Cmdlets;

namespace Calranex.Imc.Cmdlets
{
    /// <summary>Implements Cmdlet Get-ImcCcoImageList.</summary>
    [Cmdlet("Get", "ImcCcoImageList", DefaultParameterSetName = GetImcCcoImageList.PARAM_SET_ALL)]
    [OutputType(typeof(UcsCcoImage), typeof(ManagedObject))]
    public class GetImcCcoImageList : UcsRBaseCmdlet
    {
        /// <summary>
        /// These are values of the name attribute on property elements inside each image element of
        /// the reply, matched in the switch below.
        /// </summary>
        private const string IDAC_TAG_VERSION = "version";
        private const string IDAC_TAG_IMAGE_NAME = "imageName";
        private const string IDAC_TAG_URL = "url";
        private const string IDAC_TAG_IP_URL = "IPurl";
        private const string IDAC_TAG_SIZE = "size";
        private const string IDAC_TAG_CHECKSUM = "checksum";
        private const string IDAC_TAG_FILE_DESCRIPTION = "fileDescription";
        private const string VERB = "Get";
        private const string NOUN = "ImcCcoImageList";

        #region Constants and Datamembers
        public const string PARAM_SET_ALL = "All";
        public const string PARAM_SET_ID_GROUP = "IdGroup";
        public const string PARAM_SET_MODEL_GROUP = "ModelGroup";

        public const string PARAM_MDF_ID = "MdfId";
        public const string PARAM_MODEL = "Model";
        public const string PARAM_CREDENTIAL = "Credential";
        public const string PARAM_PROXY = "Proxy";

        /// <summary>
        /// Product ids sent as mdfConcept ids when the IdGroup parameter set is used.
        /// </summary>
        private uint[] mdfId; // product id
        private string model;
        private PSCredential credential;
        private WebProxy proxy;

        /// <summary>
        /// Keys are all lowercase and lookups lowercase Model first, so matching ignores case. The
        /// values are the ids placed in the request. When neither MdfId nor Model is given, every
        /// value in the table is queried.
        /// </summary>
        private static Dictionary<string, uint> modelMdfIdMap = new Dictionary<string, uint>()
        {
            { "ucs c3160", 286281425u },
            { "ucs c460 m4", 286265859u },
            { "ucs c460 m2", 283862074u },
            { "ucs c460 m1", 283862073u },
            { "ucs c420 m3", 284512335u },
            { "ucs c260 m2", 283862072u },
            { "ucs c250 m2", 283862071u },
            { "ucs c250 m1", 283862070u },
            { "ucs c240 m4", 286281356u },
            { "ucs c240 m3", 284296254u },
            { "ucs c220 m4", 286281345u },
            { "ucs c220 m3", 284296253u },
            { "ucs c210 m2", 283862069u },
            { "ucs c210 m1", 283862068u },
            { "ucs c200 m2", 283860950u },
            { "ucs c200 m1", 283860963u },
            { "ucs c24 m3", 284444319u },
            { "ucs c22 m3", 284444317u },
            { "ucs e160d m1", 284479266u },
            { "ucs e160dp m1", 284479267u },
            { "ucs e140d m1", 284479264u },
            { "ucs e140dp m1", 284479265u },
            { "ucs e140s m1", 284479227u },
            { "ucs e140s m2", 286231776u },
            { "ucs en120s m2", 286231777u }
        };
        #endregion Constants and Datamembers

        // accept only valid certifications
        protected bool acceptCertifications(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certification, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // Accepts a server certificate only when the SSL policy check reported no errors of
            // any kind.
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        protected override void ProcessRecord()
        {
            ServerCertificateHandling.InvalidCertificateAction = ServerCertificateHandling.InvalidCertificateAction;

            // Extract username from user credential
            // CCO user id can only be email address, thus removing domain name if any and double backslash
            string userName = credential.UserName.StartsWith("\\") ? credential.UserName.Replace("\\", string.Empty) : credential.UserName;

            // Construct XML request
            string strHeader = "inputXML=<?xml version=\"1.0\" encoding=\"UTF-8\"?><locator><input>";
            // {0} is filled with the decimal id, giving one mdfConcept element per product.
            string strMdfConceptTemplate = "<mdfConcept id=\"{0}\" name=\"\" />";
            string strTailer = "</input></locator>";

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append(strHeader);

            // Enumerate all products.
            uint[] mdfIds = null;

            // The parameter sets are exclusive. MdfId is used as given, Model is translated
            // through the table, and otherwise all known products are requested.
            if (IsBound(PARAM_MDF_ID))
            {
                mdfIds = mdfId;
            }
            else if (IsBound(PARAM_MODEL))
            {
                // For example, Model "UCS C22 M3" becomes "ucs c22 m3" and yields a one-element
                // array. An unknown name leaves mdfIds null and throws an ArgumentException tied
                // to the Model parameter.
                if (modelMdfIdMap.ContainsKey(model.ToLower()))
                {
                    mdfIds = new uint[] { modelMdfIdMap[model.ToLower()] };
                }
                if (mdfIds == null)
                {
                    throw new ArgumentException("Invalid model name. Model name should be like \"ucs c240 m3\",\"ucs c22 m3\",\"ucs e160dp m1\" etc.",
                                                 PARAM_MODEL);
                }
            }
            else // all
            {
                // Copies every table value in the dictionary's enumeration order, so one request
                // covers all listed models.
                mdfIds = new uint[modelMdfIdMap.Count];
                modelMdfIdMap.Values.CopyTo(mdfIds, 0);
            }
            if (mdfIds == null)
            {
                return; // this should almost not happen except for input validation error, but just in case
            }

            // Append all selected product IDs to single request.
            foreach (uint id in mdfIds)
            {
                // With two ids the body becomes the header, two mdfConcept elements and the
                // tailer, all sent in one POST rather than one request per product.
                strBuilder.Append(string.Format(strMdfConceptTemplate, id));
            }
            strBuilder.Append(strTailer);

            // Send request
            string postData = strBuilder.ToString();

            Uri neturl = new Uri("https://" + "www.vendor.example" + "/cgi-bin/front.x/ida/locator/locator.pl");

            HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(neturl);
            // The XML travels as the value of a form field named inputXML, which is why the
            // content type is form-urlencoded.
            webReq.Method = "POST";
            webReq.ContentType = "application/x-www-form-urlencoded";
            // Turning off Expect: 100-continue sends the body together with the headers instead of
            // waiting for an interim reply from the server.
            webReq.ServicePoint.Expect100Continue = false;

            CredentialCache aCache = new CredentialCache();
            // The secure password is converted to a plain string for NetworkCredential. The same
            // credential object is later attached to every returned image.
            NetworkCredential aCredentials = new NetworkCredential(userName, Utils.ConvertToUnsecureString(credential.Password));
            aCache.Add(neturl, "Basic", aCredentials);
            webReq.Credentials = aCache;

            // Tested through BoundParameters rather than a null check, so passing -Proxy even with
            // a null value replaces the request's default proxy.
            if (MyInvocation.BoundParameters.ContainsKey(PARAM_PROXY))
            {
                webReq.Proxy = proxy;

                // Bit of a workaround for how stupidly .NET handles request buffering when you set a proxy server.
                // HTTP buffering is on by default, thus if you specify a hostname/password in the proxy credentials, 
                // the headers would get sent twice before the connection is made (and the body never gets sent).
                // Only do this on http requests. https proxy handling is a mess
                if (webReq.Address.Scheme.Equals("http"))
                {
                    webReq.AllowWriteStreamBuffering = true;
                }
            }

            byte[] postBytes = Encoding.UTF8.GetBytes(postData);
            // The length is the UTF-8 byte count, not the character count, so non-ASCII characters
            // in the body are measured correctly.
            webReq.ContentLength = postBytes.Length;
            Stream steamOut = webReq.GetRequestStream();
            steamOut.Write(postBytes, 0, postBytes.Length);
            steamOut.Flush();
            steamOut.Close();

            // When the xml flag is set, the request body is echoed to the console before the
            // response is read.
            if (xml == true)
            {
                Console.WriteLine(postData);
            }

            WebResponse response = webReq.GetResponse();
            Stream steamIn = response.GetResponseStream();
            // The whole response body is read into memory before any parsing.
            string result = new StreamReader(steamIn).ReadToEnd();

            if (xml == true)
            {
                Console.WriteLine(result);
            }

            XmlDocument xmlDocument = new XmlDocument();
            // A null XmlResolver stops LoadXml from fetching external DTDs or entities referenced
            // by the response.
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(result);

            // Collects md5 checksums across every product in this reply. The first image with a
            // given checksum is written, and later ones with the same checksum are dropped.
            List<string> processedChecksums = new List<string>(); // avoid duplicated images
            bool foundDup = false;
            // Only image elements at this exact path are read. Images in any other place in the
            // reply are ignored.
            XmlNodeList imageList = xmlDocument.SelectNodes("/locator/output/mdfConcept/image");
            foreach (XmlNode image in imageList)
            {
                UcsCcoImage ccoImage = new UcsCcoImage();
                ccoImage.networkCredential = aCredentials;
                // Reset for each image. Proxy is attached only when it was bound, matching the
                // request above.
                foundDup = false;
                if (MyInvocation.BoundParameters.ContainsKey(PARAM_PROXY))
                {
                    ccoImage.proxy = proxy;
                }
                foreach (XmlNode node in image.SelectNodes("property"))
                {
                    // A property lacking either a name or a value attribute is ignored.
                    XmlNode attrName = node.Attributes["name"];
                    XmlNode attrValue = node.Attributes["value"];

                    if (attrName != null && attrValue != null)
                    {
                        // are checksum the same for version for CIMC 1.5.2	
                        if (attrName.Value == IDAC_TAG_CHECKSUM && processedChecksums.Contains(attrValue.Value))
                        {
                            // The break abandons the remaining properties. Fields read before the
                            // checksum have already been set on an object that will not be
                            // written.
                            foundDup = true;
                            break;
                        }

                        switch (attrName.Value)
                        {
                            case IDAC_TAG_VERSION:
                                ccoImage.version = attrValue.Value;
                                break;
                            case IDAC_TAG_IMAGE_NAME:
                                ccoImage.imageName = attrValue.Value;
                                break;
                            case IDAC_TAG_URL:
                                ccoImage.url = attrValue.Value;
                                break;
                            case IDAC_TAG_IP_URL:
                                ccoImage.ipUrl = attrValue.Value;
                                break;
                            case IDAC_TAG_SIZE:
                                // If parsing fails, TryParse leaves size at 0.
                                UInt64.TryParse(attrValue.Value, out ccoImage.size);
                                break;
                            case IDAC_TAG_CHECKSUM:
                                {
                                    // Only checksums typed md5 are stored and recorded for
                                    // duplicate detection. Other checksum types are ignored, so
                                    // images carrying only those are never treated as duplicates.
                                    XmlNode type = node.Attributes["type"];
                                    if (type == null || !type.Value.Equals("md5"))
                                    {
                                        break;
                                    }
                                    ccoImage.checksumMd5 = attrValue.Value;
                                    processedChecksums.Add(attrValue.Value);
                                }
                                break;
                            case IDAC_TAG_FILE_DESCRIPTION:
                                ccoImage.fileDescription = attrValue.Value;
                                break;
                            default:
                                break;
                        }
                    }
                }
                // An image that had no md5 checksum property is still written.
                if (!foundDup)
                    WriteObject(ccoImage);
            }
            steamOut.Close();
            steamIn.Close();
        }

        #region Parameters
        /// <summary>
        /// MdfId and Model belong to separate parameter sets, so at most one of them is bound. With
        /// neither, the All set applies.
        /// </summary>
        [Parameter(ParameterSetName = PARAM_SET_ID_GROUP, Mandatory = true)]
        public uint[] MdfId
        {
            get { return mdfId; }
            set { mdfId = value; }
        }

        [Parameter(ParameterSetName = PARAM_SET_MODEL_GROUP, Mandatory = true)]
        public string Model
        {
            get { return model; }
            set { model = value; }
        }

        /// <summary>
        /// Required in every parameter set. The username is stripped of backslashes when it starts
        /// with one.
        /// </summary>
        [Parameter(Mandatory = true)]
        public PSCredential Credential
        {
            get { return credential; }
            set { credential = value; }
        }

        /// <summary>
        /// Optional. When bound, it is used for the request and copied onto each returned image.
        /// </summary>
        [Parameter]
        public WebProxy Proxy
        {
            get { return proxy; }
            set { proxy = value; }
        }

        #endregion  Parameters

    }

}
