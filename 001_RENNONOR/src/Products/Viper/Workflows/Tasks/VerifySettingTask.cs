/*
 * Decides whether a setting read back from a Viper device matches the one that was applied. Game
 * presets, stream presets and LED color have their own comparisons; every other type goes to the
 * base check.
 */
using RENNONOR.Products.Workflows.Tasks;

using RENNONOR.Products.Settings;

using RENNONOR.Products.Viper.Settings;


namespace RENNONOR.Products.Viper.Workflows.Tasks
{
    public class VerifySettingTask : RENNONOR.Products.Workflows.Tasks.VerifySettingTask
    {
        #region Constructors

        public VerifySettingTask() : base()
        {
        }

        #endregion

        #region Helpers

        /// <summary>
        /// readSetting is cast to the applied setting's type, so a read-back value of a different
        /// type throws InvalidCastException.
        /// </summary>
        protected override bool VerifySetting(ProductSetting appliedSetting, ProductSetting readSetting)
        {
            if(appliedSetting is GamePresetSetting)
            {
                // In CUSTOM_EQ mode only the EQ name keys are compared, so two presets with the
                // same key pass even if their EQ values differ; in other modes the settings' Mode
                // values are compared.
                if(((GamePresetSetting)appliedSetting).AudioPreset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
                {
                    return ((GamePresetSetting)readSetting).AudioPreset.CustomEQ.NameKey == ((GamePresetSetting)appliedSetting).AudioPreset.CustomEQ.NameKey;
                }
                else
                {
                    return ((GamePresetSetting)readSetting).Mode == ((GamePresetSetting)appliedSetting).Mode;
                }
            }
            else if(appliedSetting is StreamPresetSetting)
            {
                if(((StreamPresetSetting)appliedSetting).AudioPreset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
                {
                    return ((StreamPresetSetting)readSetting).AudioPreset.CustomEQ.NameKey == ((StreamPresetSetting)appliedSetting).AudioPreset.CustomEQ.NameKey;
                }
                else
                {
                    return ((StreamPresetSetting)readSetting).Mode == ((StreamPresetSetting)appliedSetting).Mode;
                }
            }
            else if(appliedSetting is LEDColorSetting)
            {
                // Only the color name keys are compared; the RGB channels are not checked.
                return ((LEDColorSetting)readSetting).Color.NameKey == ((LEDColorSetting)appliedSetting).Color.NameKey;
            }
            else
            {
                return base.VerifySetting(appliedSetting, readSetting);
            }
        }

        #endregion
    }
}
