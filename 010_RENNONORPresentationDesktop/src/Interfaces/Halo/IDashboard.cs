/*
 * Four callback contracts, one each for ANC, game audio, microphone and SHH. Each reports a
 * toggle, a level or threshold as a float, or a preset from the DIAG constants enums. Splitting
 * them lets an implementer take only the notifications it needs.
 */
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Presentation.Desktop.Interfaces.Halo
{
    public interface IDashboardANC
    {
        void OnANCEnabledChanged(bool active);
        void OnANCLevelChanged(float level);
    }

    public interface IDashboardGame
    {
        /// <summary>
        /// Same signature as IEqualizer.OnGameEQModeChanged, so a class implementing both can
        /// satisfy them with one method.
        /// </summary>
        void OnGameEQModeChanged(EQ_MODE mode);
        void OnTrebleBoostLevelChanged(float level);
        void OnBassBoostLevelChanged(float level);
        void OnDialogBoostLevelChanged(float level);
        void OnGameBasicEQChanged(GAME_BASIC_EQ preset);
    }

    public interface IDashboardMic
    {
        void OnMicMonitorEnabledChanged(bool active);
        void OnMicMonitorLevelChanged(float level);
        void OnMicMuteEnabledChanged(bool active);
        void OnMicNoiseGateEnabledChanged(bool active);
        void OnMicNoiseGateThresholdChanged(float threshold);
        void OnMicSensitivityLevelChanged(float level);
        void OnMicBasicEQChanged(MIC_BASIC_EQ preset);
    }

    public interface IDashboardSHH
    {
        void OnSHHEnabledChanged(bool active);
        void OnSHHLevelChanged(float level);
        void OnSHHPresetChanged(SHH_PRESET preset);
    }
}
