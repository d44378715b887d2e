// Stand-in for 005's AudioMasterVolumeManager (IAudioMasterVolume over NAudio's default multimedia render
// endpoint): the default playback device is taken when the manager is made (USBAudioDevice.Default, the
// headset plugged in last) and kept; with none, as in 005, the level reads 0 and is only remembered, and
// the mute reads what was remembered, which a set turns into false.
using System;
using RENNONOR.Core.Platform;

namespace RENNONOR.Host.Platform
{
    public sealed class AudioMasterVolume : IAudioMasterVolume
    {
        readonly USBAudioDevice _device;
        float _masterVolumeLevel;
        bool _muteMasterVolume;
        Action<float> _onVolumeNotification;

        public AudioMasterVolume()
        {
            _device = USBAudioDevice.Default;
            RENNONOR.Core.Logger.D($"init AudioMasterVolume: {(object)_device ?? "no playback device"}");
        }

        public float MasterVolumeLevel
        {
            get { return _device != null ? _device.PlaybackVolume : 0; }
            set
            {
                if (_device != null)
                {
                    if (_device.PlaybackVolume == value)
                        return;
                    _device.SetPlaybackVolume(value);
                }
                _masterVolumeLevel = value;
            }
        }

        public bool MuteMasterVolume
        {
            get { return _device != null ? _device.PlaybackMuted : _muteMasterVolume; }
            set
            {
                if (_device != null)
                {
                    if (_device.PlaybackMuted == value)
                        return;
                    _device.SetPlaybackMuted(value);
                    _muteMasterVolume = value;
                }
                else
                    _muteMasterVolume = false;
            }
        }

        public Action<float> OnVolumeNotification
        {
            set { _onVolumeNotification = value; }
        }

        /// <summary>
        /// As 005, each call adds the handler once more.
        /// </summary>
        public void RegisterVolumeNotification()
        {
            if (_device != null)
            {
                _device.PlaybackVolumeChanged += Device_PlaybackVolumeChanged;
            }
        }

        public void UnregisterVolumeNotification()
        {
            if (_device != null)
            {
                _device.PlaybackVolumeChanged -= Device_PlaybackVolumeChanged;
            }
        }

        void Device_PlaybackVolumeChanged(float volume)
        {
            _onVolumeNotification?.Invoke(volume);
        }
    }
}
