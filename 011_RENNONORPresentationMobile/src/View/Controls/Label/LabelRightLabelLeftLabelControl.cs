using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.View.Controls.Label
{
    /// <summary>
    /// A read-only row: the title on the left, its value on the right, and a line under the row.
    /// </summary>
    public class LabelRightLabelLeftLabelControl : ContentView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(LabelRightLabelLeftLabelControl), string.Empty);

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(string), typeof(LabelRightLabelLeftLabelControl), string.Empty);

        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public LabelRightLabelLeftLabelControl()
        {
            var titleLabel = new Xamarin.Forms.Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand };
            titleLabel.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding(nameof(Title), source: this));

            var valueLabel = new Xamarin.Forms.Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.End };
            valueLabel.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding(nameof(Value), source: this));

            var row = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(20, 0), HeightRequest = 56 };
            row.Children.Add(titleLabel);
            row.Children.Add(valueLabel);

            var line = new BoxView { HeightRequest = 1, Color = Color.Gray };

            Content = new StackLayout { Spacing = 0, Children = { row, line } };
        }
    }
}
