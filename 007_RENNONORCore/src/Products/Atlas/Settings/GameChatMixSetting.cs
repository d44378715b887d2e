using System;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    /// <summary>
    /// Game/chat mix in the range -1 to 1.
    /// </summary>
    internal class GameChatMixSetting : ProductSetting
    {
        public float MinMix => -1f;

        public float MaxMix => 1.0f;

        public double SerializedMix { get; private set; }

        public float Mix
        {
            get
            {
                // MaxMix is 1, so the serialized and normalized values are the same.
                return (float)SerializedMix / MaxMix;
            }

            private set
            {
                SerializedMix = value * MaxMix;
            }
        }

        public GameChatMixSetting(double serializedMix)
        {
            // The float cast drops the value to single precision before it is stored.
            SerializedMix = (float)serializedMix;
        }

        /// <summary>
        /// A float argument selects this constructor and a double the other; both give the same
        /// result.
        /// </summary>
        public GameChatMixSetting(float normalizedMix)
        {
            Mix = normalizedMix;
        }

        public override bool Equals(object another)
        {
            if (another is GameChatMixSetting)
            {
                // Mixes within 0.001 count as equal, but the hash rounds to 1/10000 and may differ
                // for equal values.
                return Core.Utilities.Utilities.Equal(Mix, ((GameChatMixSetting)another).Mix, 0.001f);
            }
            else
            {
                return base.Equals(another);
            }
        }

        public override int GetHashCode()
        {
            return Convert.ToInt32(Mix * 10000);
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Mix: {Mix}";
        }

        public static bool operator ==(GameChatMixSetting lhs, GameChatMixSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(GameChatMixSetting lhs, GameChatMixSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
