/*
 * Plays a WAV from an Audio folder beside the executing assembly through the SimpleAudioPlayer
 * plugin. Init copies the file to a uniquely named temporary path, reads that copy into a stream
 * via the IAudioStream service, and loads the stream into the player. Play, Loop, Pause and Stop
 * then drive the player and record PlaybackState, so they assume Init has loaded a file.
 */
using System;
using System.IO;
using System.Reflection;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Platform;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.Audio.AudioPlayer))]

namespace RENNONOR.App.WPF.Audio
{
    public class AudioPlayer : IAudioPlayer
    {
        const string AUDIO_FOLDER = "Audio";

        protected Plugin.SimpleAudioPlayer.ISimpleAudioPlayer _player;
        IAudioStream _audioStream;

        public AudioPlaybackState PlaybackState { get; private set; }

        public AudioPlayer()
        {
            _player = Plugin.SimpleAudioPlayer.CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
            // NewInstance gives this player its own IAudioStream rather than a shared one.
            _audioStream = DependencyService.Get<IAudioStream>(DependencyFetchTarget.NewInstance);
        }

        public void Init(string filename)
        {
            var fileSystemManager = DependencyService.Get<IFilesystemManager>();
            // For example, filename "beep" resolves to <assembly folder>/Audio/beep.wav.
            var soundPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), AUDIO_FOLDER, filename + ".wav");
            // The Guid keeps each temporary copy distinct, such as "beep.<guid>.wav", so repeated
            // Init calls don't reuse a path.
            var outputPath = fileSystemManager.TemporaryFilePath(string.Format("{0}.{1}.wav", filename, Guid.NewGuid()));
            if (fileSystemManager.CopyFileInto(soundPath, outputPath))
            {
                Stream audioStream = _audioStream.Create(outputPath);
                _player.Load(audioStream);
            }
            else
                Logger.E("Error copying '" + soundPath + "' to '" + outputPath + "'");
        }

        public void Loop()
        {
            _player.Loop = true;
            _player.Play();
            PlaybackState = AudioPlaybackState.Playing;
        }

        public void Pause()
        {
            _player.Pause();
            PlaybackState = AudioPlaybackState.Paused;
        }

        public void Play()
        {
            _player.Play();
            PlaybackState = AudioPlaybackState.Playing;
        }

        public void Stop()
        {
            _player.Stop();
            PlaybackState = AudioPlaybackState.Stopped;
        }
    }
}
