/*
 * Builds distinguished names from relative names, turns a SecureString into a plain string, quotes
 * values as PowerShell arguments, and finds managed-object meta by class id, by case-insensitive
 * class id or by xml tag. The three lookups share dictionaries that LoadMeta fills once, under a
 * lock, by reflecting over this assembly. Each lookup calls LoadMeta first, so no separate
 * start-up call is needed.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;

namespace Calranex.Imc
{
    /// <summary>
    /// Helpers for dns, secure strings and the managed-object meta that each class keeps in its
    /// static Meta field.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Null until LoadMeta has run. metaByClassId is assigned last, and it is the field
        /// LoadMeta checks to see whether the maps are filled.
        /// </summary>
        private static Dictionary<string, UcsMoMeta> metaByClassId;
        private static Dictionary<string, UcsMoMeta> metaByCaseInsensitiveClassId;
        private static Dictionary<string, UcsMoMeta> metaByXmlTag;
        private static readonly object metaLock = new object();

        public static string MakeDn(params string[] rns)
        {
            // Joins in order with no escaping: MakeDn("sys", "rack-unit-1") gives
            // "sys/rack-unit-1", and no arguments give an empty string.
            return String.Join("/", rns);
        }

        /// <summary>
        /// The dn qualified with the controller it lives on, as "imc//dn".
        /// </summary>
        public static string UcsDn(ImcHandle handle, string dn)
        {
            return new Calranex.Imc.Cmdlets.UcsDn(handle, dn).ToString();
        }

        public static string ConvertToUnsecureString(SecureString secureString)
        {
            if (secureString == null)
            {
                return null;
            }
            IntPtr unmanaged = IntPtr.Zero;
            try
            {
                unmanaged = Marshal.SecureStringToGlobalAllocUnicode(secureString);
                return Marshal.PtrToStringUni(unmanaged);
            }
            finally
            {
                // Wipes and frees the unmanaged copy even when the conversion throws; only the
                // returned managed string keeps the plain text.
                Marshal.ZeroFreeGlobalAllocUnicode(unmanaged);
            }
        }

        public static UcsMoMeta FindMoMetaByClassId(string classId)
        {
            LoadMeta();
            return Find(metaByClassId, classId);
        }

        public static UcsMoMeta FindMoMetaByCaseInsensitiveClassId(string classId)
        {
            LoadMeta();
            return Find(metaByCaseInsensitiveClassId, classId);
        }

        public static UcsMoMeta FindMoMetaByXmlTag(string xmlTag)
        {
            LoadMeta();
            return Find(metaByXmlTag, xmlTag);
        }

        private static UcsMoMeta Find(Dictionary<string, UcsMoMeta> metas, string key)
        {
            UcsMoMeta meta;
            // A null key gives null instead of reaching TryGetValue, which would throw; an unknown
            // key also gives null.
            return key != null && metas.TryGetValue(key, out meta) ? meta : null;
        }

        /// <summary>
        /// Collects the Meta field of every managed-object class of this assembly, once.
        /// </summary>
        private static void LoadMeta()
        {
            lock (metaLock)
            {
                if (metaByClassId == null)
                {
                    Dictionary<string, UcsMoMeta> byClassId = new Dictionary<string, UcsMoMeta>();
                    // Holds the same entries, but its keys compare ignoring case, so "Foo" and
                    // "foo" find the same meta.
                    Dictionary<string, UcsMoMeta> byCaseInsensitiveClassId = new Dictionary<string, UcsMoMeta>(StringComparer.OrdinalIgnoreCase);
                    Dictionary<string, UcsMoMeta> byXmlTag = new Dictionary<string, UcsMoMeta>();
                    foreach (Type type in typeof(ManagedObject).Assembly.GetTypes())
                    {
                        // Only a public static Meta declared on the type itself counts.
                        FieldInfo field = type.GetField("Meta", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
                        if (type.IsSubclassOf(typeof(ManagedObject)) && field != null)
                        {
                            // A Meta of another type throws here, and a null one throws at the
                            // next line, leaving the maps unassigned so the next lookup scans
                            // again.
                            UcsMoMeta meta = (UcsMoMeta)field.GetValue(null);
                            meta.MoType = type;
                            // If two classes share a class id or xml tag, whichever type GetTypes
                            // lists later wins.
                            byClassId[meta.ClassId] = meta;
                            byCaseInsensitiveClassId[meta.ClassId] = meta;
                            byXmlTag[meta.XmlTag] = meta;
                        }
                    }
                    metaByCaseInsensitiveClassId = byCaseInsensitiveClassId;
                    metaByXmlTag = byXmlTag;
                    metaByClassId = byClassId;
                }
            }
        }

        /// <summary>
        /// A value as a PowerShell argument of the property type: a number bare where the type is
        /// numeric, anything else a double-quoted string with ` " and $ escaped.
        /// </summary>
        public static string FormatCmdletParameterValue(string value, Type type)
        {
            decimal number;
            // Numeric means decimal or any primitive except bool and char, so int, double and
            // IntPtr count; a null type is never numeric.
            bool numeric = type == typeof(decimal) || (type != null && type.IsPrimitive && type != typeof(bool) && type != typeof(char));
            // Only a plain signed decimal stays bare: "-12.5" passes, while "1,000", "1e3", " 5"
            // or null fall through and are quoted.
            if (numeric && Decimal.TryParse(value, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out number))
            {
                return value;
            }
            // Backticks are escaped first so that the backticks added for quotes and dollars are
            // not doubled: a"b$c becomes "a`"b`$c", and null becomes "".
            return "\"" + (value ?? String.Empty).Replace("`", "``").Replace("\"", "`\"").Replace("$", "`$") + "\"";
        }
    }
}
