/*
 * Draws a slider value as eleven coloured dots next to an on/off switch, and reports the value to
 * a bound command after a short pause. Changes to Value, Checked or the command all go through
 * OnValueChanged. That method first recomputes IsPresetSectionEnabled and redraws the dots, then
 * restarts a 300 ms timer whose expiry executes OnSliderValueChanged once with the current value.
 * Dot colours come from application resources chosen by an enabled flag. DrawAllDots then colours
 * each dot from its threshold, filling from the start in single mode or between the middle and the
 * value in dual mode. Changes to MinValue, MaxValue and IsControlEnabled only recolour and redraw.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.View.Controls.Sliders
{
#pragma warning disable CS0612
    public partial class FlatSliderOptionalSwitchControl : ContentView
    {
        /// <summary>
        /// Fraction of MaxValue that splits the dual slider's dots into a lower half and an upper
        /// half; with MaxValue 1 the split is at 0.5.
        /// </summary>
        private const double MIDDLE_POINT_VALUE = 0.5;

        /// <summary>
        /// Static; holds the timer most recently created by any instance of this control. Each
        /// control keeps its own pending timer, so a change on one does not stop another's report.
        /// </summary>
        public static System.Timers.Timer DispatcherTimer;
        /// <summary>
        /// Debounce delay in milliseconds, used as the timer interval: a report fires only after
        /// 300 ms pass without another change restarting this control's timer.
        /// </summary>
        private const int ON_SLIDER_CHANGED_INTERVAL = 300;
        /// <summary>
        /// This control's pending report timer; OnValueChanged stops it and then replaces it with a
        /// freshly created one, so only the latest change of this control reports.
        /// </summary>
        private System.Timers.Timer _valueChangedTimer;


        /// <summary>
        /// Colours for lit and unlit dots. They stay Color.Default until OnDotsChanged loads them
        /// from application resources, which the constructor triggers through OnValueChanged.
        /// </summary>
        public Color DotSelectedColor = Color.Default;
        public Color DotUnselectedColor = Color.Default;



        /// <summary>
        /// Assigning or replacing the command also runs OnValueChanged, so binding a command
        /// schedules a report of the current Value after the delay.
        /// </summary>
        public static readonly BindableProperty OnSliderValueChangedProperty = BindableProperty.Create(
            nameof(OnSliderValueChanged),
            typeof(ICommand),
            typeof(FlatSliderOptionalSwitchControl),
            default(ICommand),
            propertyChanged: OnValueChanged
            );

        /// <summary>
        /// TwoWay, so the value flows back to the binding source; every change redraws the dots and
        /// restarts the report delay.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(
            nameof(Value),
            typeof(double),
            typeof(FlatSliderOptionalSwitchControl),
            default(double), BindingMode.TwoWay,
            propertyChanged: OnValueChanged);

        public static readonly BindableProperty MinValueProperty = BindableProperty.Create(
            nameof(MinValue),
            typeof(double),
            typeof(FlatSliderOptionalSwitchControl),
            default(double),
            propertyChanged: (bo, ov, nv) =>
            {
                // MinValue enters no dot threshold, since thresholds start at 0 and scale by
                // MaxValue, so a change here only redraws with the current maximum.
                var control = (FlatSliderOptionalSwitchControl)bo;
                control.DrawAllDots(control.MaxValue);
            });

        public static readonly BindableProperty MaxValueProperty = BindableProperty.Create(
            nameof(MaxValue),
            typeof(double),
            typeof(FlatSliderOptionalSwitchControl),
            1d,
            propertyChanged: (bo, ov, nv) =>
            {
                FlatSliderOptionalSwitchControl control = (FlatSliderOptionalSwitchControl)bo;
                // nv is the new maximum, equal to MaxValue at this point; every dot threshold
                // scales with it.
                control.DrawAllDots((double)nv);

            });

        /// <summary>
        /// This and the other properties without a propertyChanged callback only store values;
        /// setting them neither redraws dots nor reports a value.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(FlatSliderOptionalSwitchControl),
            default(string));

        public static readonly BindableProperty InformationTextProperty = BindableProperty.Create(
            nameof(InformationText),
            typeof(string),
            typeof(FlatSliderOptionalSwitchControl),
            default(string));

        public static readonly BindableProperty PresetValueProperty = BindableProperty.Create(
            nameof(PresetValue),
            typeof(string),
            typeof(FlatSliderOptionalSwitchControl),
            "DEFAULT");

        public static readonly BindableProperty StartIndicatorTextProperty = BindableProperty.Create(
            nameof(StartIndicatorText),
            typeof(string),
            typeof(FlatSliderOptionalSwitchControl),
            default(string));

        public static readonly BindableProperty CenterIndicatorTextProperty = BindableProperty.Create(
            nameof(CenterIndicatorText),
            typeof(string),
            typeof(FlatSliderOptionalSwitchControl),
            default(string));

        public static readonly BindableProperty EndIndicatorTextProperty = BindableProperty.Create(
            nameof(EndIndicatorText),
            typeof(string),
            typeof(FlatSliderOptionalSwitchControl),
            default(string));

        public static readonly BindableProperty IconProperty = BindableProperty.Create(
            nameof(Icon),
            typeof(string),
            typeof(FlatSliderOptionalSwitchControl),
            default(string)
            );

        /// <summary>
        /// Defaults to true. A change reruns OnValueChanged, which copies Checked into
        /// IsPresetSectionEnabled unless the information text is shown, and reports the value again
        /// after the delay.
        /// </summary>
        public static readonly BindableProperty CheckedProperty = BindableProperty.Create(
            nameof(Checked),
            typeof(bool),
            typeof(FlatSliderOptionalSwitchControl),
            true, BindingMode.TwoWay, propertyChanged: OnValueChanged);

        /// <summary>
        /// A change recolours the dots with IsControlEnabled as the enabled flag, while
        /// OnValueChanged recolours them with IsPresetSectionEnabled instead, so the dots show
        /// whichever of the two ran last.
        /// </summary>
        public static readonly BindableProperty IsControlEnabledProperty = BindableProperty.Create(
            nameof(IsControlEnabled),
            typeof(bool),
            typeof(FlatSliderOptionalSwitchControl),
            default(bool),
            propertyChanged: OnIsControlEnablesChanged);

        /// <summary>
        /// Written by SetIsPresetSectionEnabled on each value, check or information-text change:
        /// false while the information text is visible, otherwise equal to Checked.
        /// </summary>
        public static readonly BindableProperty IsPresetSectionEnabledProperty = BindableProperty.Create(
            nameof(IsPresetSectionEnabled),
            typeof(bool),
            typeof(FlatSliderOptionalSwitchControl),
            default(bool));

        public static readonly BindableProperty IsPresetVisibleProperty = BindableProperty.Create(
            nameof(IsPresetVisible),
            typeof(bool),
            typeof(FlatSliderOptionalSwitchControl),
            true);

        public static readonly BindableProperty PresetCommandProperty = BindableProperty.Create(
            nameof(PresetCommand),
            typeof(ICommand),
            typeof(FlatSliderOptionalSwitchControl),
            default(ICommand)
            );

        /// <summary>
        /// Defaults to true; hiding the switch forces Checked on.
        /// </summary>
        public static readonly BindableProperty SwitchVisibleProperty = BindableProperty.Create(
            nameof(SwitchVisible),
            typeof(bool),
            typeof(FlatSliderOptionalSwitchControl),
            true,
            propertyChanged: SwitchVisibleChanged);

        public static readonly BindableProperty MarginLineProperty = BindableProperty.Create(
            nameof(MarginLine),
            typeof(Thickness),
            typeof(FlatSliderOptionalSwitchControl),
            new Thickness(10));

        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(
            nameof(FontSize),
            typeof(int),
            typeof(FlatSliderOptionalSwitchControl),
            15);

        /// <summary>
        /// Showing the information text disables the preset section and draws lit dots in the
        /// dimmed colour, without scheduling a report.
        /// </summary>
        public static readonly BindableProperty IsInformationTextVisibleProperty = BindableProperty.Create(
            nameof(IsInformationTextVisible),
            typeof(bool),
            typeof(FlatSliderOptionalSwitchControl),
            false,
            propertyChanged: OnIsInformationTextVisibleChanged);

        /// <summary>
        /// No callback, so switching between single and dual drawing takes effect only at the next
        /// redraw triggered by another property.
        /// </summary>
        public static readonly BindableProperty DualSliderProperty = BindableProperty.Create(
            nameof(DualSlider),
            typeof(bool),
            typeof(FlatSliderOptionalSwitchControl),
            false);


        public FlatSliderOptionalSwitchControl()
        {
            // Must run first, because the redraw below reads dot1 to dot11 created from the XAML.
            InitializeComponent();
            // Called with null old and new values, which the handler ignores; it loads the dot
            // colours and draws the initial state, and returns before starting any timer unless a
            // command is already set.
            OnValueChanged(this, null, null);
        }

        #region Properties
        public ICommand OnSliderValueChanged
        {
            get => (ICommand)GetValue(OnSliderValueChangedProperty);
            set => SetValue(OnSliderValueChangedProperty, value);
        }

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public double MinValue
        {
            get => (double)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        public double MaxValue
        {
            get => (double)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public string InformationText
        {
            get => (string)GetValue(InformationTextProperty);
            set => SetValue(InformationTextProperty, value);
        }

        public string PresetValue
        {
            get => (string)GetValue(PresetValueProperty);
            set => SetValue(PresetValueProperty, value);
        }

        public string StartIndicatorText
        {
            get => (string)GetValue(StartIndicatorTextProperty);
            set => SetValue(StartIndicatorTextProperty, value);
        }

        public string CenterIndicatorText
        {
            get => (string)GetValue(CenterIndicatorTextProperty);
            set => SetValue(CenterIndicatorTextProperty, value);
        }

        public string EndIndicatorText
        {
            get => (string)GetValue(EndIndicatorTextProperty);
            set => SetValue(EndIndicatorTextProperty, value);
        }

        public string Icon
        {
            get => (string)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public bool Checked
        {
            get => (bool)GetValue(CheckedProperty);
            set => SetValue(CheckedProperty, value);
        }

        public bool IsControlEnabled
        {
            get => (bool)GetValue(IsControlEnabledProperty);
            set => SetValue(IsControlEnabledProperty, value);
        }

        public bool IsPresetSectionEnabled
        {
            get => (bool)GetValue(IsPresetSectionEnabledProperty);
            set => SetValue(IsPresetSectionEnabledProperty, value);
        }

        public bool IsPresetVisible
        {
            get => (bool)GetValue(IsPresetVisibleProperty);
            set => SetValue(IsPresetVisibleProperty, value);
        }

        public ICommand PresetCommand
        {
            get => (ICommand)GetValue(PresetCommandProperty);
            set => SetValue(PresetCommandProperty, value);
        }

        public bool SwitchVisible
        {
            get => (bool)GetValue(SwitchVisibleProperty);
            set => SetValue(SwitchVisibleProperty, value);
        }

        public Thickness MarginLine
        {
            get => (Thickness)GetValue(MarginLineProperty);
            set => SetValue(MarginLineProperty, value);
        }

        public int FontSize
        {
            get => (int)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        public bool IsInformationTextVisible
        {
            get => (bool)GetValue(IsInformationTextVisibleProperty);
            set => SetValue(IsInformationTextVisibleProperty, value);
        }

        public bool DualSlider
        {
            get => (bool)GetValue(DualSliderProperty);
            set => SetValue(DualSliderProperty, value);
        }


        #endregion

        #region HelperMethods

        /// <summary>
        /// Toggles Checked; the Checked callback then updates the preset section, redraws and
        /// schedules a report.
        /// </summary>
        public void TapGestureRecognizer_Tapped(object sender, EventArgs e)
            => Checked = !Checked;


        private static void SwitchVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (FlatSliderOptionalSwitchControl)bindable;
            // Hiding the switch forces Checked to true; if it was false, this assignment also
            // triggers OnValueChanged.
            if ((bool)newValue == false)
                control.Checked = true;
            control.DrawAllDots(control.MaxValue);
        }

        /// <summary>
        /// Shared callback for Value, Checked and the command, also called by the constructor.
        /// Preset state and dots update on every call, but the report is debounced: with changes at
        /// 0, 100 and 250 ms, each call stops the running timer and starts a new one, so Execute
        /// runs once at about 550 ms.
        /// </summary>
        private static void OnValueChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (FlatSliderOptionalSwitchControl)bindable;

            SetIsPresetSectionEnabled(control);

            if (control.OnSliderValueChanged == null)
                return;
            // Stopping the previous timer drops its pending report.
            control._valueChangedTimer?.Stop();

            InitDispatcherTimer(() =>
            {
                // System.Timers.Timer raises Elapsed on a thread-pool thread, so the command runs
                // off the UI thread. It receives Value as a boxed float read at expiry, not at the
                // time of the change.
                control.OnSliderValueChanged.Execute((float)control.Value);
            });
            // InitDispatcherTimer leaves the new timer in the static field; copying it here gives
            // this control its own reference before another control replaces the static one.
            control._valueChangedTimer = DispatcherTimer;
            control._valueChangedTimer?.Start();
        }

        private static void OnIsControlEnablesChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (FlatSliderOptionalSwitchControl)bindable;
            control.OnDotsChanged(control.IsControlEnabled, control);
        }

        private static void OnIsInformationTextVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (FlatSliderOptionalSwitchControl)bindable;
            SetIsPresetSectionEnabled(control);
        }

        /// <summary>
        /// Zmieniaj kolor kropek po kliknięciu przycisku (czarny lub szary) według wybranego koloru UnselectedColor i SelectedColor
        /// </summary>
        /// <param name="isEnabled"></param>
        /// <param name="control"></param>
        private void OnDotsChanged(bool isEnabled, FlatSliderOptionalSwitchControl control)
        {
            //Ustawienie domyślnie czarnego/szarego koloru dla zaznaczonych/nie zaznaczonych punktów
            control.DotSelectedColor = isEnabled == true ? (Color)Application.Current.Resources["DarkGrayOn"] : (Color)Application.Current.Resources["DarkGrayOn50"];
            // Unlit dots use the same colour whether enabled or not; only lit dots switch between
            // DarkGrayOn and DarkGrayOn50. Each key must exist in the application resources as a
            // Color, or the lookup or cast fails.
            control.DotUnselectedColor = (Color)Application.Current.Resources["DarkGrayOff"];

            // Redraw so the new colours reach the dots.
            control.DrawAllDots(control.MaxValue);
        }

        /// <summary>
        /// Tworzenie punktów podzielonych okreslną ilością procent
        /// </summary>
        /// <param name="maxValue"></param>
        private void DrawAllDots(double maxValue)
        {
            // Every threshold is a fraction of maxValue, so subtracting 0.01 lowers them slightly:
            // with MaxValue 1, dot11 lights at 0.99 × 0.99 = 0.9801 instead of 0.99, and dot6
            // lights at 0.495.
            maxValue -= 0.01;

            #region SingleSlider
            // Single mode: a dot lights once Value reaches its threshold, so the dots fill from
            // the start. With MaxValue 1 and Value 0.35, dot1 to dot4 (thresholds 0, 0.099, 0.198,
            // 0.297) light, and dot5 at 0.396 does not.
            if (DualSlider == false)
            {
                DrawNormalDotColor(dot1, (0 * maxValue));
                DrawNormalDotColor(dot2, (((float)10 / 100) * maxValue));
                DrawNormalDotColor(dot3, (((float)20 / 100) * maxValue));
                DrawNormalDotColor(dot4, (((float)30 / 100) * maxValue));
                DrawNormalDotColor(dot5, (((float)40 / 100) * maxValue));
                DrawNormalDotColor(dot6, (((float)50 / 100) * maxValue));
                DrawNormalDotColor(dot7, (((float)60 / 100) * maxValue));
                DrawNormalDotColor(dot8, (((float)70 / 100) * maxValue));
                DrawNormalDotColor(dot9, (((float)80 / 100) * maxValue));
                DrawNormalDotColor(dot10, (((float)90 / 100) * maxValue));
                DrawNormalDotColor(dot11, (((float)99 / 100) * maxValue));
            }

            #endregion
            #region DualSlider

            else
            {
                // Dual mode: the middle dot is always lit, and the others light between the middle
                // and the value. With MaxValue 1 and Value 0.25, dot4 (0.297) and dot5 (0.396)
                // light, dot3 (0.198) does not, and every upper dot stays unlit.
                DrawDualDotColor(dot1, (0 * maxValue));
                DrawDualDotColor(dot2, (((float)10 / 100) * maxValue));
                DrawDualDotColor(dot3, (((float)20 / 100) * maxValue));
                DrawDualDotColor(dot4, (((float)30 / 100) * maxValue));
                DrawDualDotColor(dot5, (((float)40 / 100) * maxValue));
                //Punkt 50% dual slidera powinien być zawsze na strone czarnego
                dot6.Color = DotSelectedColor;
                DrawDualDotColor(dot7, (((float)60 / 100) * maxValue));
                DrawDualDotColor(dot8, (((float)70 / 100) * maxValue));
                DrawDualDotColor(dot9, (((float)80 / 100) * maxValue));
                DrawDualDotColor(dot10, (((float)90 / 100) * maxValue));
                DrawDualDotColor(dot11, (((float)99 / 100) * maxValue));
            }
            #endregion
        }

        /// <summary>
        /// Wyliczanie punktów symbolizujące wysunięcie slidera w prawo
        /// Punkt czarny lub szary według wartości slidera z metody DrawAllDots
        /// </summary>
        /// <param name="boxView"></param>
        private void DrawNormalDotColor(BoxView boxView, double dotValue)
        {
            // Inclusive test: a Value equal to the threshold lights the dot, so dot1, with
            // threshold 0, lights for any non-negative Value.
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


        /// <summary>
        /// Wyliczanie punktów symbolizujące wysunięcie slidera w lewo poniżej 50% oraz w prawo powyżej 50%
        /// Punkt czarny lub szary według wartości slidera z metody DrawAllDots
        /// </summary>
        /// <param name="boxView"></param>
        private void DrawDualDotColor(BoxView boxView, double dotValue)
        {
            #region SliderValue<50
            // Compares against the unadjusted MaxValue: with MaxValue 1 the split is 0.5, so dot1
            // to dot5 (up to 0.396) fall in the lower half and dot7 to dot11 (from 0.594) in the
            // upper half.
            if (dotValue < MaxValue * MIDDLE_POINT_VALUE)
            {
                // The lower half inverts the test: dots at or above the value light, filling from
                // the value up to the middle.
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
            #endregion
            #region SliderValue>50
            else
            {
                // The upper half uses the single-slider test, filling from the middle up to the
                // value.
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
            #endregion
        }

        private static void InitDispatcherTimer(Action action)
        {
            if (DispatcherTimer != null)
                DispatcherTimer.Elapsed -= (s, e) => action();
            // A timer built by this constructor starts disabled, with AutoReset true, and fires
            // only after the caller calls Start.
            DispatcherTimer = new System.Timers.Timer(ON_SLIDER_CHANGED_INTERVAL);
            // Stopping first makes each control's timer fire once per restart.
            DispatcherTimer.Elapsed += (s, e) => { ((System.Timers.Timer)s).Stop(); action(); };
        }


        private static void SetIsPresetSectionEnabled(FlatSliderOptionalSwitchControl control)
        {
            // Information text takes precedence: while it is visible, the preset section is
            // disabled whatever Checked is.
            if (control.IsInformationTextVisible == true)
                control.IsPresetSectionEnabled = false;
            else
                control.IsPresetSectionEnabled = control.Checked;

            // The same flag drives the dot colours, so an unchecked control or visible information
            // text draws its lit dots in the dimmed colour.
            control.OnDotsChanged(control.IsPresetSectionEnabled, control);
        }
        #endregion
    }
}
