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
            // Returns true for any non-null argument, other types included.
            return another != null;
        }

        public override int GetHashCode()
        {
            // A constant hash keeps GetHashCode in step with Equals returning true for any non-null argument.
            return 0;
        }

        public override string ToString()
        {
            return string.Format("<{0}>", this.GetType().Name);
        }

        public static bool operator ==(RemappableButtonPressedEvent lhs, RemappableButtonPressedEvent rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(RemappableButtonPressedEvent lhs, RemappableButtonPressedEvent rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
