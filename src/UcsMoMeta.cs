using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Calranex.Imc
{
    /// <summary>
    /// What the module knows of one attribute of a managed-object class.
    /// </summary>
    public class UcsPropertyMeta
    {
        /// <summary>
        /// Whether a user may set the attribute.
        /// </summary>
        public enum AccessType
        {
            ReadOnly,
            ReadWrite
        }

        private string name;
        private string xmlAttribute;
        private Type type;
        private AccessType access;
        private string[] ranges;
        private string[] values;
        private string[] patterns;

        public UcsPropertyMeta(string name, string xmlAttribute, Type type, AccessType access)
            : this(name, xmlAttribute, type, access, new string[] { }, new string[] { }, new string[] { })
        {
        }

        /// <summary>
        /// A property whose value must lie in one of the ranges ("0-65535"), be one of the values
        /// or match one of the patterns.
        /// </summary>
        public UcsPropertyMeta(string name, string xmlAttribute, Type type, AccessType access, string[] ranges, string[] values, string[] patterns)
        {
            this.name = name;
            this.xmlAttribute = xmlAttribute;
            this.type = type;
            this.access = access;
            this.ranges = ranges;
            this.values = values;
            this.patterns = patterns;
        }

        public string Name
        {
            get { return name; }
        }

        public string XmlAttribute
        {
            get { return xmlAttribute; }
        }

        public Type Type
        {
            get { return type; }
        }

        public AccessType Access
        {
            get { return access; }
        }

        public bool ValidatePropertyValue(string value)
        {
            return Validate(value, ranges, values, patterns);
        }

        /// <summary>
        /// True when there is no restriction, or when the value lies in a range, is one of the
        /// values or matches a pattern.
        /// </summary>
        internal static bool Validate(string value, string[] ranges, string[] values, string[] patterns)
        {
            if (ranges.Length == 0 && values.Length == 0 && patterns.Length == 0)
            {
                return true;
            }
            if (value == null)
            {
                return false;
            }
            if (Array.IndexOf(values, value) >= 0)
            {
                return true;
            }
            decimal number;
            if (Decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                foreach (string range in ranges)
                {
                    int separator = range.IndexOf('-', 1);
                    if (number >= Decimal.Parse(range.Substring(0, separator), CultureInfo.InvariantCulture) &&
                        number <= Decimal.Parse(range.Substring(separator + 1), CultureInfo.InvariantCulture))
                    {
                        return true;
                    }
                }
            }
            foreach (string pattern in patterns)
            {
                if (Regex.IsMatch(value, "^(?:" + pattern + ")$"))
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// What the module knows of a managed-object class: its class id, xml tag, rn template (such
    /// as "rack-unit-[serverId]"), the classes it contains and its properties.
    /// </summary>
    public class UcsMoMeta
    {
        private string classId;
        private string xmlTag;
        private string rn;
        private string[] childClassId;
        private UcsPropertyMeta[] properties;
        private Type moType;

        public UcsMoMeta(string classId, string xmlTag, string rn, string[] childClassId, params UcsPropertyMeta[] properties)
        {
            this.classId = classId;
            this.xmlTag = xmlTag;
            this.rn = rn;
            this.childClassId = childClassId;
            this.properties = properties;
        }

        public string ClassId
        {
            get { return classId; }
        }

        public string XmlTag
        {
            get { return xmlTag; }
        }

        public string Rn
        {
            get { return rn; }
        }

        public string[] ChildClassId
        {
            get { return childClassId; }
        }

        internal Type MoType
        {
            get { return moType; }
            set { moType = value; }
        }

        public UcsPropertyMeta FindPropertyByName(string name)
        {
            foreach (UcsPropertyMeta property in properties)
            {
                if (String.Equals(property.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return property;
                }
            }
            return null;
        }

        public UcsPropertyMeta FindPropertyByXmlAttribute(string xmlAttribute)
        {
            foreach (UcsPropertyMeta property in properties)
            {
                if (property.XmlAttribute == xmlAttribute)
                {
                    return property;
                }
            }
            return null;
        }

        /// <summary>
        /// Fills the naming properties of the rn template with the values, in order.
        /// </summary>
        public string MakeRn(params string[] values)
        {
            int index = 0;
            return Regex.Replace(rn, @"\[[^\]]+\]", delegate (Match match) { return values[index++]; });
        }
    }
}
