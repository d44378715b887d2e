/*
 * Identifies a camera by its name alone, so equality, the == and != operators and the hash code
 * all agree on same-named instances, and a null camera can still be printed.
 */
using System;
using RENNONOR.Core.Localization;

namespace RENNONOR.Core.Products.Atlas
{
    public class NXCamera
    {
        public string Name { get; private set; }

        public NXCamera(string name)
        {
            Name = name;
        }

        public override bool Equals(object another)
        {
            if (another is NXCamera)
            {
                // Uses ordinal, case-sensitive string comparison, and two cameras whose names are
                // both null compare equal.
                return Name == ((NXCamera)another).Name;
            }
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            // A null name hashes to 0, which stays consistent with Equals.
            return Name?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>" + $": Name: {Name}";
        }

        public static string ToString(NXCamera camera)
        {
            // A null camera yields the localized no-camera text instead of throwing.
            return camera?.ToString() ?? Localized.NoCamera;
        }

        public static bool operator == (NXCamera lhs, NXCamera rhs)
        {
            // ReferenceEquals keeps this check from calling the operator itself again, so null
            // equals only null.
            if (ReferenceEquals(lhs, null))
            {
                return ReferenceEquals(rhs, null);
            }
            return lhs.Equals(rhs);
        }

        public static bool operator != (NXCamera lhs, NXCamera rhs)
        {
            return !(lhs == rhs);
        }
    }
}
