/*
 * Draws a flat slider as a row of dots colored from a two-way bound Value and, when a command is
 * bound, reports the value through that command once changes pause. Each Value change, including
 * the one made by hand in the constructor, redraws every dot and then restarts a 300 ms wait. A
 * newer change stops the pending timer, so only the last value reaches the command. Timers come
 * from a static helper that keeps the latest one in a shared static field, and each control then
 * copies it into its own field.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.Controls.Sliders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FlatSliderControl : ContentView
    {
        public static readonly BindableProperty LeftTextProperty = BindableProperty.Create(nameof(LeftText), typeof(string), typeof(FlatSliderControl), null);
        public static readonly BindableProperty RightTextProperty = BindableProperty.Create(nameof(RightText), typeof(string), typeof(FlatSliderControl), null);
        public static readonly BindableProperty OnSliderValueChangedProperty = BindableProperty.Create(nameof(OnSliderValueChanged), typeof(System.Windows.Input.ICommand), typeof(FlatSliderControl), null);
        /// <summary>
        /// Two-way, so a change made inside the control flows back to the bound source; any change,
        /// including one from the binding, runs OnValueChanged.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double), typeof(FlatSliderControl), 0d, BindingMode.TwoWay, null, OnValueChanged);
        private const double DEFAULT_VALUE = 0.5;
        public static System.Timers.Timer DispatcherTimer;
        /// <summary>
        /// Debounce delay in milliseconds given to System.Timers.Timer.
        /// </summary>
        private const int ON_SLIDER_CHANGED_INTERVAL = 300;
        private System.Timers.Timer _valueChangedTimer;

        /// <summary>
        /// Replaced in the constructor by application resources, which must exist as Color values;
        /// dots are compared against these colors before repainting.
        /// </summary>
        public Color DotSelectedColor = Color.Default;
        public Color DotUnselectedColor = Color.Default;

        public FlatSliderControl()
        {
            InitializeComponent();

            DotSelectedColor = (Color)Application.Current.Resources["DarkGrayOn"];
            DotUnselectedColor = (Color)Application.Current.Resources["DarkGrayOff"];

            // A bindable property does not run its change callback for its default value, so this
            // call paints the dots for the initial Value of 0; with no command bound yet, it
            // returns after drawing.
            OnValueChanged(this, null, null);
        }

        public string LeftText
        {
            get => (string)GetValue(LeftTextProperty);
            set => SetValue(LeftTextProperty, value);
        }

        public string RightText
        {
            get => (string)GetValue(RightTextProperty);
            set => SetValue(RightTextProperty, value);
        }

        public System.Windows.Input.ICommand OnSliderValueChanged
        {
            get => (System.Windows.Input.ICommand)GetValue(OnSliderValueChangedProperty);
            set => SetValue(OnSliderValueChangedProperty, value);
        }

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (FlatSliderControl)bindable;
            control.DrawAllDots();

            if (control.OnSliderValueChanged == null)
                return;

            // Stopping the previous timer drops the pending report, so quick changes lead to a
            // single call 300 ms after the last one.
            control._valueChangedTimer?.Stop();

            InitDispatcherTimer(() =>
            {
                // Value is read when the timer fires, not when the change happened, and is passed
                // as a float; Elapsed is raised on a thread-pool thread.
                control.OnSliderValueChanged.Execute((float)control.Value);
            });

            control._valueChangedTimer = DispatcherTimer;
            control._valueChangedTimer?.Start();
        }

        private void DrawAllDots()
        {
            // Left dots sit at 0.0 to 0.4 and right dots from 0.55 up, so at Value 0.5 no dot is
            // selected.
            DrawDotColor(dot1, 0.0f);
            DrawDotColor(dot2, 0.1f);
            DrawDotColor(dot3, 0.2f);
            DrawDotColor(dot4, 0.3f);
            DrawDotColor(dot5, 0.4f);

            DrawDotColor(dot7, 0.55f);
            DrawDotColor(dot8, 0.66f);
            DrawDotColor(dot9, 0.77f);
            DrawDotColor(dot10, 0.88f);
            DrawDotColor(dot11, 0.99f);
        }

        private void DrawDotColor(BoxView boxView, float dotValue)
        {
            // Right dots light when Value reaches them and left dots when Value is at or below
            // them, so selection spreads out from the middle: Value 0.3 lights 0.3 and 0.4, and
            // Value 0.7 lights 0.55 and 0.66.
            if (dotValue > 0.5)
            {
                if (Value >= dotValue)
                {
                    // The color is assigned only when it actually differs.
                    if (boxView.Color == DotSelectedColor)
                        return;

                    boxView.Color = DotSelectedColor;
                    return;
                }

                if (boxView.Color == DotUnselectedColor)
                    return;

                boxView.Color = DotUnselectedColor;
                return;
            }

            if (Value <= dotValue)
            {
                if (boxView.Color == DotSelectedColor)
                    return;

                boxView.Color = DotSelectedColor;
                return;
            }

            if (boxView.Color == DotUnselectedColor)
                return;

            boxView.Color = DotUnselectedColor;
        }

        /// <summary>
        /// The static field holds the most recently created timer; each slider keeps its own timer,
        /// so a change on one slider only restarts its own wait.
        /// </summary>
        private static void InitDispatcherTimer(Action action)
        {
            if (DispatcherTimer != null)
                DispatcherTimer.Elapsed -= (sender, e) =>
                {
                    DispatcherTimer?.Stop();
                    action?.Invoke();
                };

            DispatcherTimer = new System.Timers.Timer(ON_SLIDER_CHANGED_INTERVAL);
            // AutoReset is left on, so the handler stops its sender to make each change fire once
            // rather than every 300 ms.
            DispatcherTimer.Elapsed += (sender, e) =>
            {
                (sender as System.Timers.Timer)?.Stop();
                action?.Invoke();
            };
        }
    }
}
