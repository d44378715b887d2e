/*
 * Adds no state or behaviour to AudioPresetSetting; both constructors pass either an AudioPreset
 * or a CustomEQ straight to the base.
 */
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Viper.Settings
{
    public class StreamPresetSetting : AudioPresetSetting
    {
        public StreamPresetSetting (AudioPreset preset) : base(preset)
        {
        }

        public StreamPresetSetting (CustomEQ eq) : base(eq)
        {
        }
    }
}
