// Stand-in for 005's EchoRecorder (IEchoRecorder over NAudio): records the default microphone to a WAV file
// (44.1 kHz, mono, 16-bit) and plays it back. The microphones are those of the plugged-in headsets
// (USBAudioDevice); no sound reaches them here, so what is recorded is silence of the recorded length.
// RecordAndPlay records for the duration given to Init, then plays the recording for as long; Record runs
// until StopRecording. States change as in 005 (Recording, then ReadyToPerformAction once stopped;
// Playing, Paused, Stopped), on a timer thread.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Platform;

namespace RENNONOR.Host.Platform
{
    public sealed class EchoRecorder : IEchoRecorder
    {
        const int SAMPLE_RATE = 44100;
        const int ONE_SECOND_IN_MILLISECONDS = 1000;

        readonly object _lock = new object();
        float _duration;
        string _filePath;
        Stopwatch _recording;
        Timer _timer;
        TimeSpan _playbackLeft;
        Stopwatch _playing;

        public AudioRecordState RecordingState { get; private set; }

        public AudioPlaybackState PlaybackState { get; private set; }

        public void Init(float duration, string filepath)
        {
            _duration = duration;
            _filePath = filepath;
            RecordingState = AudioRecordState.ReadyToPerformAction;
        }

        public void Init(string filepath)
        {
            _filePath = filepath;
            RecordingState = AudioRecordState.ReadyToPerformAction;
        }

        /// <summary>
        /// Records for the duration, then plays the recording for as long.
        /// </summary>
        public void RecordAndPlay()
        {
            lock (_lock)
            {
                StartRecording();
                _timer = new Timer(_ => OnRecordingDurationElapsed(), null, (int)(_duration * ONE_SECOND_IN_MILLISECONDS), Timeout.Infinite);
            }
        }

        public void Record()
        {
            lock (_lock)
            {
                StartRecording();
            }
        }

        public void StopRecording()
        {
            lock (_lock)
            {
                if (RecordingState == AudioRecordState.Recording)
                {
                    FinishRecording();
                }
                RecordingState = AudioRecordState.ReadyToPerformAction;
            }
        }

        /// <summary>
        /// From the start after a stop, from where it was after a pause.
        /// </summary>
        public void Play()
        {
            lock (_lock)
            {
                if (PlaybackState == AudioPlaybackState.Stopped)
                {
                    _playbackLeft = RecordedLength();
                }
                StartPlaying();
            }
        }

        public void StopPlaying()
        {
            lock (_lock)
            {
                StopTimer();
                _playing = null;
                PlaybackState = AudioPlaybackState.Stopped;
            }
        }

        public void PausePlaying()
        {
            lock (_lock)
            {
                StopTimer();
                if (_playing != null)
                {
                    _playbackLeft -= _playing.Elapsed;
                    _playing = null;
                }
                PlaybackState = AudioPlaybackState.Paused;
            }
        }

        /// <summary>
        /// As 005, access is granted without asking.
        /// </summary>
        public MicrophoneAuthorizationStatus MicrophoneAuthorizationStatus() => Core.Platform.MicrophoneAuthorizationStatus.GRANTED;

        public Task<bool> RequestAccessForMicrophone() => Task.FromResult(true);

        public bool IsMicrophoneAvailable() => USBAudioDevice.Plugged.Any();

        public bool IsOutputSourceAvailable() => USBAudioDevice.Plugged.Any();

        void StartRecording()
        {
            var microphone = USBAudioDevice.Default;
            if (microphone == null)
            {
                throw new InvalidOperationException("No capture device is plugged in.");
            }
            StopTimer();
            _playing = null;
            PlaybackState = AudioPlaybackState.Stopped;
            Logger.D($"Recording from {microphone} to {_filePath}");
            _recording = Stopwatch.StartNew();
            RecordingState = AudioRecordState.Recording;
        }

        void OnRecordingDurationElapsed()
        {
            lock (_lock)
            {
                if (RecordingState != AudioRecordState.Recording)
                {
                    return;
                }
                FinishRecording();
                RecordingState = AudioRecordState.ReadyToPerformAction;
                _playbackLeft = TimeSpan.FromSeconds(_duration);
                StartPlaying();
            }
        }

        void FinishRecording()
        {
            StopTimer();
            var length = _recording?.Elapsed ?? TimeSpan.Zero;
            _recording = null;
            WriteSilence(_filePath, length);
        }

        void StartPlaying()
        {
            StopTimer();
            PlaybackState = AudioPlaybackState.Playing;
            _playing = Stopwatch.StartNew();
            int dueTime = (int)Math.Max(0, _playbackLeft.TotalMilliseconds);
            _timer = new Timer(_ => OnPlaybackEnded(), null, dueTime, Timeout.Infinite);
        }

        void OnPlaybackEnded()
        {
            lock (_lock)
            {
                if (PlaybackState == AudioPlaybackState.Playing)
                {
                    _playing = null;
                    PlaybackState = AudioPlaybackState.Stopped;
                }
            }
        }

        void StopTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }

        TimeSpan RecordedLength()
        {
            if (_filePath == null || !File.Exists(_filePath))
            {
                return TimeSpan.Zero;
            }
            long samples = Math.Max(0, new FileInfo(_filePath).Length - 44) / 2;
            return TimeSpan.FromSeconds((double)samples / SAMPLE_RATE);
        }

        /// <summary>
        /// A 16-bit mono PCM WAV file of this length, all zero samples.
        /// </summary>
        static void WriteSilence(string path, TimeSpan length)
        {
            int dataSize = (int)(length.TotalSeconds * SAMPLE_RATE) * 2;
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(new[] { 'R', 'I', 'F', 'F' });
                writer.Write(36 + dataSize);
                writer.Write(new[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
                writer.Write(16);
                writer.Write((short)1);
                writer.Write((short)1);
                writer.Write(SAMPLE_RATE);
                writer.Write(SAMPLE_RATE * 2);
                writer.Write((short)2);
                writer.Write((short)16);
                writer.Write(new[] { 'd', 'a', 't', 'a' });
                writer.Write(dataSize);
                writer.Write(new byte[dataSize]);
            }
        }
    }
}
