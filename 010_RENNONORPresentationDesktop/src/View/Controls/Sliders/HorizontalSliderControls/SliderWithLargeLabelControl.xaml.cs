/*
 * Defines a Xamarin.Forms composite control that exposes a slider value, a command, an enabled
 * flag, heading texts, three tick-label texts and a dual-slider flag as bindable properties, so a
 * page can configure it from XAML bindings. Only the enabled flag is pushed into the inner control
 * by code, through a property-changed callback. Value and IsSliderEnabled bind two-way, so changes
 * flow back to the bound source. The text properties bind one-way.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.Sliders.HorizontalSliderControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SliderWithLargeLabelControl : CustomStackControl
    {
        /// <summary>
        /// InitializeComponent must run first, because it builds the XAML tree, including the
        /// sliderThreeLabels child that OnSliderEnableChanged writes to.
        /// </summary>
        public SliderWithLargeLabelControl()
        {
            InitializeComponent();
        }

        #region Полья

        /// <summary>
        /// The command has no default, so it stays null until a binding or setter supplies one;
        /// nothing in this code executes it.
        /// </summary>
        public static readonly BindableProperty OnSliderValueChangedProperty =
            BindableProperty.Create(nameof(OnSliderValueChanged), typeof(ICommand),
                typeof(SliderWithLargeLabelControl));

        public ICommand OnSliderValueChanged
        {
            get => (ICommand)GetValue(OnSliderValueChangedProperty);
            set => SetValue(OnSliderValueChangedProperty, value);
        }

        /// <summary>
        /// Defaults to 0.0 and binds two-way, so a value set on the control is written back to the
        /// bound source property.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double),
                typeof(SliderWithLargeLabelControl), 0.0, BindingMode.TwoWay);

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        //Доступность слайдера
        public static readonly BindableProperty IsSliderEnabledProperty =
            BindableProperty.Create(nameof(IsSliderEnabled), typeof(bool),
                typeof(SliderWithLargeLabelControl),
                true, BindingMode.TwoWay, propertyChanged: OnSliderEnableChanged);

        /// <summary>
        /// Xamarin.Forms calls this only when the stored value actually changes. With the default
        /// true and no assignment, the inner control keeps its own setting. Setting false and then
        /// true forwards each value in turn.
        /// </summary>
        static void OnSliderEnableChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var sliderLarge = (SliderWithLargeLabelControl)bindable;
            bool isAble = (bool)newValue;
            // This is the only link in code between this control's flag and the inner control's
            // flag.
            sliderLarge.sliderThreeLabels.IsSliderEnabled = isAble;
        }

        public bool IsSliderEnabled
        {
            get => (bool)GetValue(IsSliderEnabledProperty);
            set => SetValue(IsSliderEnabledProperty, value);
        }

        /// <summary>
        /// Text and Subtext default to null and bind one-way, so edits on the control never reach
        /// the source.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SliderWithLargeLabelControl),
                null, BindingMode.OneWay);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public static readonly BindableProperty SubtextProperty =
            BindableProperty.Create(nameof(Subtext), typeof(string), typeof(SliderWithLargeLabelControl),
                null, BindingMode.OneWay);

        public string Subtext
        {
            get => (string)GetValue(SubtextProperty);
            set => SetValue(SubtextProperty, value);
        }

        /// <summary>
        /// The tick labels default to the fixed strings "0%", "50%" and "100%". They are not
        /// computed from Value, so a different range needs all three overridden.
        /// </summary>
        public static readonly BindableProperty TextLeftProperty =
            BindableProperty.Create(nameof(TextLeft), typeof(string), typeof(SliderWithLargeLabelControl),
                "0%", BindingMode.OneWay);

        public string TextLeft
        {
            get => (string)GetValue(TextLeftProperty);
            set => SetValue(TextLeftProperty, value);
        }

        public static readonly BindableProperty TextCenterProperty =
            BindableProperty.Create(nameof(TextCenter), typeof(string), typeof(SliderWithLargeLabelControl),
                "50%", BindingMode.OneWay);

        public string TextCenter
        {
            get => (string)GetValue(TextCenterProperty);
            set => SetValue(TextCenterProperty, value);
        }

        public static readonly BindableProperty TextRightProperty =
            BindableProperty.Create(nameof(TextRight), typeof(string), typeof(SliderWithLargeLabelControl),
                "100%", BindingMode.OneWay);

        public string TextRight
        {
            get => (string)GetValue(TextRightProperty);
            set => SetValue(TextRightProperty, value);
        }

        /// <summary>
        /// Defaults to false and binds one-way; nothing in this code reads it.
        /// </summary>
        public static readonly BindableProperty DualSliderProperty =
            BindableProperty.Create(nameof(DualSlider), typeof(bool), typeof(SliderWithLargeLabelControl),
                false, BindingMode.OneWay);

        public bool DualSlider
        {
            get => (bool)GetValue(DualSliderProperty);
            set => SetValue(DualSliderProperty, value);
        }
        #endregion
    }
}
