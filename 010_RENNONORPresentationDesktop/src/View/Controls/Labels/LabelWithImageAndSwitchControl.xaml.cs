using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.Labels
{
    /// <summary>
    /// A section title (icon and text) with a switch at its end. Checked is two-way, so a tap on
    /// the switch reaches the bound source.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelWithImageAndSwitchControl : ContentView
    {
        public static readonly BindableProperty ImageProperty = BindableProperty.Create(
            nameof(Image), typeof(string), typeof(LabelWithImageAndSwitchControl), default(string));

        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text), typeof(string), typeof(LabelWithImageAndSwitchControl), default(string));

        public static readonly BindableProperty CheckedProperty = BindableProperty.Create(
            nameof(Checked), typeof(bool), typeof(LabelWithImageAndSwitchControl), default(bool), BindingMode.TwoWay);

        public static readonly BindableProperty IsControlUnavailableProperty = BindableProperty.Create(
            nameof(IsControlUnavailable), typeof(bool), typeof(LabelWithImageAndSwitchControl), default(bool));

        public static readonly BindableProperty TooltipTextProperty = BindableProperty.Create(
            nameof(TooltipText), typeof(string), typeof(LabelWithImageAndSwitchControl), string.Empty);

        public LabelWithImageAndSwitchControl()
        {
            InitializeComponent();
        }

        public string Image
        {
            get => (string)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool Checked
        {
            get => (bool)GetValue(CheckedProperty);
            set => SetValue(CheckedProperty, value);
        }

        /// <summary>
        /// While true the switch ignores taps.
        /// </summary>
        public bool IsControlUnavailable
        {
            get => (bool)GetValue(IsControlUnavailableProperty);
            set => SetValue(IsControlUnavailableProperty, value);
        }

        public string TooltipText
        {
            get => (string)GetValue(TooltipTextProperty);
            set => SetValue(TooltipTextProperty, value);
        }
    }
}
