/*
 * Fixes the S700v2 attenuation range at -127 to 0 dB; both constructors pass the normalized float
 * or serialized byte to the base class unchanged.
 */
using RENNONOR.Utilities;

namespace RENNONOR.Products.S700v2.Settings
{
    public abstract class AttenuationLevelSetting : Products.Settings.AttenuationLevelSetting, Products.Settings.IAnalyticSetting
    {
        public override short MinDBLevel => -127;
        public override short MaxDBLevel => 0;

        public AttenuationLevelSetting(float normalizedLevel) : base(normalizedLevel) { }
        public AttenuationLevelSetting(byte serializedLevel) : base(serializedLevel) { }
    }
}
