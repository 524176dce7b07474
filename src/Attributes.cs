using System;
using System.Globalization;
using System.Management.Automation;
using System.Text.RegularExpressions;

namespace Calranex.Imc
{
    /// <summary>
    /// Accepts a value that lies in one of the ranges ("0-4294967295"), is one of the values or
    /// matches one of the patterns.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class UcsValidateAttribute : ValidateArgumentsAttribute
    {
        private string[] ranges;
        private string[] values;
        private string[] patterns;

        public UcsValidateAttribute(string[] ranges, string[] values, string[] patterns)
        {
            this.ranges = ranges;
            this.values = values;
            this.patterns = patterns;
        }

        protected override void Validate(object arguments, EngineIntrinsics engineIntrinsics)
        {
            string value = arguments == null ? null : Convert.ToString(arguments, CultureInfo.InvariantCulture);
            if (!UcsPropertyMeta.Validate(value, ranges, values, patterns))
            {
                throw new ValidationMetadataException(String.Format(
                    "The argument \"{0}\" is not in the range {1}, nor one of the values \"{2}\", nor does it match the patterns \"{3}\".",
                    value, String.Join(", ", ranges), String.Join("\", \"", values), String.Join("\", \"", patterns)));
            }
        }
    }

    /// <summary>
    /// Turns a short id such as "1" or "1/2" into the object of the dn that the template gives,
    /// such as sys/rack-unit-1/bios; any other argument passes unchanged.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class MoPatternAttribute : ArgumentTransformationAttribute
    {
        private string xmlTag;
        private Regex pattern;
        private string dnTemplate;

        public MoPatternAttribute(string xmlTag, string pattern, string dnTemplate)
        {
            this.xmlTag = xmlTag;
            this.pattern = new Regex("^" + pattern + "$");
            this.dnTemplate = dnTemplate;
        }

        public override object Transform(EngineIntrinsics engineIntrinsics, object inputData)
        {
            object value = inputData is PSObject ? ((PSObject)inputData).BaseObject : inputData;
            if (value is string || value is ValueType)
            {
                string id = Convert.ToString(value, CultureInfo.InvariantCulture);
                if (pattern.IsMatch(id))
                {
                    ManagedObject mo = ManagedObject.Create(xmlTag);
                    mo.Dn = pattern.Replace(id, dnTemplate);
                    mo.MarkClean();
                    return mo;
                }
            }
            return inputData;
        }
    }

    /// <summary>
    /// Marks a parameter that takes a dn.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DnAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a parameter whose value is a date and time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DateTimeAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a parameter that takes controller handles.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ImcHandleAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a parameter whose values are the controller's spellings of a yes/no setting.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class BooleanAttribute : Attribute
    {
        public BooleanAttribute(bool first, bool second, bool third, bool fourth)
        {
        }
    }
}
