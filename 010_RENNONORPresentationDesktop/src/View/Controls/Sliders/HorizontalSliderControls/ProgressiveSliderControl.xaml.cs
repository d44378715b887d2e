/*
 * Draws an eleven-dot progress indicator for a slider and sends the slider's value to a command
 * after a short delay. Each Value change repaints the dots by comparing Value with fixed fractions
 * of MaxValue. When a command is bound, each Value change also restarts a 300 ms timer, and when
 * the timer expires it executes OnSliderValueChanged with the latest value. In normal mode the
 * dots fill from the left up to Value; in DualSlider mode the middle dot stays lit and the lit run
 * grows from the middle toward Value. IsSliderEnabled and IsUnavailable change dot opacity, and
 * IsSliderEnabled also toggles the inner progressiveslider.
 */
using System;
using System.Timers;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.Sliders.HorizontalSliderControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgressiveSliderControl
    {
        /// <summary>
        /// Holds the pending delay timer; OnValueChanged stops it and replaces it on every change,
        /// so an earlier pending execution is dropped.
        /// </summary>
        public System.Timers.Timer DispatcherTimer;
        /// <summary>
        /// Fraction of MaxValue where dot6 sits; in DualSlider mode it also splits left-side dots
        /// from right-side dots.
        /// </summary>
        private const double MIDDLE_POINT_VALUE = 0.5;

        /// <summary>
        /// Stays Color.Default only until the constructor loads the resource colors.
        /// </summary>
        public Color DotSelectedColor = Color.Default;
        public Color DotUnselectedColor = Color.Default;
        public Color DotDisabledColor = Color.Default;

        /// <summary>
        /// Delay in milliseconds between the last Value change and the command execution.
        /// </summary>
        private const int ON_SLIDER_CHANGED_INTERVAL = 300;

        public ProgressiveSliderControl()
        {
            InitializeComponent();

            // The casts need these resource keys to hold Color values; they are read before the
            // first draw so no dot is painted with Color.Default.
            DotSelectedColor = (Color)Application.Current.Resources["White72"];
            DotUnselectedColor = (Color)Application.Current.Resources["White29"];
            DotDisabledColor = (Color)Application.Current.Resources["OffWhite29"];

            // Bindings are not applied yet, so this draws with the defaults: MaxValue 1.0 and
            // Value 0 light only dot1 in normal mode, since its threshold is 0.
            DrawAllDots(MaxValue);
        }

        #region ===== PROPS ===

        public static readonly BindableProperty OnSliderValueChangedProperty = BindableProperty.Create(propertyName: nameof(OnSliderValueChanged), returnType: typeof(ICommand), declaringType: typeof(ProgressiveSliderControl), defaultValue: default, defaultBindingMode: BindingMode.TwoWay);

        public ICommand OnSliderValueChanged
        {
            get => (ICommand)GetValue(OnSliderValueChangedProperty);
            set => SetValue(OnSliderValueChangedProperty, value);
        }

        public static readonly BindableProperty MinValueProperty = BindableProperty.Create(propertyName: nameof(MinValue), returnType: typeof(double), declaringType: typeof(ProgressiveSliderControl), defaultValue: 0.0, defaultBindingMode: BindingMode.OneWay);

        public double MinValue
        {
            get => (double)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        public static readonly BindableProperty MaxValueProperty = BindableProperty.Create(propertyName: nameof(MaxValue), returnType: typeof(double), declaringType: typeof(ProgressiveSliderControl), defaultValue: 1.0, defaultBindingMode: BindingMode.OneWay);

        public double MaxValue
        {
            get => (double)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        public static readonly BindableProperty ValueProperty = BindableProperty.Create(propertyName: nameof(Value), returnType: typeof(double), declaringType: typeof(ProgressiveSliderControl), defaultValue: 0.0, defaultBindingMode: BindingMode.OneWay, propertyChanged: OnValueChanged);

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (ProgressiveSliderControl)bindable;
            // Dots are redrawn here, in the constructor and when DualSlider changes. Changing
            // MaxValue alone does not repaint until Value changes.
            control.DrawAllDots(control.MaxValue);

            if (control.OnSliderValueChanged != null)
            { 
                // Converted to float and captured now, so the delayed command receives the value
                // from this change.
                var valueSlider = Convert.ToSingle(newValue);
                // Debounce: changes at 0, 100 and 200 ms each cancel the previous timer, so a
                // single Execute runs near 500 ms with the value from the last change.
                control.DispatcherTimer?.Stop(); 
                control.DispatcherTimer = control.InitDispatcherTimer(() =>
                {
                    // Runs on a thread-pool thread, because System.Timers.Timer raises Elapsed
                    // there when no SynchronizingObject is set; the null check covers a command
                    // cleared before the timer fires.
                    control.OnSliderValueChanged?.Execute(valueSlider); 
                });
                control.DispatcherTimer?.Start(); 
            }
        }

        public static readonly BindableProperty IsSliderEnabledProperty = BindableProperty.Create(propertyName: nameof(IsSliderEnabled), returnType: typeof(bool), declaringType: typeof(ProgressiveSliderControl), defaultValue: true, defaultBindingMode: BindingMode.OneWay , propertyChanged: OnIsSliderEnabledChanged);

        public bool IsSliderEnabled
        {
            get => (bool)GetValue(IsSliderEnabledProperty);
            set => SetValue(IsSliderEnabledProperty, value);
        }

        private static void OnIsSliderEnabledChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (ProgressiveSliderControl)bindable;
            var isEnableSlider = (bool)newValue;
            // The isUnavailable argument is left at its default of false, so this sets opacity to
            // 1 or 0.4 whatever IsUnavailable holds.
            control.DrawDotsIfEnabledState(isEnableSlider);
            control.progressiveslider.IsEnabled = isEnableSlider;
        }

        public static readonly BindableProperty IsUnavailableProperty = BindableProperty.Create(propertyName: nameof(IsUnavailable), returnType: typeof(bool), declaringType: typeof(ProgressiveSliderControl), defaultValue: false, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnIsUnavailableChanged);

        public bool IsUnavailable
        {
            get => (bool)GetValue(IsUnavailableProperty);
            set => SetValue(IsUnavailableProperty, value);
        }

        /// <summary>
        /// Thickness(4.4, 0) gives 4.4 on the left and right and 0 on the top and bottom.
        /// </summary>
        public static readonly BindableProperty LocalMarginProperty = BindableProperty.Create(propertyName: nameof(LocalMargin), returnType: typeof(Thickness), declaringType: typeof(ProgressiveSliderControl), defaultValue: new Thickness(4.4, 0), defaultBindingMode: BindingMode.TwoWay);

        public Thickness LocalMargin
        {
            get => (Thickness)GetValue(LocalMarginProperty);
            set => SetValue(LocalMarginProperty, value);
        }

        private static void OnIsUnavailableChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (ProgressiveSliderControl)bindable;
            var isUnAvailable = (bool)newValue;
            // Passes the current IsSliderEnabled along, because unavailability overrides it in the
            // opacity choice.
            control.DrawDotsIfEnabledState(control.IsSliderEnabled, isUnAvailable);
        }

        #endregion PROPS

        public static readonly BindableProperty DualSliderProperty = BindableProperty.Create(propertyName: nameof(DualSlider), returnType: typeof(bool), declaringType: typeof(ProgressiveSliderControl), defaultValue: false, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnDualSliderChanged);

        private static void OnDualSliderChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (ProgressiveSliderControl)bindable;
            control.DrawAllDots(control.MaxValue);
        }

        public bool DualSlider
        {
            get => (bool)GetValue(DualSliderProperty);
            set => SetValue(DualSliderProperty, value);
        }

        #region Colors

        private void DrawDotsIfEnabledState(bool isEnableState, bool isUnavailable = false)
        {
            // Unavailable takes precedence at 0.7; otherwise an enabled slider gets 1 and a
            // disabled one gets 0.4.
            var opacity = isUnavailable ? 0.7 : isEnableState ? 1 : 0.4;
            dot1.Opacity = opacity;
            dot2.Opacity = opacity;
            dot3.Opacity = opacity;
            dot4.Opacity = opacity;
            dot5.Opacity = opacity;
            dot6.Opacity = opacity;
            dot7.Opacity = opacity;
            dot8.Opacity = opacity;
            dot9.Opacity = opacity;
            dot10.Opacity = opacity;
            dot11.Opacity = opacity;
        }

        private void DrawAllDots(double maxValue)
        {
            // The 0.01 margin keeps a Value that sits exactly on a tenth of MaxValue from missing
            // its dot through float rounding; for example, 0.6f * 1.0 is slightly above 0.6.
            maxValue -= 0.01;
            if (!DualSlider)
            {
                // Dot i lights when Value reaches its threshold. With MaxValue 1.0, maxValue
                // becomes 0.99. Value 0.5 then lights dot1 through dot6, because dot6's threshold
                // is 0.495, and leaves dot7 unlit at 0.594.
                DrawNormalDotColor(dot1, 0 * maxValue);
                DrawNormalDotColor(dot2, (0.1f) * maxValue);
                DrawNormalDotColor(dot3, (0.2f) * maxValue);
                DrawNormalDotColor(dot4, (0.3f) * maxValue);
                DrawNormalDotColor(dot5, (0.4f) * maxValue);
                DrawNormalDotColor(dot6, MIDDLE_POINT_VALUE * maxValue);
                DrawNormalDotColor(dot7, (0.6f) * maxValue);
                DrawNormalDotColor(dot8, (0.7f) * maxValue);
                DrawNormalDotColor(dot9, (0.8f) * maxValue);
                DrawNormalDotColor(dot10, (0.9f) * maxValue);
                DrawNormalDotColor(dot11, (0.99f) * maxValue);
            }
            else
            {
                // With MaxValue 1.0 and Value 0.25, dot4 (0.297) and dot5 (0.396) light because
                // Value is at or below them. Dot1 to dot3 and all right-side dots stay unlit, and
                // dot6 is lit unconditionally.
                DrawDualDotColor(dot1, 0 * maxValue);
                DrawDualDotColor(dot2, (0.1f) * maxValue);
                DrawDualDotColor(dot3, (0.2f) * maxValue);
                DrawDualDotColor(dot4, (0.3f) * maxValue);
                DrawDualDotColor(dot5, (0.4f) * maxValue);
                dot6.Color = DotSelectedColor;
                DrawDualDotColor(dot7, (0.6f) * maxValue);
                DrawDualDotColor(dot8, (0.7f) * maxValue);
                DrawDualDotColor(dot9, (0.8f) * maxValue);
                DrawDualDotColor(dot10, (0.9f) * maxValue);
                DrawDualDotColor(dot11, (0.99f) * maxValue);
            }
        }

        private void DrawNormalDotColor(BoxView boxView, double dotValue)
        {
            // Only assigns a color when it differs, so a dot whose state is unchanged receives no
            // property set.
            if (Value >= dotValue)
            {
                if (boxView.Color != DotSelectedColor)
                    boxView.Color = DotSelectedColor;
            }
            else
            {
                if (boxView.Color != DotUnselectedColor)
                    boxView.Color = DotUnselectedColor;
            }
        }

        private void DrawDualDotColor(BoxView boxView, double dotValue)
        {
            // The split uses the unadjusted MaxValue, so dot1 to dot5 fall on the left side and
            // dot7 to dot11 on the right. A left dot lights when Value is at or below its
            // threshold, so the lit run extends from the middle down to Value.
            if (dotValue < MaxValue * MIDDLE_POINT_VALUE)
            {
                if (Value <= dotValue)
                {
                    if (boxView.Color != DotSelectedColor)
                        boxView.Color = DotSelectedColor;
                }
                else
                {
                    if (boxView.Color != DotUnselectedColor)
                        boxView.Color = DotUnselectedColor;
                }
            }
            else
            {
                // A right-side dot lights when Value has reached it, so the lit run extends from
                // the middle up to Value.
                if (Value >= dotValue)
                {
                    if (boxView.Color != DotSelectedColor)
                        boxView.Color = DotSelectedColor;
                }
                else
                {
                    if (boxView.Color != DotUnselectedColor)
                        boxView.Color = DotUnselectedColor;
                }
            }
        }

        private Timer InitDispatcherTimer(Action action)
        {
            var dispatcherTimer = new System.Timers.Timer(ON_SLIDER_CHANGED_INTERVAL);
            // The handler invokes the action and then disposes the timer. Setting the captured
            // local to null does not clear the control's DispatcherTimer field, which keeps the
            // reference.
            dispatcherTimer.Elapsed += (sender, o) =>
            {
                action.Invoke();
                dispatcherTimer?.Dispose();
                dispatcherTimer?.Stop();
                dispatcherTimer = null;
            };
            return dispatcherTimer;
        }

        #endregion
    }
}
