/*
 * Plays a WAV again and again at a fixed interval. Init loads the file into a private AudioPlayer.
 * Start creates a repeating System.Timers.Timer, only if none exists, and can play once right
 * away. Each tick sends Play to the main thread. Stop detaches and disposes the timer, so a later
 * Start builds a fresh one. Init must come before Start.
 */
using System;
using System.Timers;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Platform;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.Audio.IntervalAudioPlayer))]

namespace RENNONOR.App.WPF.Audio
{
    public class IntervalAudioPlayer : IIntervalAudioPlayer
    {
        AudioPlayer _audioPlayer;
        System.Timers.Timer _timer;

        public void Init(string filename)
        {
            _audioPlayer = new AudioPlayer();
            _audioPlayer.Init(filename);
        }

        public void Start(int intervalMiliseconds, bool playImmediately = true)
        {
            // The interval is read only when the timer is created; calling Start again before Stop
            // keeps the old interval.
            if (_timer == null)
            {
                _timer = new System.Timers.Timer(intervalMiliseconds);
                _timer.Elapsed += Timer_Elapsed;
            }
            _timer.Start();
            if (playImmediately)
                Timer_Elapsed(this, null);
        }

        public void Stop()
        {
            try
            {
                _timer.Elapsed -= Timer_Elapsed;
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
            catch (Exception e)
            {
                Logger.E(string.Format("exception: {0}", e));
            }
        }

        void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed fires on a pool thread, so playback is sent to the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                _audioPlayer.Play();
            });
        }
    }
}
