namespace RENNONOR.Core.Products.Halo.Settings
{
    /// <summary>
    /// Mic sensitivity level held as a float level and a serialized byte.
    /// </summary>
    public class MicSensitivityLevelSetting : FloatLevelSetting
    {
        #region Constructor
        public MicSensitivityLevelSetting(float level)
        {
            Level = level;
        }

        public MicSensitivityLevelSetting(byte serializedLevel)
        {
            SerializedLevel = serializedLevel;
        }
        #endregion

        #region Equals
        public override bool Equals(object another)
        {
            if (another == null || !GetType().Equals(another.GetType()))
            {
                return false;
            }

            // Two settings are equal when either the float level or the serialized byte matches,
            // so a setting built from a float and one built from a byte can still compare equal.
            return ((MicSensitivityLevelSetting)another).Level == Level ||
                ((MicSensitivityLevelSetting)another).SerializedLevel == SerializedLevel;
        }

        public override int GetHashCode()
        {
            // Hashes on the serialized byte only; two equal settings whose float levels match but
            // whose bytes differ hash differently.
            return SerializedLevel;
        }

        public override string ToString()
        {
            return string.Format("<{0}>: Level: {1}",
                GetType().Name,
                Level);
        }

        /// <summary>
        /// Null operands are handled before Equals is called on lhs.
        /// </summary>
        public static bool operator ==(MicSensitivityLevelSetting lhs, MicSensitivityLevelSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(MicSensitivityLevelSetting lhs, MicSensitivityLevelSetting rhs)
        {
            return !(object.Equals(lhs, rhs));
        }
        #endregion
    }
}
