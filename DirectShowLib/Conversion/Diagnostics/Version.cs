using System;

namespace DirectShowLib.Conversion.Diagnostics
{
    /// <summary>
    /// A file version of four parts for the installation tests. A part below 0 is not given and
    /// matches any value; Empty gives none, so a test with it as a bound has no such bound.
    /// </summary>
    public class Version : IComparable<Version>
    {
        public static readonly Version Empty = new Version(-1, -1, -1, -1);

        private readonly int[] parts;

        public Version(int major, int minor, int build, int revision)
        {
            parts = new[] { major, minor, build, revision };
        }

        public bool IsEmpty { get { return Array.TrueForAll(parts, p => p < 0); } }

        public int CompareTo(Version other)
        {
            for (int i = 0; i < 4; i++)
            {
                if (parts[i] < 0 || other.parts[i] < 0 || parts[i] == other.parts[i])
                    continue;
                return parts[i].CompareTo(other.parts[i]);
            }
            return 0;
        }

        public override string ToString()
        {
            return string.Join(".", Array.ConvertAll(parts, p => p < 0 ? "*" : p.ToString()));
        }
    }
}
