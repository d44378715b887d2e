using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.Sliders.HorizontalSliderControls
{
    /// <summary>
    /// A control that shows a progressive slider with three labels above it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SliderWithThreeLabels : CustomStackControl
    {
        /// <summary>
        /// InitializeComponent creates progressiveSlider, and the property callbacks below write to
        /// it. It must run before any of those callbacks can fire.
        /// </summary>
        public SliderWithThreeLabels()
        {
            InitializeComponent();
        }

        public static readonly BindableProperty OnSliderValueChangedProperty = BindableProperty.Create(
            nameof(OnSliderValueChanged),
            typeof(ICommand),
            typeof(SliderWithThreeLabels),
            default(ICommand),
            BindingMode.TwoWay,
            null, SliderValuerChanged);

        public ICommand OnSliderValueChanged
        {
            get => (ICommand)GetValue(OnSliderValueChangedProperty);
            set => SetValue(OnSliderValueChangedProperty, value);
        }

        /// <summary>
        /// Passes the new command straight to the inner slider. A null value clears it there as
        /// well.
        /// </summary>
        private static void SliderValuerChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var thisInstance = ((SliderWithThreeLabels)bindable);
   
            thisInstance.progressiveSlider.OnSliderValueChanged = (ICommand)newValue;
        }
        
        /// <summary>
        /// Get or set the value of the progress bar/slider control
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(
            nameof(Value),
            typeof(double),
            typeof(SliderWithThreeLabels),
            0d,
            BindingMode.TwoWay);

        /// <summary>
        /// Value, MinValue and MaxValue are only stored and bound to the inner slider. Nothing here
        /// keeps Value between MinValue and MaxValue, or keeps MinValue below MaxValue.
        /// </summary>
        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Get or set the minimum value of the slider
        /// </summary>
        public static readonly BindableProperty MinValueProperty = BindableProperty.Create(
            nameof(MinValue),
            typeof(double),
            typeof(SliderWithThreeLabels),
            0d,
            BindingMode.TwoWay);

        public double MinValue
        {
            get => (double)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        /// <summary>
        /// Get or set the maximum value of the slider
        /// </summary>
        public static readonly BindableProperty MaxValueProperty = BindableProperty.Create(
            nameof(MaxValue),
            typeof(double),
            typeof(SliderWithThreeLabels),
            1d,
            BindingMode.TwoWay);

        public double MaxValue
        {
            get => (double)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        /// <summary>
        /// Get or set the enabled property of a slider control
        /// </summary>
        public static readonly BindableProperty IsSliderEnabledProperty = BindableProperty.Create(
            nameof(IsSliderEnabled),
            typeof(bool),
            typeof(SliderWithThreeLabels),
            true,
            BindingMode.TwoWay,
            propertyChanged: OnSliderEnableChanged);

        public bool IsSliderEnabled
        {
            get => (bool)GetValue(IsSliderEnabledProperty);
            set => SetValue(IsSliderEnabledProperty, value);
        }

        /// <summary>
        /// The XAML does not bind IsSliderEnabled on the inner slider, so this callback is the only
        /// path that passes it on. It does not fire for the default of true, so the inner slider
        /// keeps its own default until this value changes. The labels fade to 0.5 opacity through
        /// their own DataTriggers.
        /// </summary>
        private static void OnSliderEnableChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(newValue is null))
            {
                var thisInstance = (SliderWithThreeLabels)bindable;
                var local = (bool)newValue;
                thisInstance.progressiveSlider.IsSliderEnabled = local;
            }
        }

        /// <summary>
        /// Get or set the Text Property of the slider first Label
        /// </summary>
        public static readonly BindableProperty TextLeftProperty = BindableProperty.Create(
            nameof(TextLeft),
            typeof(string),
            typeof(SliderWithThreeLabels),
            defaultValue:"0%");

        /// <summary>
        /// The default label texts fit the default range of 0 to 1: the left label sits at 0, the
        /// centre label at 0.5 and the right label at 1. They are fixed text, so they must be set
        /// by hand if the range changes.
        /// </summary>
        public string TextLeft
        {
            get => (string)GetValue(TextLeftProperty);
            set => SetValue(TextLeftProperty, value);
        }

        /// <summary>
        /// Get or set the Text Property of the slider second Label
        /// </summary>
        public static readonly BindableProperty TextCenterProperty = BindableProperty.Create(
            nameof(TextCenter),
            typeof(string),
            typeof(SliderWithThreeLabels),
            defaultValue:"50%");

        public string TextCenter
        {
            get => (string)GetValue(TextCenterProperty);
            set => SetValue(TextCenterProperty, value);
        }

        /// <summary>
        /// Get or set the Text Property of the slider Third Label
        /// </summary>
        public static readonly BindableProperty TextRightProperty = BindableProperty.Create(
            nameof(TextRight),
            typeof(string),
            typeof(SliderWithThreeLabels),
            defaultValue:"100%");

        public string TextRight
        {
            get => (string)GetValue(TextRightProperty);
            set => SetValue(TextRightProperty, value);
        }

        /// <summary>
        /// Get or set the Margin Property of the slider
        /// </summary>
        public static readonly BindableProperty SliderMarginProperty = BindableProperty.Create(
            nameof(SliderMargin),
            typeof(Thickness),
            typeof(SliderWithThreeLabels),
            defaultValue: new Thickness( 4d,0d ),
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The default of Thickness(4, 0) gives 4 on the left and right and 0 on the top and
        /// bottom. It is applied to the inner slider's LocalMargin.
        /// </summary>
        public Thickness SliderMargin
        {
            get => (Thickness)GetValue(SliderMarginProperty);
            set => SetValue(SliderMarginProperty, value);
        }

        /// <summary>
        /// Get or set the dual slider mode of the slider
        /// </summary>
        public static readonly BindableProperty DualSliderProperty = BindableProperty.Create(
            nameof(DualSlider),
            typeof(bool),
            typeof(SliderWithThreeLabels),
            default(bool),
            defaultBindingMode: BindingMode.OneWay);

        public bool DualSlider
        {
            get => (bool)GetValue(DualSliderProperty);
            set => SetValue(DualSliderProperty, value);
        }
    }
}
