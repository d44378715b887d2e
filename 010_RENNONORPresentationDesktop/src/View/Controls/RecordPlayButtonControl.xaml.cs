/*
 * Animates a tap-to-start button through a recording phase, then a playback phase, then back to
 * idle. A tap calls the bound RecordPlayAction delegate, and only a true result starts the
 * recording timer. Each timer tick adds 0.01 to the shared _progress field on a thread-pool
 * thread. It then pushes the bar, label and icon changes onto the main thread. When progress
 * reaches 1 the recording timer stops and starts the playing timer, whose end restores the idle
 * look.
 */
using System;
using System.Timers;
using RENNONOR.Presentation.Desktop.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecordPlayButtonControl : CustomStackControl
    {
        /// <summary>
        /// Holds the delegate run on tap; it defaults to null, in which case a tap starts nothing.
        /// </summary>
        public static readonly BindableProperty RecordPlayActionProperty = BindableProperty.Create(
           nameof(RecordPlayAction),
           typeof(Func<bool>),
           typeof(RecordPlayButtonControl),
            null,
            BindingMode.OneWay,
            null);

        /// <summary>
        /// These are resource keys looked up in Application.Current.Resources, not colour values.
        /// </summary>
        private const string BG_COLOR_INACTIVE = "RatGrayColor";
        private const string BG_COLOR_ACTIVE = "UnselectedGrayColor";

        private const string IC_MIC = "ic_mic_white.svg";
        private const string IC_PLAY = "Assets/ic_play.png";

        double _progress;

        System.Timers.Timer _recordingModeTimer = null;
        private System.Timers.Timer _playingModeTimer;

        public RecordPlayButtonControl() : base()
        {
            InitializeComponent();

            if (_playingModeTimer == null)
            {
                // A 46 ms interval with 0.01 per tick gives about 100 ticks, so each phase lasts
                // roughly 4.6 seconds.
                _playingModeTimer = new System.Timers.Timer(46);
            }
            _playingModeTimer.AutoReset = true;
            _playingModeTimer.Elapsed += PlayingingModeTimer_Elapsed;


            if (_recordingModeTimer == null)
            {
                _recordingModeTimer = new System.Timers.Timer(46);
            }
            _recordingModeTimer.AutoReset = true;
            _recordingModeTimer.Elapsed += RecordingModeTimer_Elapsed;
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {

            // A missing delegate counts as failure, so the animation only starts when the action
            // reports success.
            bool isSuccess = RecordPlayAction?.Invoke() ?? false;

            if (isSuccess)
            {
                _progress = 0;
                _recordingModeTimer.Enabled = true;
            }
        }



        private void RecordingModeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The check runs before the increment, so the tick after progress reaches 1 does the
            // handoff instead of drawing.
            if (_progress >= 1)
            {
                _recordingModeTimer.Enabled = false;
                PlayingMode();
                return;
            }

            _progress += 0.01;
            if (_progress > 0)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    prgBar.Progress = _progress;
                    Application.Current.Resources.TryGetValue(BG_COLOR_ACTIVE, out var color);
                    prgBar.BackgroundColor = (Color)color;
                    lbl.Text = Localized.Recording;

                    img.Source = IC_MIC;
                });
            }
        }

        private void PlayingMode()
        {
            // Resetting here makes the playback bar start empty instead of staying full from
            // recording.
            _progress = 0;

            _playingModeTimer.Enabled = true;
        }

        private void PlayingingModeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_progress >= 1)
            {
                _playingModeTimer.Enabled = false;
                NormalMode();
                return;
            }

            _progress += 0.01;
            if (_progress > 0)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The background colour set during recording is kept for playback.
                    prgBar.Progress = _progress;
                    lbl.Text = Localized.Playing;

                    img.Source = IC_PLAY;
                });
            }
        }

        private void NormalMode()
        {
            _progress = 0;
            // Called from the timer thread, so UI changes must be marshalled to the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                prgBar.Progress = _progress;
                Application.Current.Resources.TryGetValue(BG_COLOR_INACTIVE, out var color);
                prgBar.BackgroundColor = (Color)color;
                lbl.Text = Localized.Record;

                img.Source = IC_MIC;
            });
        }


        public Func<bool> RecordPlayAction
        {
            get => GetValue(RecordPlayActionProperty) as Func<bool>;
            set => SetValue(RecordPlayActionProperty, value);
        }
    }
}
