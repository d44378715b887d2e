// Stand-in for 005's AudioPlayer (IAudioPlayer over Plugin.SimpleAudioPlayer): it plays "<name>.wav" from the
// app's Audio folder (the Atlas NX demo track, the auto shut-off tone). There is no sound output here: the
// player keeps the sound it was given, its state as 005 tracks it (only through these calls; a sound that
// ends on its own leaves it Playing) and how often it was started.
using RENNONOR.Core;
using RENNONOR.Core.Platform;

namespace RENNONOR.Host.Platform
{
    public sealed class AudioPlayer : IAudioPlayer
    {
        public AudioPlaybackState PlaybackState { get; private set; }

        /// <summary>
        /// The sound given to Init, without its extension.
        /// </summary>
        public string File { get; private set; }

        public bool IsLooping { get; private set; }

        /// <summary>
        /// How often Play or Loop started the sound.
        /// </summary>
        public int PlayCount { get; private set; }

        public void Init(string file)
        {
            File = file;
            Logger.D($"Loaded sound {file}.wav");
        }

        public void Play()
        {
            IsLooping = false;
            Start();
        }

        public void Loop()
        {
            IsLooping = true;
            Start();
        }

        public void Stop()
        {
            PlaybackState = AudioPlaybackState.Stopped;
        }

        public void Pause()
        {
            PlaybackState = AudioPlaybackState.Paused;
        }

        void Start()
        {
            PlayCount++;
            PlaybackState = AudioPlaybackState.Playing;
            FormsHost.Log.WriteLine($"[audio] {File}.wav {(IsLooping ? "looping" : "playing")}");
        }
    }
}
