/*
 * Draws a vertical equalizer slider whose coloured bar grows up or down from the centre according
 * to the sign of Value. It forwards settled values to a bound command. Each Value change resizes
 * the two bars, then restarts a 300 ms timer, so a quick run of changes ends in one command call.
 * IsSliderEnabled is copied onto the inner slider whenever it changes.
 */
using System;
using System.Timers;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.Sliders.VerticalSliderControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EqualizerSliderMacControl
    {
        /// <summary>
        /// Holds the most recently created delay timer, which is replaced on each Value change
        /// while a command is bound.
        /// </summary>
        public Timer DispatcherTimer;
        /// <summary>
        /// Delay in milliseconds between the last Value change and the command call.
        /// </summary>
        private const int ON_SLIDER_CHANGED_INTERVAL = 300;

        /// <summary>
        /// Runs after InitializeComponent so that the named views exist. With default values the
        /// top bar is 87 high (0.5 of 174), and the slider starts disabled because IsSliderEnabled
        /// defaults to false.
        /// </summary>
        public EqualizerSliderMacControl()
        {
            InitializeComponent();
            RedimensionSliderTrack();
            UpdateEnable();
        }

        public static readonly BindableProperty OnSliderValueChangedProperty = BindableProperty
            .Create("OnSliderValueChanged", typeof(ICommand), typeof(EqualizerSliderMacControl), null,
                defaultBindingMode: BindingMode.OneWay);

        public ICommand OnSliderValueChanged
        {
            get => (ICommand)GetValue(OnSliderValueChangedProperty);
            set => SetValue(OnSliderValueChangedProperty, value);
        }

        public static readonly BindableProperty ValueProperty = BindableProperty
            .Create("Value", typeof(double), typeof(EqualizerSliderMacControl), defaultValue: 0.5d,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: OnValueChanged);

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// The old timer is stopped before a new one is started, so only the last change in a burst
        /// reaches Execute. The value is read when the timer fires and is passed as a float. With
        /// no command bound, only the bars are redrawn.
        /// </summary>
        private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (EqualizerSliderMacControl)bindable;
            control.RedimensionSliderTrack();

            if (control.OnSliderValueChanged != null)
            {
                control.DispatcherTimer?.Stop();
                control.DispatcherTimer = control.InitDispatcherTimer(()
                    => { control.OnSliderValueChanged?.Execute((float)control.Value); });
                control.DispatcherTimer?.Start();
            }
        }

        public static readonly BindableProperty SliderHeightProperty = BindableProperty
            .Create("SliderHeight", typeof(int), typeof(EqualizerSliderMacControl), defaultValue: 388,
                defaultBindingMode: BindingMode.OneWay);

        public int SliderHeight
        {
            get => (int)GetValue(SliderHeightProperty);
            set => SetValue(SliderHeightProperty, value);
        }

        public static readonly BindableProperty MinValueProperty = BindableProperty
            .Create("MinValue", typeof(double), typeof(EqualizerSliderMacControl), defaultValue: -1d,
                defaultBindingMode: BindingMode.TwoWay);

        public double MinValue
        {
            get => (double)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        public static readonly BindableProperty MaxValueProperty = BindableProperty
            .Create("MaxValue", typeof(double), typeof(EqualizerSliderMacControl), defaultValue: 1d,
                defaultBindingMode: BindingMode.TwoWay);

        public double MaxValue
        {
            get => (double)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        public static readonly BindableProperty IsSliderEnabledProperty = BindableProperty
            .Create("IsSliderEnabled", typeof(bool), typeof(EqualizerSliderMacControl), defaultValue: false,
                defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnIsEnabledChanged);

        public bool IsSliderEnabled
        {
            get => (bool)GetValue(IsSliderEnabledProperty);
            set => SetValue(IsSliderEnabledProperty, value);
        }

        private static void OnIsEnabledChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((EqualizerSliderMacControl)bindable).UpdateEnable();
        }

        private void UpdateEnable()
        {
            sliderCustom.IsEnabled = IsSliderEnabled;
        }

        /// <summary>
        /// bvTop shows positive values and bvBottom shows negative ones. At zero, both bars are
        /// hidden.
        /// </summary>
        private void RedimensionSliderTrack()
        {
            if (Value == 0)
            {
                bvBottom.HeightRequest = 0;
                bvTop.HeightRequest = 0;
                bvBottom.IsVisible = false;
                bvTop.IsVisible = false;
            }
            else if (Value > 0)
            {
                // SliderHeight is an int, so (388 - 40) / 2 uses integer division and gives 174. A
                // Value of 0.5 with a MaxValue of 1 then gives a height of 87.
                bvTop.HeightRequest = (SliderHeight - 40) / 2 * (Value / MaxValue);
                bvBottom.HeightRequest = 0;
                bvBottom.IsVisible = false;
                bvTop.IsVisible = true;
            }
            else if (Value < 0)
            {
                // The negative ratio is flipped by the -1. With a height of 388, a Value of -0.5
                // and a MaxValue of 1, the height is 174 × -0.5 × -1 = 87. This side is scaled by
                // MaxValue, not MinValue.
                bvBottom.HeightRequest = (SliderHeight - 40) / 2 * (Value / MaxValue) * -1;
                bvTop.HeightRequest = 0;
                bvBottom.IsVisible = true;
                bvTop.IsVisible = false;
            }
        }

        /// <summary>
        /// Builds the timer without starting it. System.Timers.Timer raises Elapsed on a
        /// thread-pool thread and repeats by default, but this handler disposes the timer after the
        /// first tick, so the action runs once.
        /// </summary>
        private Timer InitDispatcherTimer(Action action)
        {
            var dispatcherTimer = new Timer(ON_SLIDER_CHANGED_INTERVAL);
            dispatcherTimer.Elapsed += ((sender, o) =>
            {
                action.Invoke();

                dispatcherTimer?.Dispose();
                dispatcherTimer?.Stop();
                // Clears only the captured local variable; the DispatcherTimer field still refers
                // to this timer.
                dispatcherTimer = null;
            });
            return dispatcherTimer;
        }
    }
}
