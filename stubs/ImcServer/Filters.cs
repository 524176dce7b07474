// Stand-in for the Calranex IMC controller (a device), written for tests and tries.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace ImcServer
{
    /// <summary>
    /// A refusal that the controller answers with errorCode and errorDescr.
    /// </summary>
    internal sealed class ApiException : Exception
    {
        public ApiException(int code, string description) : base(description)
        {
            Code = code;
        }

        public int Code { get; private set; }
    }

    /// <summary>
    /// Turns the filter element of an inFilter into a test on an object's attributes.
    /// </summary>
    internal static class Filters
    {
        public static Func<XElement, bool> Build(XElement filter, int maxComponents)
        {
            string kind = filter.Name.LocalName;
            if (kind == "and" || kind == "or" || kind == "not")
            {
                List<Func<XElement, bool>> parts = new List<Func<XElement, bool>>();
                foreach (XElement child in filter.Elements())
                {
                    parts.Add(Build(child, maxComponents));
                }
                if (kind == "not")
                {
                    if (parts.Count != 1)
                    {
                        throw new ApiException(101, "A not filter takes exactly one filter");
                    }
                    return o => !parts[0](o);
                }
                if (parts.Count > maxComponents)
                {
                    throw new ApiException(103, "Filter component limit exceeded");
                }
                if (kind == "and")
                {
                    return o => parts.All(p => p(o));
                }
                return o => parts.Any(p => p(o));
            }

            string property = (string)filter.Attribute("property");
            if (string.IsNullOrEmpty(property))
            {
                throw new ApiException(101, "The " + kind + " filter has no property");
            }
            string value = (string)filter.Attribute("value") ?? string.Empty;
            switch (kind)
            {
                case "eq":
                    return o => string.Equals(Read(o, property), value, StringComparison.Ordinal);
                case "ne":
                    return o => !string.Equals(Read(o, property), value, StringComparison.Ordinal);
                case "gt":
                case "ge":
                case "lt":
                case "le":
                    return o => Ordered(kind, Compare(Read(o, property), value));
                case "wcard":
                    Regex pattern;
                    try
                    {
                        pattern = new Regex(value, RegexOptions.None, TimeSpan.FromSeconds(1));
                    }
                    catch (ArgumentException e)
                    {
                        throw new ApiException(101, "Bad wcard pattern: " + e.Message);
                    }
                    return o => pattern.IsMatch(Read(o, property));
                case "bw":
                    string first = (string)filter.Attribute("firstValue") ?? string.Empty;
                    string second = (string)filter.Attribute("secondValue") ?? string.Empty;
                    return o => Compare(first, Read(o, property)) <= 0 && Compare(Read(o, property), second) <= 0;
                case "anybit":
                    return o => Bits(Read(o, property), value, false);
                case "allbits":
                    return o => Bits(Read(o, property), value, true);
                default:
                    throw new ApiException(101, "Unknown filter " + kind);
            }
        }

        private static string Read(XElement element, string attribute)
        {
            return (string)element.Attribute(attribute) ?? string.Empty;
        }

        private static bool Ordered(string kind, int comparison)
        {
            return kind == "gt" ? comparison > 0 : kind == "ge" ? comparison >= 0 : kind == "lt" ? comparison < 0 : comparison <= 0;
        }

        private static int Compare(string left, string right)
        {
            decimal leftNumber;
            decimal rightNumber;
            if (decimal.TryParse(left, NumberStyles.Float, CultureInfo.InvariantCulture, out leftNumber)
                && decimal.TryParse(right, NumberStyles.Float, CultureInfo.InvariantCulture, out rightNumber))
            {
                return leftNumber.CompareTo(rightNumber);
            }
            return string.CompareOrdinal(left, right);
        }

        private static bool Bits(string attribute, string value, bool all)
        {
            long attributeMask;
            long valueMask;
            if (long.TryParse(attribute, NumberStyles.Integer, CultureInfo.InvariantCulture, out attributeMask)
                && long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out valueMask))
            {
                return all ? (attributeMask & valueMask) == valueMask : (attributeMask & valueMask) != 0;
            }
            HashSet<string> present = new HashSet<string>(Tokens(attribute), StringComparer.Ordinal);
            string[] wanted = Tokens(value);
            return all ? wanted.All(present.Contains) : wanted.Any(present.Contains);
        }

        private static string[] Tokens(string list)
        {
            return list.Split(',').Select(t => t.Trim()).Where(t => t.Length > 0).ToArray();
        }
    }
}
