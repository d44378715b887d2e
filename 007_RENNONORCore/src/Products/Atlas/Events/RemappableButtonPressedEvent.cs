using System;
using RENNONOR.Core.Products.Events;

namespace RENNONOR.Core.Products.Atlas.Events
{
    /// <summary>
    /// Carries no data, so any two instances are treated as equal.
    /// </summary>
    class RemappableButtonPressedEvent : ProductEvent
    {
        public override bool Equals(object another)
        {
            // Returns true for any argument, null and other types included.
            return true;
        }

        public override int GetHashCode()
        {
            // A constant hash keeps GetHashCode in step with Equals always returning true.
            return 0;
        }

        public override string ToString()
        {
            return string.Format("<{0}>", this.GetType().Name);
        }

        public static bool operator ==(RemappableButtonPressedEvent lhs, RemappableButtonPressedEvent rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(RemappableButtonPressedEvent lhs, RemappableButtonPressedEvent rhs)
        {
            return !lhs.Equals(rhs);
        }
    }
}
