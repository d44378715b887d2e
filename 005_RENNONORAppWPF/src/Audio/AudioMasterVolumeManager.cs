/*
 * Exposes the master volume, mute flag and volume-change events of the default multimedia playback
 * endpoint through NAudio's Core Audio API, registered with the Xamarin.Forms dependency service.
 * The constructor looks up the device once. If that throws, the error is logged and dev stays
 * null, and each member falls back: volume reads 0, mute reads the cached field, and registering
 * for notifications does nothing. Callers assign OnVolumeNotification and then call
 * RegisterVolumeNotification, so device changes reach the callback as a scalar level.
 * UnregisterVolumeNotification detaches the handler.
 */
using System;
using NAudio.CoreAudioApi;
using RENNONOR.Core;
using RENNONOR.Core.Platform;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.Audio.AudioMasterVolumeManager))]

namespace RENNONOR.App.WPF.Audio
{
    public class AudioMasterVolumeManager : IAudioMasterVolume
    {
        MMDevice dev;
        float _masterVolumeLevel;
        bool _muteMasterVolume;
        Action<float> _onVolumeNotification;

        public AudioMasterVolumeManager()
        {
            try
            {
                Logger.D("init AudioMasterVolumeManager");
                MMDeviceEnumerator devEnum = new MMDeviceEnumerator();
                // dev is never reassigned after this, so members keep working on the endpoint that
                // was default at construction.
                dev = devEnum.GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia);
            }
            catch (Exception e)
            {
                Logger.Error(e.Message ?? "");
            }
        }

        public float MasterVolumeLevel
        {
            get
            {
                if(dev != null)
                    return dev.AudioEndpointVolume.MasterVolumeLevelScalar;
                else
                    return 0;
            }
            set
            {
                if (dev != null)
                {
                    // Skips the write when the device already holds this scalar level (0 to 1).
                    if (dev.AudioEndpointVolume.MasterVolumeLevelScalar == value)
                        return;
                    dev.AudioEndpointVolume.MasterVolumeLevelScalar = value;
                    
                }
                _masterVolumeLevel = value;
            }
        }

        public bool MuteMasterVolume
        {
            get
            {
                if (dev != null)
                    return dev.AudioEndpointVolume.Mute;
                else
                    return _muteMasterVolume;
            }
            set
            {
                if (dev != null)
                {
                    if (dev.AudioEndpointVolume.Mute == value)
                        return;
                    dev.AudioEndpointVolume.Mute = value;
                    _muteMasterVolume = value;
                }
                else
                    _muteMasterVolume = false;
            }
        }

        public Action<float> OnVolumeNotification
        {
            // The getter is private, so only the endpoint handler below reads the callback.
            private get
            {
                return _onVolumeNotification;
            }
            set
            {
                _onVolumeNotification = value;
            }
        }

        public void RegisterVolumeNotification()
        {
            if (dev != null)
            {
                dev.AudioEndpointVolume.OnVolumeNotification += AudioEndpointVolume_OnVolumeNotification;
            }
        }

        public void UnregisterVolumeNotification()
        {
            if (dev != null)
            {
                dev.AudioEndpointVolume.OnVolumeNotification -= AudioEndpointVolume_OnVolumeNotification;
            }
        }

        private void AudioEndpointVolume_OnVolumeNotification(AudioVolumeNotificationData data)
        {
            // Forwards the new master scalar level; the null-conditional call skips it when no
            // callback is set.
            OnVolumeNotification?.Invoke(data.MasterVolume);
        }
    }
}
