using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.View.Controls.Label
{
    /// <summary>
    /// A settings row: an optional icon and a label on the left, a switch on the right bound
    /// two-way to Checked, and a line under the row.
    /// </summary>
    public class LabelSwitchControl : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(LabelSwitchControl), string.Empty);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public static readonly BindableProperty CheckedProperty =
            BindableProperty.Create(nameof(Checked), typeof(bool), typeof(LabelSwitchControl), false, BindingMode.TwoWay);

        public bool Checked
        {
            get => (bool)GetValue(CheckedProperty);
            set => SetValue(CheckedProperty, value);
        }

        /// <summary>
        /// False disables the switch, so the state is shown but cannot be changed.
        /// </summary>
        public static readonly BindableProperty IsAllowedToChangeProperty =
            BindableProperty.Create(nameof(IsAllowedToChange), typeof(bool), typeof(LabelSwitchControl), true);

        public bool IsAllowedToChange
        {
            get => (bool)GetValue(IsAllowedToChangeProperty);
            set => SetValue(IsAllowedToChangeProperty, value);
        }

        public static readonly BindableProperty IconProperty =
            BindableProperty.Create(nameof(Icon), typeof(ImageSource), typeof(LabelSwitchControl));

        public ImageSource Icon
        {
            get => (ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(LabelSwitchControl), 14d);

        public double FontSize
        {
            get => (double)GetValue(FontSizeProperty);
            set => SetValue(FontSizeProperty, value);
        }

        /// <summary>
        /// Margin of the line under the row.
        /// </summary>
        public static readonly BindableProperty MarginLineProperty =
            BindableProperty.Create(nameof(MarginLine), typeof(Thickness), typeof(LabelSwitchControl), default(Thickness));

        public Thickness MarginLine
        {
            get => (Thickness)GetValue(MarginLineProperty);
            set => SetValue(MarginLineProperty, value);
        }

        public LabelSwitchControl()
        {
            var icon = new Image { VerticalOptions = LayoutOptions.Center };
            icon.SetBinding(Image.SourceProperty, new Binding(nameof(Icon), source: this));

            var label = new Xamarin.Forms.Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand };
            label.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding(nameof(Text), source: this));
            label.SetBinding(Xamarin.Forms.Label.FontSizeProperty, new Binding(nameof(FontSize), source: this));

            var toggle = new Switch { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.End };
            toggle.SetBinding(Switch.IsToggledProperty, new Binding(nameof(Checked), BindingMode.TwoWay, source: this));
            toggle.SetBinding(IsEnabledProperty, new Binding(nameof(IsAllowedToChange), source: this));

            var line = new BoxView { HeightRequest = 1, VerticalOptions = LayoutOptions.End, Color = Color.Gray };
            line.SetBinding(MarginProperty, new Binding(nameof(MarginLine), source: this));

            var row = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(20, 0) };
            row.Children.Add(icon);
            row.Children.Add(label);
            row.Children.Add(toggle);

            var grid = new Grid { RowSpacing = 0 };
            grid.Children.Add(row);
            grid.Children.Add(line);

            Content = grid;
        }
    }
}
