/*
 * Callbacks for MPP settings updates: the transmitter state, plus the remapped encoder and button
 * functions, each reported separately for PC mode and console mode.
 */
using static RENNONOR.Core.Products.S700v2.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.S700v2.Listeners
{
    public interface IMPPSettingsListener
    {
        /// <summary>
        /// TX_STATE comes from the static using; its values match IO_TX_STATE_COMMON numbering.
        /// </summary>
        void OnTXStateChanged(TX_STATE state);
        void OnPCModeRemappableEncoderFunctionChanged(MPP_REMAPPABLE_ENCODER_FUNCTION function);
        void OnConsoleModeRemappableEncoderFunctionChanged(MPP_REMAPPABLE_ENCODER_FUNCTION function);
        void OnPCModeRemappableButtonFunctionChanged(MPP_REMAPPABLE_BUTTON_FUNCTION function);
        void OnConsoleModeRemappableButtonFunctionChanged(MPP_REMAPPABLE_BUTTON_FUNCTION function);
    }
}
