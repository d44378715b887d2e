using System.Windows.Input;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.View.Controls
{
    /// <summary>
    /// A settings row: a label on the left and a button on the right that shows the current value
    /// and runs NavCommand (usually opening the screen where the value is picked).
    /// </summary>
    public class LabelButtonControl : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(LabelButtonControl), string.Empty);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public static readonly BindableProperty ButtonTextProperty =
            BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(LabelButtonControl), string.Empty);

        public string ButtonText
        {
            get => (string)GetValue(ButtonTextProperty);
            set => SetValue(ButtonTextProperty, value);
        }

        public static readonly BindableProperty NavCommandProperty =
            BindableProperty.Create(nameof(NavCommand), typeof(ICommand), typeof(LabelButtonControl));

        public ICommand NavCommand
        {
            get => (ICommand)GetValue(NavCommandProperty);
            set => SetValue(NavCommandProperty, value);
        }

        /// <summary>
        /// False disables the button, so the value is shown but cannot be changed.
        /// </summary>
        public static readonly BindableProperty IsAllowedToChangeProperty =
            BindableProperty.Create(nameof(IsAllowedToChange), typeof(bool), typeof(LabelButtonControl), true);

        public bool IsAllowedToChange
        {
            get => (bool)GetValue(IsAllowedToChangeProperty);
            set => SetValue(IsAllowedToChangeProperty, value);
        }

        public LabelButtonControl()
        {
            var label = new Xamarin.Forms.Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand };
            label.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding(nameof(Text), source: this));

            var button = new Button { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.End };
            button.SetBinding(Button.TextProperty, new Binding(nameof(ButtonText), source: this));
            button.SetBinding(Button.CommandProperty, new Binding(nameof(NavCommand), source: this));
            button.SetBinding(IsEnabledProperty, new Binding(nameof(IsAllowedToChange), source: this));

            var line = new BoxView { HeightRequest = 1, VerticalOptions = LayoutOptions.End, Color = Color.Gray };

            var row = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(30, 0, 33, 0) };
            row.Children.Add(label);
            row.Children.Add(button);

            var grid = new Grid { RowSpacing = 0 };
            grid.Children.Add(row);
            grid.Children.Add(line);

            Content = grid;
        }
    }
}
