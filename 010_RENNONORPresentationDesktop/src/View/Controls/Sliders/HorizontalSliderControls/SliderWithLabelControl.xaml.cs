namespace RENNONOR.Presentation.Desktop.View.Controls.Sliders.HorizontalSliderControls
{
    using System.Windows.Input;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Horizontal slider with a caption label above it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SliderWithLabelControl : CustomStackControl
    {
        /// <summary>
        /// Caption text shown above the slider.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(
                nameof(Text),
                typeof(string),
                typeof(SliderWithLabelControl));

        /// <summary>
        /// Command passed on to the slider for value changes.
        /// </summary>
        public static readonly BindableProperty OnSliderValueChangedProperty =
            BindableProperty.Create(
                nameof(OnSliderValueChanged),
                typeof(ICommand),
                typeof(SliderWithLabelControl));

        /// <summary>
        /// Current slider value.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(
                nameof(Value),
                typeof(double),
                typeof(SliderWithLabelControl),
                defaultValue: 0.0,
                defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Whether the slider is enabled.
        /// </summary>
        public static readonly BindableProperty IsSliderEnabledProperty =
            BindableProperty.Create(
                nameof(IsSliderEnabled),
                typeof(bool),
                typeof(ProgressiveSliderControl),
                defaultValue: true);

        /// <summary>
        /// Margin of the caption label.
        /// </summary>
        public static readonly BindableProperty LabelMarginProperty =
            BindableProperty.Create(
                nameof(LabelMargin),
                typeof(Thickness),
                typeof(SliderWithLabelControl),
                new Thickness(0, 0));

        /// <summary>
        /// Margin of the slider.
        /// </summary>
        public static readonly BindableProperty SliderMarginProperty =
            BindableProperty.Create(
                nameof(SliderMargin),
                typeof(Thickness),
                typeof(SliderWithLabelControl),
                new Thickness(4, 0));

        /// <summary>
        /// Whether the slider works in dual mode.
        /// </summary>
        public static readonly BindableProperty DualSliderProperty =
            BindableProperty.Create(
                nameof(DualSlider),
                typeof(bool),
                typeof(SliderWithLabelControl),
                false);

        /// <summary>
        /// Initializes a new instance of the <see cref="SliderWithLabelControl"/> class.
        /// </summary>
        public SliderWithLabelControl()
        {
            // Builds the XAML tree. Its Grid takes this control as BindingContext by reference, so
            // the inner bindings read these properties rather than the host's BindingContext.
            InitializeComponent();
        }

        /// <inheritdoc />
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <inheritdoc />
        public ICommand OnSliderValueChanged
        {
            get => (ICommand)GetValue(OnSliderValueChangedProperty);
            set => SetValue(OnSliderValueChangedProperty, value);
        }

        /// <inheritdoc />
        public double Value
        {
            // Defaults to TwoWay, so a host binding written without a Mode also receives values
            // set on this property, including values set through the inner slider's binding.
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <inheritdoc />
        public bool IsSliderEnabled
        {
            // Besides forwarding to the slider, this drives the caption colour: White100 when
            // true, OffWhite100 when false. It defaults to true.
            get => (bool)GetValue(IsSliderEnabledProperty);
            set => SetValue(IsSliderEnabledProperty, value);
        }

        /// <inheritdoc />
        public Thickness LabelMargin
        {
            // Defaults to zero on all sides.
            get => (Thickness)GetValue(LabelMarginProperty);
            set => SetValue(LabelMarginProperty, value);
        }

        /// <inheritdoc />
        public Thickness SliderMargin
        {
            // Defaults to 4 left and right, 0 top and bottom. The label sits at the top and the
            // slider at the bottom of a single 55-high grid cell, so vertical margins move them
            // toward each other.
            get => (Thickness)GetValue(SliderMarginProperty);
            set => SetValue(SliderMarginProperty, value);
        }

        /// <inheritdoc />
        public bool DualSlider
        {
            // Forwarded unchanged to the slider. It defaults to false.
            get => (bool)GetValue(DualSliderProperty);
            set => SetValue(DualSliderProperty, value);
        }
    }
}
