/*
 * Runs the controller's query methods. MethodFactory builds a request element in a fresh XML
 * document, ExternalMethod.Invoke sends it through the ImcHandle and reads the answer's error
 * attributes, and each subclass's ReadOut then copies the answer's configs into a holder
 * ManagedObject. ReadOut runs only when the error code is 0, so after a failed call the holder
 * stays the empty one created with the object.
 */
using System;
using System.Xml;

namespace Calranex.Imc
{
    /// <summary>
    /// One method of the controller's XML API: the request element it posts and the error fields
    /// of the answer.
    /// </summary>
    public abstract class ExternalMethod
    {
        private int errorCode;
        private string errorDescr;
        private string invocationResult;

        public int ErrorCode
        {
            get { return errorCode; }
        }

        public string ErrorDescr
        {
            get { return errorDescr; }
        }

        public string InvocationResult
        {
            get { return invocationResult; }
        }

        internal void Invoke(ImcHandle handle, XmlElement request, Action<string> dumpXml)
        {
            XmlElement response = handle.Invoke(request, dumpXml);
            // A missing or non-numeric errorCode leaves 0, as TryParse does on failure, so such an
            // answer counts as a success. GetAttribute returns an empty string for an absent
            // attribute, so ErrorDescr and InvocationResult are not null after Invoke.
            Int32.TryParse(response.GetAttribute("errorCode"), out errorCode);
            errorDescr = response.GetAttribute("errorDescr");
            invocationResult = response.GetAttribute("invocationResult");
            if (errorCode == 0)
            {
                ReadOut(response, handle);
            }
        }

        protected abstract void ReadOut(XmlElement response, ImcHandle handle);

        /// <summary>
        /// The objects under the answer's element of that name, in a holder object.
        /// </summary>
        protected static ManagedObject ReadConfigs(XmlElement response, string name, ImcHandle handle)
        {
            // The holder is named after the element, for example outConfigs, and is returned empty
            // when the answer lacks that element.
            ManagedObject holder = new ManagedObject(name);
            // The indexer takes the first direct child element with that name.
            XmlElement configs = response[name];
            if (configs != null)
            {
                foreach (XmlNode node in configs.ChildNodes)
                {
                    // Text, whitespace and comment nodes among the configs are skipped; each
                    // element becomes one child object.
                    if (node is XmlElement)
                    {
                        holder.AddChild(ManagedObject.FromXml((XmlElement)node, handle));
                    }
                }
            }
            return holder;
        }
    }

    /// <summary>
    /// configResolveClass: every object of a class, optionally filtered.
    /// </summary>
    public class ConfigResolveClass : ExternalMethod
    {
        /// <summary>
        /// Starts as an empty holder, so OutConfigs is not null even after an error answer.
        /// </summary>
        private ManagedObject outConfigs = new ManagedObject("outConfigs");

        public ManagedObject OutConfigs
        {
            get { return outConfigs; }
        }

        protected override void ReadOut(XmlElement response, ImcHandle handle)
        {
            outConfigs = ReadConfigs(response, "outConfigs", handle);
        }
    }

    /// <summary>
    /// configResolveDn: the object of one dn.
    /// </summary>
    public class ConfigResolveDn : ExternalMethod
    {
        private ManagedObject outConfig = new ManagedObject("outConfig");

        public ManagedObject OutConfig
        {
            get { return outConfig; }
        }

        protected override void ReadOut(XmlElement response, ImcHandle handle)
        {
            outConfig = ReadConfigs(response, "outConfig", handle);
        }
    }

    /// <summary>
    /// configResolveChildren: the children of one dn, optionally of one class.
    /// </summary>
    public class ConfigResolveChildren : ExternalMethod
    {
        private ManagedObject outConfigs = new ManagedObject("outConfigs");

        public ManagedObject OutConfigs
        {
            get { return outConfigs; }
        }

        protected override void ReadOut(XmlElement response, ImcHandle handle)
        {
            outConfigs = ReadConfigs(response, "outConfigs", handle);
        }
    }

    /// <summary>
    /// Builds and runs the query methods.
    /// </summary>
    public static class MethodFactory
    {
        public static ConfigResolveClass ConfigResolveClass(ImcHandle handle, string classId, FilterFilter inFilter, string inHierarchical, Action<string> dumpXml)
        {
            XmlElement request = NewRequest("configResolveClass", inHierarchical);
            request.SetAttribute("classId", classId);
            if (inFilter != null)
            {
                // The filter XML is built in the request's own document, because AppendChild only
                // accepts nodes from the same document.
                request.AppendChild(inFilter.ToXmlElement(request.OwnerDocument));
            }
            ConfigResolveClass method = new ConfigResolveClass();
            method.Invoke(handle, request, dumpXml);
            return method;
        }

        public static ConfigResolveDn ConfigResolveDn(ImcHandle handle, string dn, string inHierarchical, Action<string> dumpXml)
        {
            XmlElement request = NewRequest("configResolveDn", inHierarchical);
            request.SetAttribute("dn", dn);
            ConfigResolveDn method = new ConfigResolveDn();
            method.Invoke(handle, request, dumpXml);
            return method;
        }

        public static ConfigResolveChildren ConfigResolveChildren(ImcHandle handle, string classId, string inDn, string inHierarchical, Action<string> dumpXml)
        {
            XmlElement request = NewRequest("configResolveChildren", inHierarchical);
            // With a null classId the attribute is left off, so no class is named in the request.
            if (classId != null)
            {
                request.SetAttribute("classId", classId);
            }
            request.SetAttribute("inDn", inDn);
            ConfigResolveChildren method = new ConfigResolveChildren();
            method.Invoke(handle, request, dumpXml);
            return method;
        }

        private static XmlElement NewRequest(string name, string inHierarchical)
        {
            // Each request gets its own document, so no two requests share nodes.
            XmlDocument doc = new XmlDocument();
            XmlElement request = doc.CreateElement(name);
            doc.AppendChild(request);
            request.SetAttribute("cookie", String.Empty);
            request.SetAttribute("inHierarchical", inHierarchical);
            return request;
        }
    }
}
