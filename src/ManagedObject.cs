using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Calranex.Imc
{
    /// <summary>
    /// How much of an object ToXml writes.
    /// </summary>
    public enum WriteXmlOption
    {
        All
    }

    /// <summary>
    /// One object of the controller's tree: its xml tag, the attributes the controller sent, in
    /// order, its children and the handle it came from. A tag with no class of its own is kept as
    /// a plain ManagedObject.
    /// </summary>
    public class ManagedObject
    {
        private string xmlTag;
        private List<string> attributeNames = new List<string>();
        private Dictionary<string, string> attributes = new Dictionary<string, string>();
        private List<ManagedObject> children = new List<ManagedObject>();
        private ImcHandle handle;
        private bool dirty;

        public ManagedObject(string xmlTag)
        {
            this.xmlTag = xmlTag;
        }

        public string XmlTag
        {
            get { return xmlTag; }
        }

        public string Dn
        {
            get { return GetAttribute("dn"); }
            set { SetAttribute("dn", value); }
        }

        /// <summary>
        /// The last part of the dn, or the rn the controller sent where there is no dn.
        /// </summary>
        public string Rn
        {
            get
            {
                string dn = Dn;
                return String.IsNullOrEmpty(dn) ? GetAttribute("rn") : dn.Substring(dn.LastIndexOf('/') + 1);
            }
        }

        public string GetAttribute(string name)
        {
            string value;
            return attributes.TryGetValue(name, out value) ? value : null;
        }

        public void SetAttribute(string name, string value)
        {
            if (!attributes.ContainsKey(name))
            {
                attributeNames.Add(name);
            }
            attributes[name] = value;
            dirty = true;
        }

        protected string GetAttribute(UcsPropertyMeta meta)
        {
            return GetAttribute(meta.XmlAttribute);
        }

        protected void SetAttribute(UcsPropertyMeta meta, string value)
        {
            SetAttribute(meta.XmlAttribute, value);
        }

        public ImcHandle GetHandle()
        {
            return handle;
        }

        /// <summary>
        /// Takes the attributes as they are now for the controller's own.
        /// </summary>
        public void MarkClean()
        {
            dirty = false;
        }

        public List<T> GetChild<T>() where T : ManagedObject
        {
            List<T> result = new List<T>();
            foreach (ManagedObject child in children)
            {
                if (child is T)
                {
                    result.Add((T)child);
                }
            }
            return result;
        }

        public int GetChildCount()
        {
            return children.Count;
        }

        public void AddChild(ManagedObject child)
        {
            children.Add(child);
        }

        public void RemoveChild(ManagedObject child)
        {
            children.Remove(child);
        }

        public string ToXml(WriteXmlOption option)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(ToXmlElement(doc));
            using (StringWriter writer = new StringWriter())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.OmitXmlDeclaration = true;
                settings.Indent = true;
                using (XmlWriter xmlWriter = XmlWriter.Create(writer, settings))
                {
                    doc.WriteTo(xmlWriter);
                }
                return writer.ToString();
            }
        }

        internal XmlElement ToXmlElement(XmlDocument doc)
        {
            XmlElement element = doc.CreateElement(xmlTag);
            foreach (string name in attributeNames)
            {
                element.SetAttribute(name, attributes[name]);
            }
            foreach (ManagedObject child in children)
            {
                element.AppendChild(child.ToXmlElement(doc));
            }
            return element;
        }

        /// <summary>
        /// A new object of the typed class of the tag, or a plain ManagedObject where the tag has
        /// no class.
        /// </summary>
        internal static ManagedObject Create(string xmlTag)
        {
            UcsMoMeta meta = Utils.FindMoMetaByXmlTag(xmlTag);
            return meta == null ? new ManagedObject(xmlTag) : (ManagedObject)Activator.CreateInstance(meta.MoType);
        }

        /// <summary>
        /// Reads an element of a response into the typed class of its tag, with its children,
        /// all carrying the handle they came from.
        /// </summary>
        internal static ManagedObject FromXml(XmlElement element, ImcHandle handle)
        {
            ManagedObject mo = Create(element.Name);
            mo.handle = handle;
            foreach (XmlAttribute attribute in element.Attributes)
            {
                mo.SetAttribute(attribute.Name, attribute.Value);
            }
            foreach (XmlNode node in element.ChildNodes)
            {
                if (node is XmlElement)
                {
                    mo.AddChild(FromXml((XmlElement)node, handle));
                }
            }
            mo.MarkClean();
            return mo;
        }
    }
}
