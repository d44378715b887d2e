/*
 * Records 44.1 kHz mono microphone audio into a WAV file with NAudio and plays it back. An Init
 * overload sets the file path, and optionally a duration, and resets the state to
 * ReadyToPerformAction. RecordAndPlay captures audio until a stopwatch passes the duration. Its
 * RecordingStopped handler then frees the capture objects, reopens the file for playback, and
 * starts a one-shot timer that stops playback after the same duration. Record captures without a
 * limit until StopRecording flips the state, which the next DataAvailable callback acts on. Play
 * rebuilds the player from the file whenever the state is Stopped. Microphone authorization is
 * always reported as granted.
 */
using System;
using System.Linq;
using NAudio.Wave;
using System.Diagnostics;
using NAudio.CoreAudioApi;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Platform;

[assembly: Xamarin.Forms.Dependency(typeof(RENNONOR.App.WPF.Audio.EchoRecorder))]

namespace RENNONOR.App.WPF.Audio
{
    public class EchoRecorder : IEchoRecorder
    {
        WaveInEvent _waveIn;
        WaveFileWriter _waveFile;
        WaveOutEvent _player;
        WaveStream _outputStream;
        /// <summary>
        /// Seconds; used both as the recording limit and as the playback timer length.
        /// </summary>
        float _duration;
        string _filePath;
        /// <summary>
        /// Only RecordAndPlay starts this, so CurrentRecordingTime stays 0 in Record mode.
        /// </summary>
        Stopwatch _stopWatchRecord;
        System.Timers.Timer _playerTimer;
        const int ONE_SECOND_IN_MILLISECONDS = 1000;
        AudioRecordState _recordState;
        AudioPlaybackState _playerState;

        /// <summary>
        /// Closes any previous reader and opens the recorded file fresh. PlaybackStopped sets the
        /// state to Stopped, so the next Play rebuilds the player through here.
        /// </summary>
        private void Init()
        {
            _outputStream?.Close();
            _outputStream = new WaveFileReader(_filePath);
            WaveChannel32 channel = new WaveChannel32(_outputStream);
            _player = new WaveOutEvent();
            _player.Init(channel);
            _player.PlaybackStopped += Player_PlaybackStopped;
        }

        /// <summary>
        /// Whole seconds plus the millisecond fraction; for example, 2 s and 345 ms elapsed give 2
        /// + 345/1000 = 2.345.
        /// </summary>
        public float CurrentRecordingTime => _stopWatchRecord == null ? 0 :
            (int)_stopWatchRecord.Elapsed.TotalSeconds + ((float)_stopWatchRecord.Elapsed.Milliseconds / ONE_SECOND_IN_MILLISECONDS);

        /// <summary>
        /// The position is in minutes, not seconds.
        /// </summary>
        public float OutputStreamCurrentTime => _outputStream == null ? 0 : (float)_outputStream.CurrentTime.TotalMinutes;

        private void Player_PlaybackStopped(object sender, StoppedEventArgs e)
        {
            PlaybackState = AudioPlaybackState.Stopped;
        }

        /// <summary>
        /// Ends a RecordAndPlay capture. The writer is disposed before Init opens the same file, so
        /// the WAV is finished and closed before it is read back.
        /// </summary>
        private void WaveIn_RecordingStoppedAndPlay(object sender, StoppedEventArgs e)
        {
            DisposeStopWatchRecord();
            DisposeWaveIn();
            DisposeWaveFile();
            Init();
            PlaybackState = AudioPlaybackState.Playing;
            if (_playerTimer != null)
            {
                DisposePlayerTimer();
            }
            // Milliseconds; for example, _duration 5 gives 5000. AutoReset false makes the timer
            // fire once.
            _playerTimer = new System.Timers.Timer(_duration * ONE_SECOND_IN_MILLISECONDS);
            _playerTimer.Elapsed += PlayerTimer_Elapsed;
            _playerTimer.AutoReset = false;
            _player.Play();
            _playerTimer.Start();
        }

        /// <summary>
        /// Record-mode counterpart: frees capture resources without starting playback.
        /// </summary>
        private void WaveIn_RecordingStopped(object sender, StoppedEventArgs e)
        {
            DisposeStopWatchRecord();
            DisposeWaveIn();
            DisposeWaveFile();
        }

        private void PlayerTimer_Elapsed(object sender, EventArgs e)
        {
            PlaybackState = AudioPlaybackState.Stopped;
            _player.Stop();
            DisposePlayerTimer();
        }
        /// <summary>
        /// Checked on each captured buffer. Once the elapsed time exceeds _duration, that buffer is
        /// dropped and capture stops, which raises RecordingStopped and starts playback. Otherwise
        /// the buffer is appended and flushed to the file.
        /// </summary>
        private void WaveIn_DataAvailableWithDuration(object sender, WaveInEventArgs e)
        {
            if (CurrentRecordingTime > _duration)
            {
                _waveIn.StopRecording();
                RecordingState = AudioRecordState.ReadyToPerformAction;
                return;
            }
            if (_waveFile != null)
            {
                _waveFile.Write(e.Buffer, 0, e.BytesRecorded);
                _waveFile.Flush();
                RecordingState = AudioRecordState.Recording;
            }
        }

        /// <summary>
        /// StopRecording only sets the state, so the stop takes effect when the next buffer
        /// arrives; that buffer is discarded.
        /// </summary>
        private void WaveIn_DataAvailableFreeTime(object sender, WaveInEventArgs e)
        {
            if (RecordingState == AudioRecordState.ReadyToPerformAction)
            {
                _waveIn.StopRecording();
                return;
            }
            if (_waveFile != null)
            {
                _waveFile.Write(e.Buffer, 0, e.BytesRecorded);
                _waveFile.Flush();
                RecordingState = AudioRecordState.Recording;
            }
        }

        /// <summary>
        /// Stops the timer and detaches the handler before disposing it; setting the field to null
        /// makes repeated calls harmless.
        /// </summary>
        void DisposePlayerTimer()
        {
            if (_playerTimer == null)
                return;
            _playerTimer.Stop();
            _playerTimer.Elapsed -= PlayerTimer_Elapsed;
            _playerTimer.Dispose();
            _playerTimer = null;
        }

        void DisposeWaveIn()
        {
            if (_waveIn != null)
            {
                _waveIn.DataAvailable -= WaveIn_DataAvailableWithDuration;
                _waveIn.RecordingStopped -= WaveIn_RecordingStoppedAndPlay;
                _waveIn.Dispose();
                _waveIn = null;
            }
        }

        void DisposeWaveFile()
        {
            if (_waveFile != null)
            {
                _waveFile.Dispose();
                _waveFile = null;
            }
        }

        void DisposeOutputStream()
        {
            if (_outputStream != null)
            {
                _outputStream.Dispose();
                _outputStream = null;
            }
        }

        void DisposePlayer()
        {
            if (_player != null)
            {
                _player.Dispose();
                _player = null;
            }
        }

        /// <summary>
        /// Stopwatch needs no disposal; dropping it makes CurrentRecordingTime read 0.
        /// </summary>
        void DisposeStopWatchRecord()
        {
            if (_stopWatchRecord == null)
                return;
            _stopWatchRecord.Stop();
            _stopWatchRecord = null;
        }

        public AudioRecordState RecordingState
        {
            get
            {
                return _recordState;
            }
            // Unchanged values are ignored, as in PlaybackState below.
            private set
            {
                if (value == _recordState)
                    return;
                _recordState = value;
            }
        }

        public AudioPlaybackState PlaybackState
        {
            get
            {
                return _playerState;
            }
            set
            {
                if (value == _playerState)
                    return;
                _playerState = value;
            }
        }
        /// <summary>
        /// duration is in seconds, matching CurrentRecordingTime and the ×1000 timer conversion.
        /// </summary>
        public void Init(float duration, string filePath)
        {
            _duration = duration;
            _filePath = filePath;
            RecordingState = AudioRecordState.ReadyToPerformAction;
        }

        /// <summary>
        /// Leaves _duration as it was; Record mode doesn't read it.
        /// </summary>
        public void Init(string filePath)
        {
            _filePath = filePath;
            RecordingState = AudioRecordState.ReadyToPerformAction;
        }

        /// <summary>
        /// Frees the previous playback reader and player before the writer opens _filePath for
        /// recording.
        /// </summary>
        public void RecordAndPlay()
        {
            DisposeOutputStream();
            DisposePlayer();
            _waveIn = new WaveInEvent();
            // 44100 Hz, 1 channel; this NAudio constructor uses 16-bit PCM.
            _waveIn.WaveFormat = new WaveFormat(44100, 1);
            _waveFile = new WaveFileWriter(_filePath, _waveIn.WaveFormat);
            _waveIn.DataAvailable += WaveIn_DataAvailableWithDuration;
            _waveIn.RecordingStopped += WaveIn_RecordingStoppedAndPlay;
            if (_stopWatchRecord != null)
            {
                DisposeStopWatchRecord();
            }
            // Started just before capture begins, so elapsed time tracks the captured audio.
            _stopWatchRecord = new Stopwatch();
            _stopWatchRecord.Start();
            _waveIn.StartRecording();
            RecordingState = AudioRecordState.Recording;
        }

        public void Record()
        {
            DisposeOutputStream();
            DisposePlayer();
            _waveIn = new WaveInEvent();
            _waveIn.WaveFormat = new WaveFormat(44100, 1);
            _waveFile = new WaveFileWriter(_filePath, _waveIn.WaveFormat);
            _waveIn.DataAvailable += WaveIn_DataAvailableFreeTime;
            _waveIn.RecordingStopped += WaveIn_RecordingStopped;
            _waveIn.StartRecording();
            RecordingState = AudioRecordState.Recording;
        }

        /// <summary>
        /// Stops capture only in Record mode, through the DataAvailable check. The RecordAndPlay
        /// handler ignores the state and ends only when the duration is reached.
        /// </summary>
        public void StopRecording()
        {
            RecordingState = AudioRecordState.ReadyToPerformAction;
        }
        public void Play()
        {
            // Playing or Paused reuse the existing player; Stopped reopens the file first.
            if (PlaybackState == AudioPlaybackState.Stopped)
            {
                Init();
            }
            PlaybackState = AudioPlaybackState.Playing;
            _player.Play();
        }

        public void StopPlaying()
        {
            PlaybackState = AudioPlaybackState.Stopped;
            _player.Stop();
        }

        public void PausePlaying()
        {
            PlaybackState = AudioPlaybackState.Paused;
            _player.Pause();
        }

        /// <summary>
        /// Returns false when there is no active capture endpoint, or when the default capture
        /// endpoint is null, not present or disabled.
        /// </summary>
        public bool IsMicrophoneAvailable()
        {
            MMDeviceEnumerator enumerator = new MMDeviceEnumerator();
            var inputDevices = enumerator.EnumerateAudioEndPoints(DataFlow.Capture, DeviceState.Active);

            if (inputDevices.Any() == false)
            {
                Logger.D("No inputs or outpus devices available.");
                return false;
            }
            else
            {
                var chosenDevice = enumerator.GetDefaultAudioEndpoint(DataFlow.Capture, Role.Multimedia);
                if (chosenDevice == null)
                {
                    Logger.D("No default microphone found.");
                    return false;
                }
                if (chosenDevice.State == DeviceState.NotPresent || chosenDevice.State == DeviceState.Disabled)
                {
                    Logger.D("Not have the necessary permissions to access the microphone.");
                    return false;
                }
                Logger.D("IsMicrophoneAvailable method on EchoRecorder class was success.");
                return true;
            }
        }

        /// <summary>
        /// Only checks that at least one active playback endpoint exists.
        /// </summary>
        public bool IsOutputSourceAvailable()
        {
            MMDeviceEnumerator enumerator = new MMDeviceEnumerator();
            var inputDevices = enumerator.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active);
            if (inputDevices.Any() == false)
            {
                Logger.D("No inputs or outpus devices available.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// A fixed grant; nothing is asked of the user on this platform.
        /// </summary>
        public MicrophoneAuthorizationStatus MicrophoneAuthorizationStatus()
        {
            return Core.Platform.MicrophoneAuthorizationStatus.GRANTED;
        }

        public Task<bool> RequestAccessForMicrophone()
        {
            return Task.FromResult(true);
        }
    }
}
