// Stand-in for the Windows audio endpoints of a USB headset (what the native TBWin32Audio library behind
// 005's Win32AudioManager finds by USB VID and PID, and what NAudio's MMDevice is to 005's audio classes):
// the playback (render) endpoint with its volume and mute, the microphone (capture) endpoint with its
// volume and mute, and the sidetone (the microphone repeated over the playback device) with its volume;
// sidetone mute is not a control of the device (the library reports it as false and does not set it).
// Volumes are scalars from 0 to 1; Windows refuses any other value and keeps the old one. A simulated
// headset plugs its audio function in here when it is plugged in, and takes it out when it is pulled out.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENNONOR.Host.Platform
{
    public sealed class USBAudioDevice
    {
        static readonly object _registryLock = new object();
        static readonly List<USBAudioDevice> _plugged = new List<USBAudioDevice>();

        readonly object _lock = new object();
        float _playbackVolume = 0.5f;
        bool _playbackMuted;
        float _micVolume = 0.75f;
        bool _micMuted;
        float _sidetoneVolume;

        public USBAudioDevice(string name, ushort vendorId, ushort productId)
        {
            Name = name;
            VendorId = vendorId;
            ProductId = productId;
        }

        public string Name { get; }

        public ushort VendorId { get; }

        public ushort ProductId { get; }

        #region Plugged devices

        /// <summary>
        /// The audio devices plugged in, oldest first.
        /// </summary>
        public static IReadOnlyList<USBAudioDevice> Plugged
        {
            get { lock (_registryLock) return _plugged.ToArray(); }
        }

        /// <summary>
        /// Windows makes the last audio device plugged in the default one; null with none plugged.
        /// </summary>
        public static USBAudioDevice Default
        {
            get { lock (_registryLock) return _plugged.LastOrDefault(); }
        }

        /// <summary>
        /// The plugged device with this VID and PID (the first one, as the library takes it); null
        /// when there is none.
        /// </summary>
        public static USBAudioDevice Find(ushort vendorId, ushort productId)
        {
            lock (_registryLock)
            {
                return _plugged.FirstOrDefault(device => device.VendorId == vendorId && device.ProductId == productId);
            }
        }

        public bool IsPlugged
        {
            get { lock (_registryLock) return _plugged.Contains(this); }
        }

        public void Plug()
        {
            lock (_registryLock)
            {
                if (!_plugged.Contains(this))
                {
                    _plugged.Add(this);
                }
            }
        }

        public void Unplug()
        {
            lock (_registryLock)
            {
                _plugged.Remove(this);
            }
        }

        #endregion

        /// <summary>
        /// Raised with the new playback volume whenever the playback volume or mute changes, from
        /// whatever side (as IAudioEndpointVolume's notification).
        /// </summary>
        public event Action<float> PlaybackVolumeChanged;

        public float PlaybackVolume
        {
            get { lock (_lock) return _playbackVolume; }
        }

        public bool PlaybackMuted
        {
            get { lock (_lock) return _playbackMuted; }
        }

        public float MicVolume
        {
            get { lock (_lock) return _micVolume; }
        }

        public bool MicMuted
        {
            get { lock (_lock) return _micMuted; }
        }

        public float SidetoneVolume
        {
            get { lock (_lock) return _sidetoneVolume; }
        }

        /// <summary>
        /// False (and no change) for a volume outside 0 to 1.
        /// </summary>
        public bool SetPlaybackVolume(float volume)
        {
            bool changed;
            lock (_lock)
            {
                if (!IsVolume(volume))
                {
                    return false;
                }
                changed = _playbackVolume != volume;
                _playbackVolume = volume;
            }
            if (changed)
            {
                PlaybackVolumeChanged?.Invoke(volume);
            }
            return true;
        }

        public bool SetPlaybackMuted(bool muted)
        {
            bool changed;
            float volume;
            lock (_lock)
            {
                changed = _playbackMuted != muted;
                _playbackMuted = muted;
                volume = _playbackVolume;
            }
            if (changed)
            {
                PlaybackVolumeChanged?.Invoke(volume);
            }
            return true;
        }

        public bool SetMicVolume(float volume)
        {
            lock (_lock)
            {
                if (!IsVolume(volume))
                {
                    return false;
                }
                _micVolume = volume;
                return true;
            }
        }

        public bool SetMicMuted(bool muted)
        {
            lock (_lock)
            {
                _micMuted = muted;
                return true;
            }
        }

        public bool SetSidetoneVolume(float volume)
        {
            lock (_lock)
            {
                if (!IsVolume(volume))
                {
                    return false;
                }
                _sidetoneVolume = volume;
                return true;
            }
        }

        static bool IsVolume(float volume) => volume >= 0f && volume <= 1f;

        public override string ToString() => $"{Name} [USB audio, VID 0x{VendorId:X4}, PID 0x{ProductId:X4}]";
    }
}
