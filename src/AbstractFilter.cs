using System.Collections.Generic;
using System.Xml;

namespace Calranex.Imc
{
    /// <summary>
    /// A node of a query filter, written as the controller's filter XML.
    /// </summary>
    public abstract class AbstractFilter
    {
        private string xmlTag;
        private List<AbstractFilter> children = new List<AbstractFilter>();

        protected AbstractFilter(string xmlTag)
        {
            this.xmlTag = xmlTag;
        }

        public void AddChild(AbstractFilter child)
        {
            children.Add(child);
        }

        public int GetChildCount()
        {
            return children.Count;
        }

        public List<T> GetChild<T>() where T : AbstractFilter
        {
            List<T> result = new List<T>();
            foreach (AbstractFilter child in children)
            {
                if (child is T)
                {
                    result.Add((T)child);
                }
            }
            return result;
        }

        internal void ClearChildren()
        {
            children.Clear();
        }

        internal XmlElement ToXmlElement(XmlDocument doc)
        {
            XmlElement element = doc.CreateElement(xmlTag);
            WriteAttributes(element);
            foreach (AbstractFilter child in children)
            {
                element.AppendChild(child.ToXmlElement(doc));
            }
            return element;
        }

        protected virtual void WriteAttributes(XmlElement element)
        {
        }
    }

    /// <summary>
    /// The inFilter element of a configResolveClass request.
    /// </summary>
    public class FilterFilter : AbstractFilter
    {
        public FilterFilter()
            : base("inFilter")
        {
        }
    }

    /// <summary>
    /// True when every child is.
    /// </summary>
    public class AndFilter : AbstractFilter
    {
        public AndFilter()
            : base("and")
        {
        }
    }

    /// <summary>
    /// True when any child is.
    /// </summary>
    public class OrFilter : AbstractFilter
    {
        public OrFilter()
            : base("or")
        {
        }
    }

    /// <summary>
    /// True when its child is not.
    /// </summary>
    public class NotFilter : AbstractFilter
    {
        public NotFilter()
            : base("not")
        {
        }
    }

    /// <summary>
    /// Compares one property of the objects of a class with a value.
    /// </summary>
    public abstract class PropertyFilter : AbstractFilter
    {
        private string filterClass;
        private string property;
        private string value;

        protected PropertyFilter(string xmlTag)
            : base(xmlTag)
        {
        }

        public string Class
        {
            get { return filterClass; }
            set { filterClass = value; }
        }

        public string Property
        {
            get { return property; }
            set { property = value; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        protected override void WriteAttributes(XmlElement element)
        {
            element.SetAttribute("class", filterClass);
            element.SetAttribute("property", property);
            element.SetAttribute("value", value);
        }
    }

    public class EqFilter : PropertyFilter
    {
        public EqFilter()
            : base("eq")
        {
        }
    }

    public class NeFilter : PropertyFilter
    {
        public NeFilter()
            : base("ne")
        {
        }
    }

    public class GtFilter : PropertyFilter
    {
        public GtFilter()
            : base("gt")
        {
        }
    }

    public class GeFilter : PropertyFilter
    {
        public GeFilter()
            : base("ge")
        {
        }
    }

    public class LtFilter : PropertyFilter
    {
        public LtFilter()
            : base("lt")
        {
        }
    }

    public class LeFilter : PropertyFilter
    {
        public LeFilter()
            : base("le")
        {
        }
    }

    /// <summary>
    /// The property matches the value as a regular expression.
    /// </summary>
    public class WcardFilter : PropertyFilter
    {
        public WcardFilter()
            : base("wcard")
        {
        }
    }

    /// <summary>
    /// The property holds any of the comma-separated bits of the value.
    /// </summary>
    public class AnybitFilter : PropertyFilter
    {
        public AnybitFilter()
            : base("anybit")
        {
        }
    }

    /// <summary>
    /// The property holds all of the comma-separated bits of the value.
    /// </summary>
    public class AllbitsFilter : PropertyFilter
    {
        public AllbitsFilter()
            : base("allbits")
        {
        }
    }

    /// <summary>
    /// The property lies between two values, both included.
    /// </summary>
    public class BwFilter : PropertyFilter
    {
        private string firstValue;
        private string secondValue;

        public BwFilter()
            : base("bw")
        {
        }

        public string FirstValue
        {
            get { return firstValue; }
            set { firstValue = value; }
        }

        public string SecondValue
        {
            get { return secondValue; }
            set { secondValue = value; }
        }

        protected override void WriteAttributes(XmlElement element)
        {
            element.SetAttribute("class", Class);
            element.SetAttribute("property", Property);
            element.SetAttribute("firstValue", firstValue);
            element.SetAttribute("secondValue", secondValue);
        }
    }
}
