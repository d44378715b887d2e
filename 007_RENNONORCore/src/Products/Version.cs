namespace RENNONOR.Core.Products
{
    /// <summary>
    /// A firmware or software version: Major.Minor.Release, plus an Optional fourth number.
    /// Versions compare by value, field by field in that order.
    /// </summary>
    public class Version
    {
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Release { get; set; }
        public int Optional { get; set; }

        /// <summary>
        /// Older names for the same four numbers; reading or writing one of these reads or writes
        /// the field above.
        /// </summary>
        public int MajorVersion { get => Major; set => Major = value; }
        public int MinorVersion { get => Minor; set => Minor = value; }
        public int ReleaseVersion { get => Release; set => Release = value; }
        public int OptionalVersion { get => Optional; set => Optional = value; }

        public Version()
        {
        }

        /// <summary>
        /// Negative when a is older than b, 0 when equal, positive when newer.
        /// </summary>
        static int Compare(Version a, Version b)
        {
            if (a.Major != b.Major)
                return a.Major.CompareTo(b.Major);
            if (a.Minor != b.Minor)
                return a.Minor.CompareTo(b.Minor);
            if (a.Release != b.Release)
                return a.Release.CompareTo(b.Release);
            return a.Optional.CompareTo(b.Optional);
        }

        /// <summary>
        /// As with C#'s nullable numbers: a null on either side makes &gt; and &lt; false, and a
        /// null is equal only to another null.
        /// </summary>
        public static bool operator >(Version a, Version b) => !ReferenceEquals(a, null) && !ReferenceEquals(b, null) && Compare(a, b) > 0;

        public static bool operator <(Version a, Version b) => !ReferenceEquals(a, null) && !ReferenceEquals(b, null) && Compare(a, b) < 0;

        public static bool operator ==(Version a, Version b) => ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);

        public static bool operator !=(Version a, Version b) => !(a == b);

        public override bool Equals(object obj) => obj is Version other && Compare(this, other) == 0;

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = Major;
                hash = hash * 31 + Minor;
                hash = hash * 31 + Release;
                hash = hash * 31 + Optional;
                return hash;
            }
        }

        public override string ToString() => $"{Major}.{Minor}.{Release}";
    }
}
