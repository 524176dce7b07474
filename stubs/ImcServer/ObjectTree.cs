// Stand-in for the Calranex IMC controller (a device), written for tests and tries.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace ImcServer
{
    /// <summary>
    /// The controller's managed objects: one element per object, nesting is containment, indexed by dn.
    /// </summary>
    internal sealed class ObjectTree
    {
        private readonly XElement root;
        private readonly Dictionary<string, XElement> index;

        public ObjectTree()
        {
            root = new XElement("topRoot");
            index = new Dictionary<string, XElement>(StringComparer.Ordinal);
        }

        public static ObjectTree Load(string directory)
        {
            ObjectTree tree = new ObjectTree();
            string[] files = Directory.GetFiles(directory, "*.xml");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                foreach (XElement element in XElement.Load(file).Elements())
                {
                    string dn = DnOf(element, file);
                    XElement parent = tree.ParentOf(dn);
                    if (parent == null)
                    {
                        throw new InvalidDataException(file + ": the parent of " + dn + " does not exist");
                    }
                    tree.Merge(element, parent, file);
                }
            }
            return tree;
        }

        public XElement Find(string dn)
        {
            XElement found;
            return dn != null && index.TryGetValue(dn, out found) ? found : null;
        }

        public IEnumerable<XElement> OfClass(string classId)
        {
            foreach (XElement element in root.Descendants())
            {
                if (string.Equals(element.Name.LocalName, classId, StringComparison.Ordinal))
                {
                    yield return element;
                }
            }
        }

        public XElement Create(string dn, string tag)
        {
            XElement parent = ParentOf(dn);
            if (parent == null)
            {
                return null;
            }
            XElement created = new XElement(tag, new XAttribute("dn", dn));
            parent.Add(created);
            index.Add(dn, created);
            return created;
        }

        public static XElement Copy(XElement element, bool hierarchical)
        {
            return hierarchical ? new XElement(element) : new XElement(element.Name, element.Attributes());
        }

        private XElement ParentOf(string dn)
        {
            int slash = dn.LastIndexOf('/');
            return slash < 0 ? root : Find(dn.Substring(0, slash));
        }

        private void Merge(XElement source, XElement parent, string file)
        {
            string dn = DnOf(source, file);
            XElement target;
            if (index.TryGetValue(dn, out target))
            {
                foreach (XAttribute attribute in source.Attributes())
                {
                    target.SetAttributeValue(attribute.Name, attribute.Value);
                }
            }
            else
            {
                target = new XElement(source.Name, source.Attributes());
                parent.Add(target);
                index.Add(dn, target);
            }
            foreach (XElement child in source.Elements())
            {
                Merge(child, target, file);
            }
        }

        private static string DnOf(XElement element, string file)
        {
            string dn = (string)element.Attribute("dn");
            if (string.IsNullOrEmpty(dn))
            {
                throw new InvalidDataException(file + ": a " + element.Name.LocalName + " has no dn");
            }
            return dn;
        }
    }
}
