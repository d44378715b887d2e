/*
 * Byte values for the Viper MCU mode, reported through IViperSettingsListener.OnMCUModeChanged.
 */
namespace RENNONOR.Core.Products.Viper
{
    public enum MCU_MODE : byte
    {
        VIPERX_PC = 0x01,
        VIPERX_XBOX = 0x02,
        VIPERP_PS4 = 0x04,
        VIPERP_PC = 0x05
    }
}
