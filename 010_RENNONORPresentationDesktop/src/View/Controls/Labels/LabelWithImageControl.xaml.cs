using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.Labels
{
    /// <summary>
    /// A section title: an icon (the name of an embedded svg, e.g. "ic_levels.svg") and a text.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelWithImageControl : ContentView
    {
        public static readonly BindableProperty ImageProperty = BindableProperty.Create(
            nameof(Image), typeof(string), typeof(LabelWithImageControl), default(string));

        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text), typeof(string), typeof(LabelWithImageControl), default(string));

        public LabelWithImageControl()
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
    }
}
