/*
 * Records a short microphone test clip through the IEchoRecorder from DependencyService and plays
 * it back, using a growing bar as the progress indicator. Tapping the mic checks device
 * availability and authorization, then runs Init, the recording animation and Record, in that
 * order. The recording animation's finish callback runs after 5000 ms or when Stop aborts it; it
 * measures the elapsed time, stops the recorder and enables Play. Play and Pause share _startTime,
 * _recordedTime and _reminingPausedTime, so a paused playback resumes from the current bar width
 * for the remaining milliseconds.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RENNONOR.Core.Platform;

namespace RENNONOR.Presentation.Desktop.View.Controls
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecordTestingMic : ContentView
    {
        /// <summary>
        /// File path handed to the recorder's Init before each recording starts.
        /// </summary>
        public static readonly BindableProperty PathFileProperty =
            BindableProperty.Create("PathFile", typeof(string), typeof(RecordTestingMic));

        /// <summary>
        /// Animation handles on this view; the same names are passed to AbortAnimation to stop
        /// them.
        /// </summary>
        private const string BLINK_ANIMATION = "BlinkAnimation";
        private const string RECORDING_ANIMATION = "RecordingAnimation";
        private const string PLAYING_ANIMATION = "PlayAnimation";

        private IEchoRecorder _echoRecorder;

        bool _isPaused;
        DateTime _startTime;
        /// <summary>
        /// Length in milliseconds of the last recording, used as the full playback duration.
        /// </summary>
        double _recordedTime = 0;
        /// <summary>
        /// Milliseconds of playback still left after a pause. For example, a 3000 ms recording
        /// paused after 1200 ms leaves 1800, and the resume animation runs for 1800 ms.
        /// </summary>
        double _reminingPausedTime = 0;

        bool _isMicVisible;
        bool _isStopButtonEnabled;
        bool _isPlayButtonEnabled;
        bool _isPauseButtonEnabled;

        public RecordTestingMic()
        {

            InitializeComponent();
            IsMicVisible = true;
            _echoRecorder = DependencyService.Get<IEchoRecorder>();

        }

        async void MicButton_Tapped(object sender, EventArgs e)
        {
            // Taps are ignored while the view or the button itself is disabled.
            if (!IsEnabled || !micButton.IsEnabled)
                return;
            if (!_echoRecorder.IsMicrophoneAvailable() || !_echoRecorder.IsOutputSourceAvailable())
                return;

            // Recording starts only when access is already authorized or is granted on request;
            // Restricted, Denied and a refused request do nothing.
            switch (_echoRecorder.MicrophoneAuthorizationStatus())
            {
                case MicrophoneAuthorizationStatus.Authorized:
                    StartRecording();
                    break;
                case MicrophoneAuthorizationStatus.NotDetermined:
                    bool result = await _echoRecorder.RequestAccessForMicrophone();
                    if (result)
                        StartRecording();
                    break;
                case MicrophoneAuthorizationStatus.Restricted:
                    break;
                case MicrophoneAuthorizationStatus.Denied:
                    break;
            }
        }

        void StopButton_Tapped(object sender, EventArgs e)
        {
            if (!IsEnabled || !stopButton.IsEnabled)
                return;
            // Aborting the recording animation runs its finish callback, which saves the elapsed
            // time and resets the bars.
            this.AbortAnimation(RECORDING_ANIMATION);
            _echoRecorder.StopRecording();
        }

        void PlayButton_Tapped(object sender, EventArgs e)
        {
            if (!IsEnabled || !playButton.IsEnabled)
                return;
            // A paused playback continues from the bar's current width; otherwise it starts from
            // zero for the whole recording.
            if (_isPaused)
            {
                StartPlayingWithAnimation(RecordingActiveAnimation.Width, RecordingBg.WidthRequest, (uint)_reminingPausedTime);
            }
            else
            {
                StartPlayingWithAnimation(0, RecordingBg.WidthRequest, (uint)_recordedTime);
            }
            _echoRecorder.Play();
        }

        void PauseButton_Tapped(object sender, EventArgs e)
        {
            if (!IsEnabled || !pauseButton.IsEnabled)
                return;
            // Setting the flag makes the next Play resume. The abort triggers the playback
            // callback with IsCanceled true, which deducts the played time and pauses the
            // recorder.
            _isPaused = true;
            this.AbortAnimation(PLAYING_ANIMATION);

        }

        void StartBlinkingAnimation()
        {
            Animation blinkInAnimation = new Animation(d => imgRecording.Opacity = d, 0, 1, Easing.Linear);
            Animation blinkOutnAnimation = new Animation(d => imgRecording.Opacity = d, 1, 0, Easing.Linear);

            Animation blinkingAnimation = new Animation();

            blinkingAnimation.Add(0, 0.5, blinkInAnimation);
            blinkingAnimation.Add(0.5, 1, blinkOutnAnimation);

            // The repeat callback returns true, so the one-second fade in and out loops until
            // BLINK_ANIMATION is aborted.
            blinkingAnimation.Commit(this, BLINK_ANIMATION, 16, 1000, Easing.Linear, null, () => true);
        }

        void StartPlayingWithAnimation(double StartWidth, double EndWidth, uint Time)
        {
            // Resetting the start time here means a pause subtracts only the time played in this
            // segment.
            _startTime = DateTime.Now;
            IsPauseButtonEnabled = true;
            IsPlayButtonEnabled = false;

            Animation widthAnimation = new Animation(v => RecordingActiveAnimation.WidthRequest =
                                                    v, StartWidth, EndWidth);

            Animation animation = new Animation();
            animation.Add(0, 1, widthAnimation);

            animation.Commit(this, PLAYING_ANIMATION, 16, Time, Easing.Linear, (v, IsCanceled) =>
                                  {
                                      if (IsCanceled)
                                      {
                                          var time = (DateTime.Now.Subtract(_startTime)).TotalMilliseconds;
                                          _reminingPausedTime -= time;
                                          _echoRecorder.PausePlaying();

                                      }
                                      else
                                      {
                                          // Completion restores the full duration and empties the
                                          // progress bar.
                                          _reminingPausedTime = _recordedTime;
                                          RecordingActiveAnimation.WidthRequest = 0;
                                          _echoRecorder.StopPlaying();
                                      }
                                      IsPauseButtonEnabled = false;
                                      IsPlayButtonEnabled = true;
                                  }, () => false);
        }

        void StartRecording()
        {
            // Init must run before Record so the recorder has the target path.
            _echoRecorder.Init(PathFile);
            StartRecordingWithAnimation();
            _echoRecorder.Record();
        }

        void StartRecordingWithAnimation()
        {
            // Any running playback is aborted, and the pause state is cleared, so playback starts
            // fresh after the new clip.
            this.AbortAnimation(PLAYING_ANIMATION);
            _isPaused = false;

            StartBlinkingAnimation();

            _startTime = DateTime.Now;

            IsMicVisible = false;
            IsStopButtonEnabled = true;
            IsPlayButtonEnabled = false;
            // RecordingBg marks the recorded length, so it is cleared while a new clip is being
            // recorded.
            RecordingBg.WidthRequest = 0;

            // The bar fills Bg.Width over 5000 ms. When it finishes or is aborted, the callback
            // stops the recorder.
            Animation widthAnimation = new Animation(v => RecordingActiveAnimation.WidthRequest =
                                                     v, 0, Bg.Width);
            Animation animation = new Animation();
            animation.Add(0, 1, widthAnimation);

            animation.Commit(this, RECORDING_ANIMATION, 16, 5000, Easing.Linear,
            (v, IsCanceled) =>
             {
                 _recordedTime = (DateTime.Now.Subtract(_startTime)).TotalMilliseconds;
                 _reminingPausedTime = _recordedTime;
                 this.AbortAnimation(BLINK_ANIMATION);
                 // The reached width becomes the playback end width. For example, stopping after
                 // 2500 ms on a 400-wide Bg leaves 200.
                 RecordingBg.WidthRequest = RecordingActiveAnimation.WidthRequest;
                 RecordingActiveAnimation.WidthRequest = 0;
                 IsPlayButtonEnabled = true;
                 IsStopButtonEnabled = false;
                 IsMicVisible = true;

                 _echoRecorder.StopRecording();

             }, () => false);

        }

        /// <summary>
        /// Each setter raises PropertyChanged on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool IsMicVisible
        {
            get => _isMicVisible;
            set
            {
                _isMicVisible = value;
                OnPropertyChanged(nameof(IsMicVisible));
            }
        }

        public bool IsStopButtonEnabled
        {
            get => _isStopButtonEnabled;
            set
            {
                _isStopButtonEnabled = value;
                OnPropertyChanged(nameof(IsStopButtonEnabled));
            }
        }

        public bool IsPlayButtonEnabled
        {
            get => _isPlayButtonEnabled;
            set
            {
                _isPlayButtonEnabled = value;
                OnPropertyChanged(nameof(IsPlayButtonEnabled));
            }
        }

        public bool IsPauseButtonEnabled
        {
            get => _isPauseButtonEnabled;
            set
            {
                _isPauseButtonEnabled = value;
                OnPropertyChanged(nameof(IsPauseButtonEnabled));
            }
        }

        /// <summary>
        /// Backed by PathFileProperty so it can be set through a binding.
        /// </summary>
        public string PathFile
        {
            get => (string)GetValue(PathFileProperty);
            set => SetValue(PathFileProperty, value);
        }



    }
}
