using System.Windows.Input;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.View.Controls
{
    /// <summary>
    /// The bar at the top of a mobile screen: an optional back button, the title (with an optional
    /// subtitle under it), and on the home screens the headset's battery and game platform.
    /// </summary>
    public class TitleBarControl : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(TitleBarControl), string.Empty);

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Style of the title label.
        /// </summary>
        public static readonly BindableProperty TitleStyleProperty =
            BindableProperty.Create(nameof(TitleStyle), typeof(Style), typeof(TitleBarControl));

        public Style TitleStyle
        {
            get => (Style)GetValue(TitleStyleProperty);
            set => SetValue(TitleStyleProperty, value);
        }

        /// <summary>
        /// Shows the back button.
        /// </summary>
        public static readonly BindableProperty IsBackProperty =
            BindableProperty.Create(nameof(IsBack), typeof(bool), typeof(TitleBarControl), false);

        public bool IsBack
        {
            get => (bool)GetValue(IsBackProperty);
            set => SetValue(IsBackProperty, value);
        }

        public static readonly BindableProperty BackSourceProperty =
            BindableProperty.Create(nameof(BackSource), typeof(ImageSource), typeof(TitleBarControl));

        public ImageSource BackSource
        {
            get => (ImageSource)GetValue(BackSourceProperty);
            set => SetValue(BackSourceProperty, value);
        }

        public static readonly BindableProperty BackCommandProperty =
            BindableProperty.Create(nameof(BackCommand), typeof(ICommand), typeof(TitleBarControl));

        public ICommand BackCommand
        {
            get => (ICommand)GetValue(BackCommandProperty);
            set => SetValue(BackCommandProperty, value);
        }

        /// <summary>
        /// Shows SubText under the title.
        /// </summary>
        public static readonly BindableProperty IsSubtitleTitleProperty =
            BindableProperty.Create(nameof(IsSubtitleTitle), typeof(bool), typeof(TitleBarControl), false);

        public bool IsSubtitleTitle
        {
            get => (bool)GetValue(IsSubtitleTitleProperty);
            set => SetValue(IsSubtitleTitleProperty, value);
        }

        public static readonly BindableProperty SubTextProperty =
            BindableProperty.Create(nameof(SubText), typeof(string), typeof(TitleBarControl), string.Empty);

        public string SubText
        {
            get => (string)GetValue(SubTextProperty);
            set => SetValue(SubTextProperty, value);
        }

        public static readonly BindableProperty IsPowerVisibleProperty =
            BindableProperty.Create(nameof(IsPowerVisible), typeof(bool), typeof(TitleBarControl), false);

        public bool IsPowerVisible
        {
            get => (bool)GetValue(IsPowerVisibleProperty);
            set => SetValue(IsPowerVisibleProperty, value);
        }

        /// <summary>
        /// The battery charge, from 0 (empty) to 1 (full).
        /// </summary>
        public static readonly BindableProperty PowerProperty =
            BindableProperty.Create(nameof(Power), typeof(double), typeof(TitleBarControl), 0d);

        public double Power
        {
            get => (double)GetValue(PowerProperty);
            set => SetValue(PowerProperty, value);
        }

        public static readonly BindableProperty PowerPercentTextProperty =
            BindableProperty.Create(nameof(PowerPercentText), typeof(string), typeof(TitleBarControl), string.Empty);

        public string PowerPercentText
        {
            get => (string)GetValue(PowerPercentTextProperty);
            set => SetValue(PowerPercentTextProperty, value);
        }

        public static readonly BindableProperty IsGamePlatformVisibleProperty =
            BindableProperty.Create(nameof(IsGamePlatformVisible), typeof(bool), typeof(TitleBarControl), false);

        public bool IsGamePlatformVisible
        {
            get => (bool)GetValue(IsGamePlatformVisibleProperty);
            set => SetValue(IsGamePlatformVisibleProperty, value);
        }

        public static readonly BindableProperty GamePlatformProperty =
            BindableProperty.Create(nameof(GamePlatform), typeof(string), typeof(TitleBarControl), string.Empty);

        public string GamePlatform
        {
            get => (string)GetValue(GamePlatformProperty);
            set => SetValue(GamePlatformProperty, value);
        }

        public TitleBarControl()
        {
            // The parts bind to this control's properties, so they follow whatever the page sets
            // or binds on the control.
            var backButton = new ImageButton { BackgroundColor = Color.Transparent, VerticalOptions = LayoutOptions.Center };
            backButton.SetBinding(ImageButton.SourceProperty, new Binding(nameof(BackSource), source: this));
            backButton.SetBinding(ImageButton.CommandProperty, new Binding(nameof(BackCommand), source: this));
            backButton.SetBinding(IsVisibleProperty, new Binding(nameof(IsBack), source: this));

            var titleLabel = new Xamarin.Forms.Label { VerticalOptions = LayoutOptions.Center };
            titleLabel.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding(nameof(Text), source: this));
            titleLabel.SetBinding(StyleProperty, new Binding(nameof(TitleStyle), source: this));

            var subTextLabel = new Xamarin.Forms.Label { VerticalOptions = LayoutOptions.Center };
            subTextLabel.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding(nameof(SubText), source: this));
            subTextLabel.SetBinding(IsVisibleProperty, new Binding(nameof(IsSubtitleTitle), source: this));

            var titles = new StackLayout { Spacing = 0, VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.StartAndExpand };
            titles.Children.Add(titleLabel);
            titles.Children.Add(subTextLabel);

            var gamePlatformLabel = new Xamarin.Forms.Label { VerticalOptions = LayoutOptions.Center };
            gamePlatformLabel.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding(nameof(GamePlatform), source: this));
            gamePlatformLabel.SetBinding(IsVisibleProperty, new Binding(nameof(IsGamePlatformVisible), source: this));

            var powerBar = new ProgressBar { WidthRequest = 32, VerticalOptions = LayoutOptions.Center };
            powerBar.SetBinding(ProgressBar.ProgressProperty, new Binding(nameof(Power), source: this));
            var powerLabel = new Xamarin.Forms.Label { VerticalOptions = LayoutOptions.Center };
            powerLabel.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding(nameof(PowerPercentText), source: this));
            var power = new StackLayout { Orientation = StackOrientation.Horizontal, VerticalOptions = LayoutOptions.Center };
            power.Children.Add(powerBar);
            power.Children.Add(powerLabel);
            power.SetBinding(IsVisibleProperty, new Binding(nameof(IsPowerVisible), source: this));

            var bar = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(16, 0) };
            bar.Children.Add(backButton);
            bar.Children.Add(titles);
            bar.Children.Add(gamePlatformLabel);
            bar.Children.Add(power);

            Content = bar;
        }
    }
}
