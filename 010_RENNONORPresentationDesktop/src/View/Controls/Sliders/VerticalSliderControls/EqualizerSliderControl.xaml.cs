/*
 * Draws a vertical equalizer slider whose two bars, bvLeft and bvRight, are sized from the signed
 * Value. When a command is bound, the control also reports Value through it after a 300 ms quiet
 * period. Each Value change resizes the bars at once, stops any pending timer and starts a new
 * one. A burst of rapid changes therefore reaches the command once, carrying the value current
 * when the timer fires.
 */
using System;
using System.Timers;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.Sliders.VerticalSliderControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EqualizerSliderControl : ContentView
    {
        /// <summary>
        /// Quiet period in milliseconds before a change is sent to OnSliderValueChanged.
        /// </summary>
        private const int ON_SLIDER_CHANGED_INTERVAL = 300;

        #region ctor

        public EqualizerSliderControl()
        {
            InitializeComponent();
            // Value still holds its default of 0 here, so both bars start at zero width.
            RedimensionSliderTrack();
        }
        #endregion

        #region ICommands

        public static readonly BindableProperty OnSliderValueChangedProperty = BindableProperty.Create(nameof(OnSliderValueChanged), typeof(ICommand), typeof(EqualizerSliderControl), default(ICommand), BindingMode.OneWay);
        public ICommand OnSliderValueChanged
        {
            set => SetValue(OnSliderValueChangedProperty, value);
            get => (ICommand)GetValue(OnSliderValueChangedProperty);
        }

        #endregion

        #region Parameters

        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double), typeof(EqualizerSliderControl), default(double), BindingMode.TwoWay, propertyChanged: OnValueChanged);
        public double Value
        {
            set => SetValue(ValueProperty, value);
            get => (double)GetValue(ValueProperty);
        }

        /// <summary>
        /// Static property-changed callback; the bound control instance arrives as bindable.
        /// </summary>
        private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (EqualizerSliderControl)bindable;
            control.RedimensionSliderTrack();
            if (control.OnSliderValueChanged == null)
                return;
            // Stopping the previous timer drops the earlier pending report, so only the newest
            // timer can execute the command.
            control.DispatcherTimer?.Stop();
            control.DispatcherTimer = control.InitDispatcherTimer(() =>
            {
                // Reads Value when the timer fires rather than using newValue, and narrows it to
                // float; this runs on the timer's thread.
                control.OnSliderValueChanged?.Execute((float) control.Value);
            });
            control.DispatcherTimer?.Start();
        }

        /// <summary>
        /// Used as the full bar span; each side bar can reach half of it.
        /// </summary>
        public static readonly BindableProperty SliderHeightProperty = BindableProperty.Create(nameof(SliderHeight), typeof(int), typeof(EqualizerSliderControl), 361, BindingMode.OneWay);
        public int SliderHeight
        {
            set => SetValue(SliderHeightProperty, value);
            get => (int)GetValue(SliderHeightProperty);
        }

        public static readonly BindableProperty MinValueProperty = BindableProperty.Create(nameof(MinValue), typeof(double), typeof(EqualizerSliderControl), -1d, BindingMode.TwoWay);
        public double MinValue
        {
            set => SetValue(MinValueProperty, value);
            get => (double)GetValue(MinValueProperty);
        }

        public static readonly BindableProperty MaxValueProperty = BindableProperty.Create(nameof(MaxValue), typeof(double), typeof(EqualizerSliderControl), 1d, BindingMode.TwoWay);
        public double MaxValue
        {
            set => SetValue(MaxValueProperty, value);
            get => (double)GetValue(MaxValueProperty);
        }
        #endregion
        
        #region Private Methods
        /// <summary>
        /// Example: SliderHeight 361 and MaxValue 1 give an integer half of 180; Value 0.5 makes
        /// bvRight 90 wide, and Value -0.5 makes bvLeft 90 wide. Both sides scale by MaxValue.
        /// </summary>
        private void RedimensionSliderTrack()
        {
            if (Value == 0)
            {
                bvLeft.WidthRequest = 0;
                bvRight.WidthRequest = 0;
                return;
            }

            if (Value > 0)
            {
                bvRight.WidthRequest = (SliderHeight / 2)*(Value / MaxValue);
                bvLeft.WidthRequest = 0;
            }
            else if (Value < 0)
            {
                bvLeft.WidthRequest = (SliderHeight / 2) * (Value / MaxValue) * -1;
                bvRight.WidthRequest = 0;
            }
        }

        /// <summary>
        /// Pending debounce timer, replaced on every Value change while a command is bound.
        /// </summary>
        public Timer DispatcherTimer;
        private Timer InitDispatcherTimer(Action action)
        {
            // The Elapsed handler runs the action and then disposes and stops the timer, so each
            // timer acts once.
            var dispatcherTimer = new Timer(ON_SLIDER_CHANGED_INTERVAL);
            dispatcherTimer.Elapsed += (sender, o) =>
            {
                action();
                dispatcherTimer?.Dispose();
                dispatcherTimer?.Stop();
                dispatcherTimer = null;
            };
            return dispatcherTimer;
        }
        #endregion
    }
}
