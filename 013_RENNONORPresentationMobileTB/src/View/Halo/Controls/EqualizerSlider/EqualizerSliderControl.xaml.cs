/*
 * Draws an equalizer slider whose fill grows from the centre toward one side, and reports value
 * changes to a bound command only after a pause. Each change of Value resizes the two fill bars
 * and restarts a 300 ms timer. The command runs with the value as a float only when no further
 * change arrives within that interval. The timer is static, so every instance shares it, and a
 * change on one slider cancels a report still pending from another.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using System.Timers;

namespace RENNONOR.Presentation.Mobile.TB.View.Halo.Controls.EqualizerSlider
{
    public partial class EqualizerSliderControl : ContentView
    {
        /// <summary>
        /// Shared by all instances; each value change stops the current timer before a new one
        /// replaces it.
        /// </summary>
        public static Timer DispatcherTimer;
        private const int ON_SLIDER_CHANGED_INTERVAL = 300;

        public EqualizerSliderControl()
        {
            InitializeComponent();
            // Sizes the bars for the default Value of 0, so both start at zero width.
            RedimensionSliderTrack();
        }
        #region Dependent Properties
        public static readonly BindableProperty OnSliderValueChangedProperty = BindableProperty.Create(
        nameof(OnSliderValueChanged),
        typeof(ICommand),
        typeof(EqualizerSliderControl),
        defaultValue: null,
        defaultBindingMode: BindingMode.OneWay);

        public ICommand OnSliderValueChanged
        {
            get => (ICommand)GetValue(OnSliderValueChangedProperty);
            set => SetValue(OnSliderValueChangedProperty, value);
        }
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double), typeof(EqualizerSliderControl), 0.0d, BindingMode.TwoWay, propertyChanged: OnValueChanged);

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            EqualizerSliderControl control = (EqualizerSliderControl)bindable;

            control.RedimensionSliderTrack();

            // Without a bound command only the bars are resized and no timer is started.
            if (control.OnSliderValueChanged == null)
                return;

            //Start a delayed dispatcher action
            DispatcherTimer?.Stop();
            // Stop, replace, then Start: a rapid series of changes yields a single Execute, 300 ms
            // after the last change.
            InitDispatcherTimer(() => { control.OnSliderValueChanged?.Execute((float)control.Value); });
            DispatcherTimer?.Start();
        }

        public static readonly BindableProperty SliderHeightProperty = BindableProperty.Create(
        nameof(SliderHeight),
        typeof(int),
        typeof(EqualizerSliderControl),
        351,
        defaultBindingMode: BindingMode.OneWay);

        public int SliderHeight
        {
            get => (int)GetValue(SliderHeightProperty);
            set => SetValue(SliderHeightProperty, value);
        }

        public static readonly BindableProperty MinValueProperty = BindableProperty.Create(nameof(MinValue), typeof(double), typeof(EqualizerSliderControl), -1.0d, BindingMode.TwoWay);

        public double MinValue
        {
            get => (double)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        public static readonly BindableProperty MaxValueProperty = BindableProperty.Create(nameof(MaxValue), typeof(double), typeof(EqualizerSliderControl), 1.0d, BindingMode.TwoWay);

        public double MaxValue
        {
            get => (double)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Only one bar is non-zero at a time: positive values fill bvRight and negative values
        /// fill bvLeft, in proportion to Value over MaxValue. Half the height is used because the
        /// fill starts at the centre, and 30 is subtracted first except on iOS. With SliderHeight
        /// 351 and Value 0.5 of MaxValue 1, integer halving gives 175 * 0.5 = 87.5 on iOS and 160 *
        /// 0.5 = 80 elsewhere.
        /// </summary>
        private void RedimensionSliderTrack()
        {
            if (Value == 0)
            {
                bvLeft.WidthRequest = 0;
                bvRight.WidthRequest = 0;
            }
            else if (Value > 0)
            {
                if (Device.RuntimePlatform == Device.iOS)
                    bvRight.WidthRequest = (SliderHeight / 2) * (Value / MaxValue);
                else
                    bvRight.WidthRequest = ((SliderHeight - 30) / 2) * (Value / MaxValue);
                bvLeft.WidthRequest = 0;
            }
            else if (Value < 0)
            {
                // Negative values are also divided by MaxValue, then negated, so Value -0.5 with
                // MaxValue 1 gives a left width of half the track.
                if (Device.RuntimePlatform == Device.iOS)
                    bvLeft.WidthRequest = (SliderHeight / 2) * ((Value / MaxValue) * -1);
                else
                    bvLeft.WidthRequest = ((SliderHeight - 30) / 2) * (Value / MaxValue) * -1;
                bvRight.WidthRequest = 0;
            }
        }

        private static void InitDispatcherTimer(System.Action action)
        {
            if (DispatcherTimer != null)
                DispatcherTimer.Elapsed -= (s, e) =>
                {
                    DispatcherTimer?.Stop();

                    action?.Invoke();
                };

            // System.Timers.Timer repeats by default and raises Elapsed on a thread-pool thread.
            // The handler therefore stops the timer so it fires once, and the command runs off the
            // UI thread.
            DispatcherTimer = new Timer(ON_SLIDER_CHANGED_INTERVAL);

            //Replace previous dispatcher action by a new one
            DispatcherTimer.Elapsed += (s, e) =>
            {
                DispatcherTimer?.Stop();

                action?.Invoke();
            };
        }
        #endregion
    }
}
