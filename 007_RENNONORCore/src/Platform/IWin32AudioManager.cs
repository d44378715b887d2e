namespace RENNONOR.Core.Platform {
/// <summary>
/// Windows audio endpoint control for one device, chosen by USB VID and PID through Attach.
/// </summary>
public interface IWin32AudioManager {
    bool IsAttached { get; set; }
    ushort Vid { get; set; }
    ushort Pid { get; set; }
    void Attach(ushort vid, ushort pid);

    // Playback (output)
    float GetPlaybackVolume(); // volume [0, 1] from attached device
    /// <summary>
    /// Percentage is in the range 0 to 1, where 0.5 means half volume.
    /// </summary>
    bool  SetPlaybackVolume(float percentage); // flags whether volume actually changed and updates UI if so
    float GetDefaultPlaybackVolume(); // always 0.5f
    bool  GetPlaybackMuted();
    bool  SetPlaybackMuted(bool muted); // flags whether volume actually changed
    bool  GetDefaultPlaybackMuted(); // always 0
                                     // Recording (input) from microphone
    float GetMicVolume(); // mic volume [0, 1] from attached device
    bool  SetMicVolume(float percentage); // flags whether volume actually changed and updates UI if so
    float GetDefultMicVolume(); // always 0.5f
    bool  GetMicMuted();
    bool  SetMicMuted(bool muted); // flags whether volume actually changed
    bool  GetDefaultMicMuted(); // always 0
                                // Recording (input) from sidetone (microphone repeated over playback device)
    float GetSidetoneVolume(); // sidetone volume [0, 1] from attached device
    bool  SetSidetoneVolume(float percentage); // flags whether volume actually changed and updates UI if so
    float GetDefaultSidetoneVolume(); // always 0
    /// <summary>
    /// Sidetone mute is not supported, so both calls return false.
    /// </summary>
    bool  GetSidetoneMuted(); // always false
    bool  SetSidetoneMuted(bool muted); // always false
    bool  GetDefaultSidetoneMuted();
}
}
