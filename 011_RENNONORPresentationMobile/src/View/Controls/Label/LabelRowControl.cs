using System.Windows.Input;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.View.Controls.Label
{
    /// <summary>
    /// A tappable settings row: an optional icon and the title on the left, the current value on
    /// the right, and a line under the row. A tap runs Command.
    /// </summary>
    public class LabelRowControl : ContentView
    {
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(LabelRowControl), string.Empty);

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(string), typeof(LabelRowControl), string.Empty);

        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(LabelRowControl));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public static readonly BindableProperty IconProperty =
            BindableProperty.Create(nameof(Icon), typeof(ImageSource), typeof(LabelRowControl));

        public ImageSource Icon
        {
            get => (ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        /// <summary>
        /// Margin of the line under the row.
        /// </summary>
        public static readonly BindableProperty MarginLineProperty =
            BindableProperty.Create(nameof(MarginLine), typeof(Thickness), typeof(LabelRowControl), default(Thickness));

        public Thickness MarginLine
        {
            get => (Thickness)GetValue(MarginLineProperty);
            set => SetValue(MarginLineProperty, value);
        }

        public LabelRowControl()
        {
            var icon = new Image { VerticalOptions = LayoutOptions.Center };
            icon.SetBinding(Image.SourceProperty, new Binding(nameof(Icon), source: this));

            var titleLabel = new Xamarin.Forms.Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand };
            titleLabel.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding(nameof(Title), source: this));

            var valueLabel = new Xamarin.Forms.Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.End };
            valueLabel.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding(nameof(Value), source: this));

            var line = new BoxView { HeightRequest = 1, VerticalOptions = LayoutOptions.End, Color = Color.Gray };
            line.SetBinding(MarginProperty, new Binding(nameof(MarginLine), source: this));

            var row = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(20, 0) };
            row.Children.Add(icon);
            row.Children.Add(titleLabel);
            row.Children.Add(valueLabel);

            var grid = new Grid { RowSpacing = 0 };
            grid.Children.Add(row);
            grid.Children.Add(line);

            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
            grid.GestureRecognizers.Add(tap);

            Content = grid;
        }
    }
}
