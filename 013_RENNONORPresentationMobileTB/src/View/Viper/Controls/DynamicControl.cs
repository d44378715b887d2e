using System.Windows.Input;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.View.Viper.Controls
{
    /// <summary>
    /// A row of the SuperAmp's second page that leads to one of its dynamic screens: the screen's
    /// name on the left, an arrow on the right and a line under the row. A tap runs NavCommand.
    /// </summary>
    public class DynamicControl : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(DynamicControl), string.Empty);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public static readonly BindableProperty NavCommandProperty =
            BindableProperty.Create(nameof(NavCommand), typeof(ICommand), typeof(DynamicControl));

        public ICommand NavCommand
        {
            get => (ICommand)GetValue(NavCommandProperty);
            set => SetValue(NavCommandProperty, value);
        }

        public DynamicControl()
        {
            var textLabel = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand };
            textLabel.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));

            var arrow = new Image { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.End, Source = "ic_right_arrow" };

            var line = new BoxView { HeightRequest = 1, VerticalOptions = LayoutOptions.End, Color = Color.Gray };

            var row = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(20, 0), HeightRequest = 52 };
            row.Children.Add(textLabel);
            row.Children.Add(arrow);

            var grid = new Grid { RowSpacing = 0 };
            grid.Children.Add(row);
            grid.Children.Add(line);

            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(NavCommand), source: this));
            grid.GestureRecognizers.Add(tap);

            Content = grid;
        }
    }
}
