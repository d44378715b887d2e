/*
 * Decides whether a setting read back from a Viper device matches the one applied. Audio presets
 * and LED colour get Viper rules that compare name keys or modes; every other setting type is left
 * to the base VerifySettingTask.
 */
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Viper.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Viper.Workflows.Tasks
{
    public class VerifySettingTask : RENNONOR.Core.Products.Workflows.Tasks.VerifySettingTask
    {
        #region Constructor
        public VerifySettingTask() : base()
        {
        }
        #endregion

        /// <summary>
        /// readSetting is cast to the applied setting's type without a type test, so a read setting
        /// of another type makes the cast throw InvalidCastException.
        /// </summary>
        protected override bool VerifySetting(ProductSetting appliedSetting, ProductSetting readSetting)
        {
            if (appliedSetting is GamePresetSetting appliedGamePresetSetting)
            {
                GamePresetSetting readGamePresetSetting = (GamePresetSetting)readSetting;
                // For custom EQ only the name keys are compared, so two presets with the same key
                // but different band values pass; for built-in presets the mode alone decides. The
                // applied setting's mode picks the branch, so an applied custom EQ is still
                // checked by name key even when the read-back holds a built-in mode.
                if (appliedGamePresetSetting.AudioPreset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
                {
                    return readGamePresetSetting.AudioPreset.CustomEQ.NameKey == appliedGamePresetSetting.AudioPreset.CustomEQ.NameKey;
                }
                else
                {
                    return readGamePresetSetting.Mode == appliedGamePresetSetting.Mode;
                }
            }
            else if (appliedSetting is StreamPresetSetting appliedStreamPresetSetting)
            {
                StreamPresetSetting readStreamPresetSetting = (StreamPresetSetting)readSetting;
                if (appliedStreamPresetSetting.AudioPreset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
                {
                    return readStreamPresetSetting.AudioPreset.CustomEQ.NameKey == appliedStreamPresetSetting.AudioPreset.CustomEQ.NameKey;
                }
                else
                {
                    return readStreamPresetSetting.Mode == appliedStreamPresetSetting.Mode;
                }
            }
            else if (appliedSetting is RENNONOR.Core.Products.Viper.Settings.LEDColorSetting appliedLedColorSetting)
            {
                RENNONOR.Core.Products.Viper.Settings.LEDColorSetting readLedColorSetting = (RENNONOR.Core.Products.Viper.Settings.LEDColorSetting)readSetting;
                return readLedColorSetting.Color.NameKey == appliedLedColorSetting.Color.NameKey;
            }

            return base.VerifySetting(appliedSetting, readSetting);
        }
    }
}
