/*
 * Defines the bindable properties of a slider control with an optional on/off switch, a preset
 * section, an information text and start, center and end indicator labels, along with their
 * defaults and binding modes. Value, MinValue, MaxValue and Checked bind two-way, so changes made
 * inside the control flow back to the bound source; the other properties are one-way inputs. Value
 * and Checked share one change callback, and enabling, switch visibility and information-text
 * visibility each have their own. A static timer lets the class delay an action and collapse
 * repeated requests into a single run of the latest one.
 */
using System.Timers;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.Controls.Sliders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FlatSliderOptionalSwitchControl : ContentView
    {
        /// <summary>
        /// Command with no default, so it stays null unless bound.
        /// </summary>
        public static readonly BindableProperty OnSliderValueChangedProperty = BindableProperty.Create(
            nameof(OnSliderValueChanged),
            typeof(ICommand),
            typeof(FlatSliderOptionalSwitchControl),
            null, BindingMode.OneWay);

        /// <summary>
        /// Defaults to 0.5, the midpoint of the default 0 to 1 range. It shares OnValueChanged with
        /// CheckedProperty, so that callback runs both for a slider value change and for a switch
        /// toggle.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(
            nameof(Value),
            typeof(double),
            typeof(FlatSliderOptionalSwitchControl),
            0.5d, BindingMode.TwoWay, propertyChanged: OnValueChanged);

        /// <summary>
        /// Together with MaxValueProperty, sets the default range of 0 to 1 that the default
        /// indicator labels describe.
        /// </summary>
        public static readonly BindableProperty MinValueProperty = BindableProperty.Create(
            nameof(MinValue),
            typeof(double),
            typeof(FlatSliderOptionalSwitchControl),
            0d, BindingMode.TwoWay);

        public static readonly BindableProperty MaxValueProperty = BindableProperty.Create(
            nameof(MaxValue),
            typeof(double),
            typeof(FlatSliderOptionalSwitchControl),
            1d, BindingMode.TwoWay);

        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(FlatSliderOptionalSwitchControl),
            null,
            BindingMode.OneWay);

        public static readonly BindableProperty InformationTextProperty = BindableProperty.Create(
            nameof(InformationText),
            typeof(string),
            typeof(FlatSliderOptionalSwitchControl),
            null,
            BindingMode.OneWay);

        public static readonly BindableProperty PresetValueProperty = BindableProperty.Create(
            nameof(PresetValue),
            typeof(string),
            typeof(FlatSliderOptionalSwitchControl),
            null,
            BindingMode.OneWay);

        /// <summary>
        /// The defaults 0%, 50% and 100% line up with MinValue 0, the Value midpoint 0.5 and
        /// MaxValue 1.
        /// </summary>
        public static readonly BindableProperty StartIndicatorTextProperty = BindableProperty.Create(
            nameof(StartIndicatorText),
            typeof(string),
            typeof(FlatSliderOptionalSwitchControl),
            "0%",
            BindingMode.OneWay);

        public static readonly BindableProperty CenterIndicatorTextProperty = BindableProperty.Create(
            nameof(CenterIndicatorText),
            typeof(string),
            typeof(FlatSliderOptionalSwitchControl),
            "50%",
            BindingMode.OneWay);

        public static readonly BindableProperty EndIndicatorTextProperty = BindableProperty.Create(
            nameof(EndIndicatorText),
            typeof(string),
            typeof(FlatSliderOptionalSwitchControl),
            "100%",
            BindingMode.OneWay);

        public static readonly BindableProperty IconProperty = BindableProperty.Create(
            nameof(Icon),
            typeof(string),
            typeof(FlatSliderOptionalSwitchControl),
            "",
            BindingMode.OneWay);

        public static readonly BindableProperty CheckedProperty = BindableProperty.Create(
            nameof(Checked),
            typeof(bool),
            typeof(FlatSliderOptionalSwitchControl),
            false, BindingMode.TwoWay, propertyChanged: OnValueChanged);

        /// <summary>
        /// Defaults to true. The callback fires only when the value actually changes, so the
        /// initial default does not trigger it.
        /// </summary>
        public static readonly BindableProperty IsControlEnabledProperty = BindableProperty.Create(
            nameof(IsControlEnabled),
            typeof(bool),
            typeof(FlatSliderOptionalSwitchControl),
            true,
            BindingMode.OneWay,
            propertyChanged: OnIsControlEnablesChanged);

        public static readonly BindableProperty IsPresetSectionEnabledProperty = BindableProperty.Create(
            nameof(IsPresetSectionEnabled),
            typeof(bool),
            typeof(FlatSliderOptionalSwitchControl),
            false,
            BindingMode.OneWay);

        public static readonly BindableProperty IsPresetVisibleProperty = BindableProperty.Create(
            nameof(IsPresetVisible),
            typeof(bool),
            typeof(FlatSliderOptionalSwitchControl),
            false,
            BindingMode.OneWay);

        public static readonly BindableProperty PresetCommandProperty = BindableProperty.Create(
            nameof(PresetCommand),
            typeof(ICommand),
            typeof(FlatSliderOptionalSwitchControl),
            null, BindingMode.OneWay);

        /// <summary>
        /// The switch is shown by default, and SwitchVisibleChanged runs only on later changes.
        /// </summary>
        public static readonly BindableProperty SwitchVisibleProperty = BindableProperty.Create(
            nameof(SwitchVisible),
            typeof(bool),
            typeof(FlatSliderOptionalSwitchControl),
            true,
            BindingMode.OneWay,
            propertyChanged: SwitchVisibleChanged);

        public static readonly BindableProperty MarginLineProperty = BindableProperty.Create(
            nameof(MarginLine),
            typeof(Thickness),
            typeof(FlatSliderOptionalSwitchControl),
            new Thickness(0, 0, 0, 0),
            BindingMode.OneWay);

        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(
            nameof(FontSize),
            typeof(int),
            typeof(FlatSliderOptionalSwitchControl),
            14,
            BindingMode.OneWay);

        /// <summary>
        /// The null fills the validateValue slot, so any bool is accepted before
        /// OnIsInformationTextVisibleChanged runs.
        /// </summary>
        public static readonly BindableProperty IsInformationTextVisibleProperty = BindableProperty.Create(
            nameof(IsInformationTextVisible),
            typeof(bool),
            typeof(FlatSliderOptionalSwitchControl),
            false,
            BindingMode.OneWay,
            null,
            propertyChanged: OnIsInformationTextVisibleChanged);

        public static readonly BindableProperty DualSliderProperty = BindableProperty.Create(
            nameof(DualSlider),
            typeof(bool),
            typeof(FlatSliderOptionalSwitchControl),
            false,
            BindingMode.OneWay);

        public FlatSliderOptionalSwitchControl()
        {
            // Builds the children declared in XAML, which XamlCompilation compiles at build time.
            // It must run before any code touches named elements.
            InitializeComponent();
        }

        /// <summary>
        /// The timer is static, so every instance shares it. A Do call from one control replaces an
        /// action still pending from another.
        /// </summary>
        private static System.Timers.Timer DispatcherTimer =
            new Timer();

        /// <summary>
        /// Keeps the currently attached handler so the next Do call can detach it. It starts null,
        /// and removing null from an event does nothing.
        /// </summary>
        private static ElapsedEventHandler _pendingElapsed;

        /// <summary>
        /// Runs action once after interval milliseconds. For example, with interval 300, a call at
        /// t=0 followed by a call at t=100 resets the count, and only the second action runs, at
        /// about t=400.
        /// </summary>
        static void Do(System.Action action, double interval)
        {
           
            DispatcherTimer.Interval = interval;
            // Each call replaces the previous Elapsed handler, so one tick invokes only the latest
            // action.
            DispatcherTimer.Elapsed -= _pendingElapsed;
            _pendingElapsed = (sender, e) =>
            {
                // Stopping first makes each burst of calls fire once, even though AutoReset is
                // left at true. Elapsed is raised on a thread-pool thread, so the action runs
                // there.
                DispatcherTimer?.Stop();
                action?.Invoke();
            };
            DispatcherTimer.Elapsed += _pendingElapsed;
            // Calling Start on a timer that is already running leaves it running.
            DispatcherTimer?.Start();
        }
    }
}
