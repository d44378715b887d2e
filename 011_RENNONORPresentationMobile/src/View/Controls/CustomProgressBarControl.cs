using System;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.View.Controls
{
    /// <summary>
    /// A rounded track with a gradient fill over it (010 draws its desktop one with SkiaSharp; this
    /// one lays out two Forms boxes with gradient brushes). Percentage is the filled fraction, 0 to
    /// 1. The track is BarBackgroundColor, or a gradient of the three Bg colours once the middle
    /// one is set; the fill runs from GradientStartColor to GradientEndColor, through
    /// GradientMiddleColor when that is set.
    /// </summary>
    public class CustomProgressBarControl : ContentView
    {
        public static BindableProperty PercentageProperty = BindableProperty.Create("Percentage", typeof(float), typeof(CustomProgressBarControl), 0f, BindingMode.TwoWay, null, OnAppearanceChanged);
        public static BindableProperty CustomCornerRadiusProperty = BindableProperty.Create("CustomCornerRadius", typeof(float), typeof(CustomProgressBarControl), 5f, BindingMode.TwoWay, (_, value) => (float)value >= 0, OnAppearanceChanged);
        public static BindableProperty BarBackgroundColorProperty = BindableProperty.Create("BarBackgroundColor", typeof(Color), typeof(CustomProgressBarControl), Color.White, BindingMode.TwoWay, null, OnAppearanceChanged);
        public static BindableProperty GradientStartColorProperty = BindableProperty.Create("GradientStartColor", typeof(Color), typeof(CustomProgressBarControl), Color.Black, BindingMode.TwoWay, null, OnAppearanceChanged);
        public static BindableProperty GradientMiddleColorProperty = BindableProperty.Create("GradientMiddleColor", typeof(Color), typeof(CustomProgressBarControl), Color.Default, BindingMode.TwoWay, null, OnAppearanceChanged);
        public static BindableProperty GradientEndColorProperty = BindableProperty.Create("GradientEndColor", typeof(Color), typeof(CustomProgressBarControl), Color.Black, BindingMode.TwoWay, null, OnAppearanceChanged);
        public static BindableProperty GradientStartBgColorProperty = BindableProperty.Create("GradientStartBgColor", typeof(Color), typeof(CustomProgressBarControl), Color.Black, BindingMode.TwoWay, null, OnAppearanceChanged);
        public static BindableProperty GradientMiddleBgColorProperty = BindableProperty.Create("GradientMiddleBgColor", typeof(Color), typeof(CustomProgressBarControl), Color.Default, BindingMode.TwoWay, null, OnAppearanceChanged);
        public static BindableProperty GradientEndBgColorProperty = BindableProperty.Create("GradientEndBgColor", typeof(Color), typeof(CustomProgressBarControl), Color.Black, BindingMode.TwoWay, null, OnAppearanceChanged);

        readonly BoxView _track = new BoxView();
        readonly BoxView _fill = new BoxView { HorizontalOptions = LayoutOptions.Start };

        public CustomProgressBarControl()
        {
            var grid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            grid.Children.Add(_track);
            grid.Children.Add(_fill);
            Content = grid;
            SizeChanged += (sender, e) => Update();
            Update();
        }

        public float Percentage
        {
            get => (float)GetValue(PercentageProperty);
            set => SetValue(PercentageProperty, value);
        }

        public float CustomCornerRadius
        {
            get => (float)GetValue(CustomCornerRadiusProperty);
            set => SetValue(CustomCornerRadiusProperty, value);
        }

        public Color BarBackgroundColor
        {
            get => (Color)GetValue(BarBackgroundColorProperty);
            set => SetValue(BarBackgroundColorProperty, value);
        }

        public Color GradientStartColor
        {
            get => (Color)GetValue(GradientStartColorProperty);
            set => SetValue(GradientStartColorProperty, value);
        }

        public Color GradientMiddleColor
        {
            get => (Color)GetValue(GradientMiddleColorProperty);
            set => SetValue(GradientMiddleColorProperty, value);
        }

        public Color GradientEndColor
        {
            get => (Color)GetValue(GradientEndColorProperty);
            set => SetValue(GradientEndColorProperty, value);
        }

        public Color GradientStartBgColor
        {
            get => (Color)GetValue(GradientStartBgColorProperty);
            set => SetValue(GradientStartBgColorProperty, value);
        }

        public Color GradientMiddleBgColor
        {
            get => (Color)GetValue(GradientMiddleBgColorProperty);
            set => SetValue(GradientMiddleBgColorProperty, value);
        }

        public Color GradientEndBgColor
        {
            get => (Color)GetValue(GradientEndBgColorProperty);
            set => SetValue(GradientEndBgColorProperty, value);
        }

        static void OnAppearanceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomProgressBarControl)bindable).Update();
        }

        void Update()
        {
            _track.CornerRadius = CustomCornerRadius;
            _fill.CornerRadius = CustomCornerRadius;

            _track.Background = GradientMiddleBgColor.IsDefault
                ? new SolidColorBrush(BarBackgroundColor)
                : Gradient(GradientStartBgColor, GradientMiddleBgColor, GradientEndBgColor);
            _fill.Background = GradientMiddleColor.IsDefault
                ? Gradient(GradientStartColor, GradientEndColor)
                : Gradient(GradientStartColor, GradientMiddleColor, GradientEndColor);

            // The whole width at 1 (or more); none below 0.
            double fraction = Math.Max(0, Math.Min(1, Percentage));
            _fill.WidthRequest = Width > 0 ? Width * fraction : -1;
            _fill.IsVisible = fraction > 0;
        }

        static Brush Gradient(params Color[] colors)
        {
            var brush = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = new Point(1, 0) };
            for (int i = 0; i < colors.Length; i++)
            {
                brush.GradientStops.Add(new GradientStop(colors[i], (float)i / (colors.Length - 1)));
            }
            return brush;
        }
    }
}
