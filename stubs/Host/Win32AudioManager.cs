// Stand-in for 005's Win32AudioManager (IWin32AudioManager over the native TBWin32Audio library): each call
// goes to the Windows audio endpoints of the USB device with the attached VID and PID (USBAudioDevice).
// As there, a getter whose device is not plugged in reads 0 or false, a setter reports whether the library
// answered OK (false when the device is not plugged in or refuses the value), sidetone mute is not a
// control of the device (false), and the defaults are 005's constants.
using RENNONOR.Core;
using RENNONOR.Core.Platform;

namespace RENNONOR.Host.Platform
{
    public sealed class Win32AudioManager : IWin32AudioManager
    {
        public bool IsAttached { get; set; }
        public ushort Vid { get; set; }
        public ushort Pid { get; set; }

        /// <summary>
        /// Until this is called, Vid and Pid are 0 and no device answers.
        /// </summary>
        public void Attach(ushort vid, ushort pid)
        {
            Vid = vid;
            Pid = pid;
            IsAttached = true;
        }

        USBAudioDevice Device
        {
            get
            {
                var device = USBAudioDevice.Find(Vid, Pid);
                if (device == null)
                {
                    Logger.W($"TBWin32Audio: DEVICE_NOT_FOUND (VID 0x{Vid:X4}, PID 0x{Pid:X4})");
                }
                return device;
            }
        }

        public float GetPlaybackVolume() => Device?.PlaybackVolume ?? 0f;

        public bool SetPlaybackVolume(float percentage) => Device?.SetPlaybackVolume(percentage) ?? false;

        public float GetDefaultPlaybackVolume() => 5f;

        public bool GetPlaybackMuted() => Device?.PlaybackMuted ?? false;

        public bool SetPlaybackMuted(bool muted) => Device?.SetPlaybackMuted(muted) ?? false;

        public bool GetDefaultPlaybackMuted() => false;

        public float GetMicVolume() => Device?.MicVolume ?? 0f;

        public bool SetMicVolume(float percentage) => Device?.SetMicVolume(percentage) ?? false;

        public float GetDefultMicVolume() => .75f;

        public bool GetMicMuted() => Device?.MicMuted ?? false;

        public bool SetMicMuted(bool muted) => Device?.SetMicMuted(muted) ?? false;

        public bool GetDefaultMicMuted() => false;

        public float GetSidetoneVolume() => Device?.SidetoneVolume ?? 0f;

        public bool SetSidetoneVolume(float percentage) => Device?.SetSidetoneVolume(percentage) ?? false;

        public float GetDefaultSidetoneVolume() => .75f;

        public bool GetSidetoneMuted() => false;

        public bool SetSidetoneMuted(bool muted) => false;

        public bool GetDefaultSidetoneMuted() => false;
    }
}
