using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Calranex.Imc
{
    /// <summary>
    /// A controller firmware version such as 2.0(13e): major, minor, maintenance release and
    /// patch letters, compared in that order.
    /// </summary>
    public class ImcVersion : IComparable<ImcVersion>
    {
        private static readonly Regex versionRegex = new Regex(@"^\s*(\d+)\.(\d+)(?:\((\d+)([A-Za-z]*)\))?");

        private int major;
        private int minor;
        private int mr;
        private string patch;
        private string version;

        public ImcVersion(string version)
        {
            Match match = versionRegex.Match(version ?? String.Empty);
            if (!match.Success)
            {
                throw new FormatException(String.Format("Invalid version {0}.", version));
            }
            this.version = version.Trim();
            major = Int32.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            minor = Int32.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
            mr = match.Groups[3].Success ? Int32.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture) : 0;
            patch = match.Groups[4].Value.ToLowerInvariant();
        }

        public int CompareTo(ImcVersion other)
        {
            if (other == null)
            {
                return 1;
            }
            int result = major.CompareTo(other.major);
            if (result == 0)
            {
                result = minor.CompareTo(other.minor);
            }
            if (result == 0)
            {
                result = mr.CompareTo(other.mr);
            }
            if (result == 0)
            {
                result = patch.Length != other.patch.Length ? patch.Length.CompareTo(other.patch.Length) : String.CompareOrdinal(patch, other.patch);
            }
            return result;
        }

        public static bool operator <(ImcVersion left, ImcVersion right)
        {
            return Compare(left, right) < 0;
        }

        public static bool operator >(ImcVersion left, ImcVersion right)
        {
            return Compare(left, right) > 0;
        }

        public static bool operator <=(ImcVersion left, ImcVersion right)
        {
            return Compare(left, right) <= 0;
        }

        public static bool operator >=(ImcVersion left, ImcVersion right)
        {
            return Compare(left, right) >= 0;
        }

        private static int Compare(ImcVersion left, ImcVersion right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return Object.ReferenceEquals(right, null) ? 0 : -1;
            }
            return left.CompareTo(right);
        }

        public override string ToString()
        {
            return version;
        }
    }

    /// <summary>
    /// Versions the module checks against.
    /// </summary>
    public static class _VersionMeta
    {
        /// <summary>
        /// The oldest controller version the module supports.
        /// </summary>
        public static readonly ImcVersion Version151f = new ImcVersion("1.5(1f)");
    }
}
