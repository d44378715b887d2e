using Newtonsoft.Json;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.IOMessages.DIAG;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Viper.Settings
{
    /// <summary>
    /// Setting object for Game audio presets.
    /// </summary>
    public class GamePresetSetting : AudioPresetSetting
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public GamePresetSetting(AudioPreset preset) : base(preset)
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public GamePresetSetting(CustomEQ eq) : base(eq)
        {

        }
    }
}
