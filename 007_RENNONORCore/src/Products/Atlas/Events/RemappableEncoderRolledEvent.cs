/*
 * Event carrying the direction an encoder was rolled in, compared by value: two events with the
 * same direction are equal and hash alike.
 */
using System;
using RENNONOR.Core.Products.Events;

namespace RENNONOR.Core.Products.Atlas.Events
{
    class RemappableEncoderRolledEvent : ProductEvent
    {
        public REMAPPABLE_ENCODER_ROLL_DIRECTION Direction { get; private set; }

        public RemappableEncoderRolledEvent(REMAPPABLE_ENCODER_ROLL_DIRECTION direction)
        {
            Direction = direction;
        }

        public override bool Equals(object another)
        {
            if (another is RemappableEncoderRolledEvent)
            {
                // Two encoder events are equal only when their directions match; any other
                // argument falls back to ProductEvent.Equals.
                return Direction == ((RemappableEncoderRolledEvent)another).Direction;
            }
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            // The hash is the direction's numeric value narrowed to a byte, so equal directions
            // always share a hash.
            return (byte) Direction;
        }

        public override string ToString()
        {
            return string.Format("<{0}>: Direction: {1}", this.GetType().Name, Direction);
        }

        /// <summary>
        /// Both operators go through object.Equals, so null operands are handled.
        /// </summary>
        public static bool operator ==(RemappableEncoderRolledEvent lhs, RemappableEncoderRolledEvent rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(RemappableEncoderRolledEvent lhs, RemappableEncoderRolledEvent rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
