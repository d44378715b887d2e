/*
 * Holds whether the master playback volume is muted as a product setting;
 * GetAllWin32AudioSettingsTask builds one from the Win32 audio manager's muted state, and equality
 * compares Enabled alone.
 */
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    internal class MasterVolumeMuteEnabledSetting : ProductSetting
    {
        /// <summary>
        /// Assigned once in the constructor, so the hash stays the same while the object sits in a
        /// settings HashSet.
        /// </summary>
        public bool Enabled { get; private set; }

        public MasterVolumeMuteEnabledSetting(bool enabled)
        {
            Enabled = enabled;
        }

        public override bool Equals(object another)
        {
            // Null and other types are left to ProductSetting's Equals.
            if (another is MasterVolumeMuteEnabledSetting)
            {
                return Enabled == ((MasterVolumeMuteEnabledSetting)another).Enabled;
            }
            else
            {
                return base.Equals(another);
            }
        }

        public override int GetHashCode()
        {
            return Enabled ? 1 : 0;
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Enabled: {Enabled}";
        }

        /// <summary>
        /// Null operands are handled before Equals is called on the left side.
        /// </summary>
        public static bool operator ==(MasterVolumeMuteEnabledSetting lhs, MasterVolumeMuteEnabledSetting rhs)
        {
            return object.Equals(lhs, rhs);
        }

        public static bool operator !=(MasterVolumeMuteEnabledSetting lhs, MasterVolumeMuteEnabledSetting rhs)
        {
            return !object.Equals(lhs, rhs);
        }
    }
}
