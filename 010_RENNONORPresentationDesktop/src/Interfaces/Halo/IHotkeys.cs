/*
 * Hotkey actions: one toggles master volume mute, the others pass the new on or off state for SHH,
 * mic mute, noise gate, mic monitor and ANC.
 */
namespace RENNONOR.Presentation.Desktop.Interfaces.Halo
{
    public interface IHotkeys
    {
        void ToggleMasterVolumeMute();
        void OnSHHEnabledChanged(bool enabled);
        void OnMicMuteEnabledChanged(bool enabled);
        void OnMicNoiseGateEnabledChanged(bool enabled);
        void OnMicMonitorEnabledChanged(bool enabled);
        void OnANCEnabledChanged(bool enabled);
    }
}
