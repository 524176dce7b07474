using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Text;
using System.Text.RegularExpressions;
using Calranex.Imc.Cmdlets;

namespace Calranex.Imc
{
    /// <summary>
    /// Helpers that the cmdlets share: filters, results, errors and paths.
    /// </summary>
    public static class CmdletUtils
    {
        /// <summary>
        /// The most components an and/or group of a filter may have for the controller.
        /// </summary>
        public const int FilterMaxComponentLimit = 10;

        public static string FirstCharLower(string name)
        {
            return String.IsNullOrEmpty(name) ? name : Char.ToLowerInvariant(name[0]) + name.Substring(1);
        }

        /// <summary>
        /// Parses a -Filter text such as "Model -like 'A*' -and -not (Id -eq 2)" into a filter
        /// on the objects of xmlTag, keeping the property names as written.
        /// </summary>
        public static AbstractFilter ConvertToAbstractFilter(string filter, string xmlTag)
        {
            FilterParser parser = new FilterParser(filter, xmlTag);
            return parser.Parse();
        }

        /// <summary>
        /// Points the property filters at xmlTag and turns property names into the xml attribute
        /// names of its meta.
        /// </summary>
        public static void FixFilter(AbstractFilter filter, string xmlTag)
        {
            PropertyFilter propertyFilter = filter as PropertyFilter;
            if (propertyFilter != null)
            {
                UcsMoMeta meta = Utils.FindMoMetaByXmlTag(xmlTag);
                UcsPropertyMeta property = meta == null ? null : meta.FindPropertyByName(propertyFilter.Property);
                propertyFilter.Class = xmlTag;
                propertyFilter.Property = property == null ? FirstCharLower(propertyFilter.Property) : property.XmlAttribute;
            }
            foreach (AbstractFilter child in filter.GetChild<AbstractFilter>())
            {
                FixFilter(child, xmlTag);
            }
        }

        /// <summary>
        /// Nests every and/or group that has more than FilterMaxComponentLimit components into
        /// groups of the same kind that the controller accepts.
        /// </summary>
        public static AbstractFilter HandleFilterMaxComponentLimit(ImcHandle handle, AbstractFilter filter)
        {
            List<AbstractFilter> components = filter.GetChild<AbstractFilter>();
            for (int i = 0; i < components.Count; i++)
            {
                components[i] = HandleFilterMaxComponentLimit(handle, components[i]);
            }
            while ((filter is AndFilter || filter is OrFilter) && components.Count > FilterMaxComponentLimit)
            {
                List<AbstractFilter> groups = new List<AbstractFilter>();
                for (int i = 0; i < components.Count; i += FilterMaxComponentLimit)
                {
                    AbstractFilter group = filter is AndFilter ? (AbstractFilter)new AndFilter() : new OrFilter();
                    for (int j = i; j < Math.Min(i + FilterMaxComponentLimit, components.Count); j++)
                    {
                        group.AddChild(components[j]);
                    }
                    groups.Add(group);
                }
                components = groups;
            }
            filter.ClearChildren();
            foreach (AbstractFilter component in components)
            {
                filter.AddChild(component);
            }
            return filter;
        }

        /// <summary>
        /// Writes the objects that the query found, each followed by the objects nested below it
        /// when it was hierarchical, or the controller's error.
        /// </summary>
        public static void HandleConfigResolveClass<T>(UcsRTask task, ImcHandle handle, ConfigResolveClass method, UcsRControlBlock cb) where T : ManagedObject
        {
            if (method.ErrorCode != 0)
            {
                cb.WriteUcsErrorMethod(task, handle, method);
                return;
            }
            List<ManagedObject> results = new List<ManagedObject>();
            foreach (ManagedObject mo in method.OutConfigs.GetChild<ManagedObject>())
            {
                Flatten(mo, results);
            }
            cb.WriteUcsObject(task, results, true);
        }

        private static void Flatten(ManagedObject mo, List<ManagedObject> results)
        {
            results.Add(mo);
            foreach (ManagedObject child in mo.GetChild<ManagedObject>())
            {
                mo.RemoveChild(child);
                if (String.IsNullOrEmpty(child.Dn))
                {
                    child.Dn = mo.Dn + "/" + child.Rn;
                    child.MarkClean();
                }
                Flatten(child, results);
            }
        }

        public static ErrorCategory GetErrorCategory(int errorCode)
        {
            switch (errorCode)
            {
                case 551:
                    return ErrorCategory.AuthenticationError;
                case 552:
                    return ErrorCategory.PermissionDenied;
                case 101:
                case 103:
                    return ErrorCategory.InvalidArgument;
                default:
                    return ErrorCategory.NotSpecified;
            }
        }

        /// <summary>
        /// A PowerShell path as a file system path: wildcards resolved to the first match, a path
        /// that does not exist yet taken as written.
        /// </summary>
        public static string ResolvePath(PSCmdlet cmdlet, string path)
        {
            if (WildcardPattern.ContainsWildcardCharacters(path))
            {
                ProviderInfo provider;
                Collection<string> paths = cmdlet.SessionState.Path.GetResolvedProviderPathFromPSPath(path, out provider);
                if (paths.Count > 0)
                {
                    return paths[0];
                }
            }
            return cmdlet.SessionState.Path.GetUnresolvedProviderPathFromPSPath(path);
        }

        /// <summary>
        /// Recursive-descent parser of the -Filter grammar (Sydatra.Parsing.RuleConstants):
        /// expressions joined left to right by -and and -or; -not; parentheses; Prop op Value;
        /// Prop -cbw Value,Value; Prop -anybit|-allbits Value,Value...
        /// </summary>
        private class FilterParser
        {
            private static readonly Regex tokenRegex = new Regex(
                @"\G\s*(?:(?<p>[(),])|(?<o>-[A-Za-z]+)|'(?<s>(?:[^']|'')*)'|""(?<d>(?:[^""]|"""")*)""|(?<w>[^\s(),'""]+))");
            private static readonly Regex propRegex = new Regex(@"^[A-Za-z_][A-Za-z0-9_]*$");

            private string text;
            private string xmlTag;
            private List<Match> tokens = new List<Match>();
            private int index;

            public FilterParser(string text, string xmlTag)
            {
                this.text = text ?? String.Empty;
                this.xmlTag = xmlTag;
                int position = 0;
                while (position < this.text.Length && this.text.Substring(position).Trim().Length > 0)
                {
                    Match match = tokenRegex.Match(this.text, position);
                    if (!match.Success)
                    {
                        throw Error(this.text.Length - this.text.Substring(position).TrimStart().Length, "unexpected character");
                    }
                    tokens.Add(match);
                    position = match.Index + match.Length;
                }
            }

            public AbstractFilter Parse()
            {
                AbstractFilter filter = ParseExpression();
                if (index < tokens.Count)
                {
                    throw Error(Start(tokens[index]), "-and, -or or the end expected");
                }
                return filter;
            }

            private AbstractFilter ParseExpression()
            {
                AbstractFilter left = ParseSemiExpression();
                while (IsOperator("-and") || IsOperator("-or"))
                {
                    bool and = IsOperator("-and");
                    index++;
                    AbstractFilter right = ParseSemiExpression();
                    if (!(and ? left is AndFilter : left is OrFilter))
                    {
                        AbstractFilter group = and ? (AbstractFilter)new AndFilter() : new OrFilter();
                        group.AddChild(left);
                        left = group;
                    }
                    left.AddChild(right);
                }
                return left;
            }

            private AbstractFilter ParseSemiExpression()
            {
                if (IsOperator("-not"))
                {
                    index++;
                    NotFilter not = new NotFilter();
                    not.AddChild(ParseSemiExpression());
                    return not;
                }
                if (IsPunctuation("("))
                {
                    index++;
                    AbstractFilter inner = ParseExpression();
                    Expect(")");
                    return inner;
                }
                if (index >= tokens.Count || !tokens[index].Groups["w"].Success || !propRegex.IsMatch(tokens[index].Value.Trim()))
                {
                    throw Error(Position(), "a property, -not or ( expected");
                }
                string property = tokens[index++].Value.Trim();
                string op = index < tokens.Count && tokens[index].Groups["o"].Success ? tokens[index].Groups["o"].Value.ToLowerInvariant() : null;
                index++;
                switch (op)
                {
                    case "-eq":
                        return Property(new EqFilter(), property, ParseValue());
                    case "-ne":
                        return Property(new NeFilter(), property, ParseValue());
                    case "-gt":
                        return Property(new GtFilter(), property, ParseValue());
                    case "-ge":
                        return Property(new GeFilter(), property, ParseValue());
                    case "-lt":
                        return Property(new LtFilter(), property, ParseValue());
                    case "-le":
                        return Property(new LeFilter(), property, ParseValue());
                    case "-like":
                        return Property(new WcardFilter(), property, WildcardToRegex(ParseValue()));
                    case "-notlike":
                        return Not(Property(new WcardFilter(), property, WildcardToRegex(ParseValue())));
                    case "-match":
                        return Property(new WcardFilter(), property, ParseValue());
                    case "-notmatch":
                        return Not(Property(new WcardFilter(), property, ParseValue()));
                    case "-cbw":
                        BwFilter between = (BwFilter)Property(new BwFilter(), property, null);
                        between.FirstValue = ParseValue();
                        Expect(",");
                        between.SecondValue = ParseValue();
                        return between;
                    case "-anybit":
                        return Property(new AnybitFilter(), property, ParseMultiValue());
                    case "-allbits":
                        return Property(new AllbitsFilter(), property, ParseMultiValue());
                    default:
                        index--;
                        throw Error(Position(), "a comparison operator expected after " + property);
                }
            }

            private string ParseMultiValue()
            {
                List<string> values = new List<string>();
                values.Add(ParseValue());
                while (IsPunctuation(","))
                {
                    index++;
                    values.Add(ParseValue());
                }
                return String.Join(",", values.ToArray());
            }

            private string ParseValue()
            {
                if (index < tokens.Count)
                {
                    Match token = tokens[index];
                    if (token.Groups["s"].Success)
                    {
                        index++;
                        return token.Groups["s"].Value.Replace("''", "'");
                    }
                    if (token.Groups["d"].Success)
                    {
                        index++;
                        return token.Groups["d"].Value.Replace("\"\"", "\"");
                    }
                    if (token.Groups["w"].Success)
                    {
                        index++;
                        return token.Value.Trim();
                    }
                }
                throw Error(Position(), "a value expected");
            }

            private AbstractFilter Property(PropertyFilter filter, string property, string value)
            {
                filter.Class = xmlTag;
                filter.Property = property;
                filter.Value = value;
                return filter;
            }

            private static AbstractFilter Not(AbstractFilter filter)
            {
                NotFilter not = new NotFilter();
                not.AddChild(filter);
                return not;
            }

            private static string WildcardToRegex(string wildcard)
            {
                StringBuilder regex = new StringBuilder("^");
                foreach (char c in wildcard)
                {
                    regex.Append(c == '*' ? ".*" : c == '?' ? "." : Regex.Escape(c.ToString()));
                }
                return regex.Append("$").ToString();
            }

            private bool IsOperator(string op)
            {
                return index < tokens.Count && tokens[index].Groups["o"].Success &&
                    String.Equals(tokens[index].Groups["o"].Value, op, StringComparison.OrdinalIgnoreCase);
            }

            private bool IsPunctuation(string punctuation)
            {
                return index < tokens.Count && tokens[index].Groups["p"].Value == punctuation;
            }

            private void Expect(string punctuation)
            {
                if (!IsPunctuation(punctuation))
                {
                    throw Error(Position(), "'" + punctuation + "' expected");
                }
                index++;
            }

            private int Position()
            {
                return index < tokens.Count ? Start(tokens[index]) : text.Length;
            }

            private static int Start(Match token)
            {
                return token.Index + token.Length - token.Value.TrimStart().Length;
            }

            private Exception Error(int position, string expected)
            {
                return new ArgumentException(String.Format("Invalid filter \"{0}\" at position {1}: {2}.", text, position + 1, expected));
            }
        }
    }
}
