/*
 * Callback contract reporting earbud battery levels, button functions, audio preset mode and game
 * mode state.
 */
namespace RENNONOR.Core.Products.Air.Listeners
{
    public interface IAirPearlSettingsListener
    {
        void OnBatteryLevelsUpdated(BatteryLevels levels);

        void OnButtonFunctionsUpdated(ButtonFunctions functions);

        void OnAudioPresetUpdated(AUDIO_PRESET_MODE mode);

        void OnGameModeEnabledUpdated(bool enabled);
    }
}
