namespace RENNONOR.Presentation.Desktop.View.Controls.Sliders.HorizontalSliderControls
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Horizontal slider with a caption label and an on/off switch (the Atlas dashboard's boosts
    /// and microphone levels): the switch turns the setting on or off, the slider sets its level.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SliderWithSwitchControl : CustomStackControl
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SliderWithSwitchControl));

        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(SliderWithSwitchControl), 0.0, BindingMode.TwoWay);

        public static readonly BindableProperty CheckedProperty =
            BindableProperty.Create(nameof(Checked), typeof(bool), typeof(SliderWithSwitchControl), false, BindingMode.TwoWay);

        public SliderWithSwitchControl()
        {
            InitializeComponent();
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public bool Checked
        {
            get => (bool)GetValue(CheckedProperty);
            set => SetValue(CheckedProperty, value);
        }
    }
}
