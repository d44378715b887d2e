using System.Windows.Input;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.View.Controls
{
    /// <summary>
    /// Two buttons side by side (Console/PC, Basic/Advanced): the clicked one is drawn in the
    /// secondary (selected) style, the other in the primary style; each runs its own command.
    /// </summary>
    public class ToggleControl : ContentView
    {
        public static readonly BindableProperty LeftTextProperty =
            BindableProperty.Create(nameof(LeftText), typeof(string), typeof(ToggleControl), string.Empty,
                propertyChanged: (b, o, n) => ((ToggleControl)b)._leftButton.Text = (string)n);

        public string LeftText
        {
            get => (string)GetValue(LeftTextProperty);
            set => SetValue(LeftTextProperty, value);
        }

        public static readonly BindableProperty RightTextProperty =
            BindableProperty.Create(nameof(RightText), typeof(string), typeof(ToggleControl), string.Empty,
                propertyChanged: (b, o, n) => ((ToggleControl)b)._rightButton.Text = (string)n);

        public string RightText
        {
            get => (string)GetValue(RightTextProperty);
            set => SetValue(RightTextProperty, value);
        }

        public static readonly BindableProperty IsLeftButtonClickedProperty =
            BindableProperty.Create(nameof(IsLeftButtonClicked), typeof(bool), typeof(ToggleControl), false,
                propertyChanged: (b, o, n) => ((ToggleControl)b).UpdateStyles());

        public bool IsLeftButtonClicked
        {
            get => (bool)GetValue(IsLeftButtonClickedProperty);
            set => SetValue(IsLeftButtonClickedProperty, value);
        }

        public static readonly BindableProperty IsRightButtonClickedProperty =
            BindableProperty.Create(nameof(IsRightButtonClicked), typeof(bool), typeof(ToggleControl), false,
                propertyChanged: (b, o, n) => ((ToggleControl)b).UpdateStyles());

        public bool IsRightButtonClicked
        {
            get => (bool)GetValue(IsRightButtonClickedProperty);
            set => SetValue(IsRightButtonClickedProperty, value);
        }

        public static readonly BindableProperty LeftFunctionClickedCommandProperty =
            BindableProperty.Create(nameof(LeftFunctionClickedCommand), typeof(ICommand), typeof(ToggleControl),
                propertyChanged: (b, o, n) => ((ToggleControl)b)._leftButton.Command = (ICommand)n);

        public ICommand LeftFunctionClickedCommand
        {
            get => (ICommand)GetValue(LeftFunctionClickedCommandProperty);
            set => SetValue(LeftFunctionClickedCommandProperty, value);
        }

        public static readonly BindableProperty RightFunctionClickedCommandProperty =
            BindableProperty.Create(nameof(RightFunctionClickedCommand), typeof(ICommand), typeof(ToggleControl),
                propertyChanged: (b, o, n) => ((ToggleControl)b)._rightButton.Command = (ICommand)n);

        public ICommand RightFunctionClickedCommand
        {
            get => (ICommand)GetValue(RightFunctionClickedCommandProperty);
            set => SetValue(RightFunctionClickedCommandProperty, value);
        }

        private readonly Button _leftButton = new Button { HeightRequest = 32 };
        private readonly Button _rightButton = new Button { HeightRequest = 32 };

        public ToggleControl()
        {
            var grid = new Grid { ColumnSpacing = 16, Padding = new Thickness(20, 0) };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.Children.Add(_leftButton, 0, 0);
            grid.Children.Add(_rightButton, 1, 0);
            Content = grid;
            UpdateStyles();
        }

        private void UpdateStyles()
        {
            _leftButton.SetDynamicResource(StyleProperty, IsLeftButtonClicked ? "SecondaryButtonStyle" : "PrimaryButtonStyle");
            _rightButton.SetDynamicResource(StyleProperty, IsRightButtonClicked ? "SecondaryButtonStyle" : "PrimaryButtonStyle");
        }
    }
}
