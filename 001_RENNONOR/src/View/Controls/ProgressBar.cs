/*
 * Draws a Xamarin.Forms progress bar from two stacked BoxViews: a white rounded background and a
 * grey fill moved up over it. Bindable Progress and ProgressColor properties drive the fill.
 * OnPropertyChanged recomputes the fill width from the control's Width when Progress or Width
 * changes, and recolors the fill when ProgressColor changes.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using RENNONOR.Utilities;

namespace RENNONOR.View.Controls
{
    public class ProgressBar : StackLayout
    {
        /// <summary>
        /// Fixed request sizes used for both the background and the fill.
        /// </summary>
        private static double WIDTH_PROGRESS_BAR_MOBILE = 350;
        private static double HEIGHT_PROGRESS_BAR = 10;
        private static string ProgressBarColor = "#7d7e81";
        private static string WhiteColor = "#FFFFFF";

        /// <summary>
        /// Progress is read as a fraction of the control's Width. It is compared against 0 and 1
        /// with a tolerance argument of 0.001 before scaling.
        /// </summary>
        public static readonly BindableProperty ProgressProperty =
            BindableProperty.Create("Progress", typeof(double), typeof(ProgressBar), default(double), BindingMode.TwoWay);

        public static readonly BindableProperty ProgressColorProperty =
            BindableProperty.Create("ProgressColor", typeof(Color), typeof(ProgressBar), default(Color), BindingMode.TwoWay);

        public double Progress
        {
            get => (double)GetValue(ProgressProperty);
            set => SetValue(ProgressProperty, value);
        }

        public Color ProgressColor
        {
            get => (Color)GetValue(ProgressColorProperty);
            set => SetValue(ProgressColorProperty, value);
        }

        private BoxView _ProgressBar { get; set; }
        private BoxView _ProgressBarBackground { get; set; }

        public ProgressBar()
        {
            CreateProgressView();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Width is -1 before the control is laid out, so sizing waits until a real width
            // exists.
            if(propertyName == "Progress" || propertyName == "Width")
                if(Width >= 0)
                {
                    if(_ProgressBar is null)
                        CreateProgressView();
                    _ProgressBarBackground.WidthRequest = WIDTH_PROGRESS_BAR_MOBILE;
                    _ProgressBarBackground.HeightRequest = HEIGHT_PROGRESS_BAR;

                    // For example, with Width 300 and Progress 0.4, the fill requests 120. The
                    // background stays at a fixed 350 regardless of Width.
                    if (Utilities.Utilities.Equal(Progress, 0, 0.001))
                        _ProgressBar.WidthRequest = 0;
                    else if (Utilities.Utilities.Equal(Progress, 1, 0.001))
                        _ProgressBar.WidthRequest = Width;
                    else
                        _ProgressBar.WidthRequest = Width * Progress;
                }

            // Without this, the fill keeps the grey set in CreateProgressView.
            if(propertyName == "ProgressColor")
                _ProgressBar.Color = ProgressColor;
        }

        private void CreateProgressView()
        {
            _ProgressBarBackground = new BoxView
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Color = Color.FromHex(WhiteColor),
                CornerRadius = 5,
                WidthRequest = WIDTH_PROGRESS_BAR_MOBILE,
                HeightRequest = HEIGHT_PROGRESS_BAR
            };

            // The background is added first so the fill, added after it, draws on top.
            Children.Add(_ProgressBarBackground);

            // The 8-unit top margin and the -24 translation shift the fill up from its own row in
            // the stack onto the background.
            _ProgressBar = new BoxView
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = WIDTH_PROGRESS_BAR_MOBILE,
                HeightRequest = HEIGHT_PROGRESS_BAR,
                CornerRadius = 5,
                Margin = new Thickness(0, 8, 0, 0),
                Color = Color.FromHex(ProgressBarColor),
                TranslationY = -24
            };

            Children.Add(_ProgressBar);
        }
    }
}
