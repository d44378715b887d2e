/*
 * Callback contract for customize settings: auto shutoff time, voice prompt and tone levels, and
 * the remappable encoder and button functions, held separately for PC mode and console mode.
 */
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Presentation.Desktop.Interfaces.Halo
{
    public interface ICustomize
    {
        /// <summary>
        /// The time arrives as a byte, so it ranges from 0 to 255.
        /// </summary>
        void OnAutoShutoffTimeChanged(byte time);
        void OnVoicePromptsLevelChanged(float level);
        void OnTonesLevelChanged(float level);

        void OnPCModeRemappableEncoderFunctionChanged(REMAPPABLE_ENCODER_FUNCTION function);
        void OnPCModeRemappableButtonFunctionChanged(REMAPPABLE_BUTTON_FUNCTION function);
        void OnConsoleModeRemappableEncoderFunctionChanged(REMAPPABLE_ENCODER_FUNCTION function);
        void OnConsoleModeRemappableButtonFunctionChanged(REMAPPABLE_BUTTON_FUNCTION function);
    }
}
