/*
 * Defines a Xamarin.Forms stack control with a slider value, a command and two label texts, each
 * stored as a bindable property so XAML bindings can read and write it. The constructor loads the
 * compiled XAML layout.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.Sliders.HorizontalSliderControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SliderWithTwoLabels : CustomStackControl
    {
        /// <summary>
        /// Has no default value, so the command stays null until it is bound or set.
        /// </summary>
        public static readonly BindableProperty OnSliderValueChangedProperty = BindableProperty.Create("OnSliderValueChanged", typeof(ICommand), typeof(SliderWithTwoLabels));

        /// <summary>
        /// Defaults to 0.0 and binds TwoWay by default, so bindings without an explicit mode also
        /// write slider changes back to their source.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create("Value", typeof(double), typeof(SliderWithTwoLabels), 0.0, BindingMode.TwoWay);

        /// <summary>
        /// Both label texts start as null and bind TwoWay by default.
        /// </summary>
        public static readonly BindableProperty TextLeftProperty = BindableProperty.Create("TextLeft", typeof(string), typeof(SliderWithTwoLabels), null, BindingMode.TwoWay);

        public static readonly BindableProperty TextRightProperty = BindableProperty.Create("TextRight", typeof(string), typeof(SliderWithTwoLabels), null, BindingMode.TwoWay);

        public ICommand OnSliderValueChanged
        {
            get => (ICommand)GetValue(OnSliderValueChangedProperty);
            set => SetValue(OnSliderValueChangedProperty, value);
        }

        public double Value
        {
            // The 0.0 default is a double literal, so this unboxing cast works even before any
            // value is set.
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public string TextLeft
        {
            get => (string)GetValue(TextLeftProperty);
            set => SetValue(TextLeftProperty, value);
        }

        public string TextRight
        {
            get => (string)GetValue(TextRightProperty);
            set => SetValue(TextRightProperty, value);
        }

        public SliderWithTwoLabels()
        {
            // Builds the element tree from the compiled XAML.
            InitializeComponent();
        }
    }
}
