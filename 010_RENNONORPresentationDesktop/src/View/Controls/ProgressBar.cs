/*
 * Draws a horizontal progress bar as two rounded BoxViews stacked in one Grid cell: a white
 * background that fills the width, and a colored bar on top whose requested width follows
 * Progress. The constructor builds both boxes. OnPropertyChanged then resizes the bar when
 * Progress or the control's Width changes, and copies ProgressColor and HeightProgressBar changes
 * onto the bar.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.View.Controls
{
    public class ProgressBar : Grid
    {
        /// <summary>
        /// Default bar height, also used as the default of HeightProgressBarProperty.
        /// </summary>
        private static double HEIGHT_PROGRESS_BAR = 10;
        private static string ProgressBarColor = "#7d7e81";
        private static string WhiteColor = "#FFFFFF";

        #region Binded Properties

        /// <summary>
        /// Progress is a fraction of the control's width, where 0 is empty and 1 is full.
        /// </summary>
        public static readonly BindableProperty ProgressProperty = BindableProperty.Create(nameof(Progress), typeof(double), typeof(ProgressBar), 0.0, BindingMode.TwoWay);
        public double Progress { get => (double)GetValue(ProgressProperty); set => SetValue(ProgressProperty, value); }

        public static readonly BindableProperty ProgressColorProperty = BindableProperty.Create(nameof(ProgressColor), typeof(Color), typeof(ProgressBar), Color.FromHex(ProgressBarColor), BindingMode.TwoWay);
        public Color ProgressColor { get => (Color)GetValue(ProgressColorProperty); set => SetValue(ProgressColorProperty, value); }

        public static readonly BindableProperty HeightProgressBarProperty = BindableProperty.Create(nameof(HeightProgressBar), typeof(double), typeof(ProgressBar), HEIGHT_PROGRESS_BAR, BindingMode.TwoWay);
        public double HeightProgressBar { get => (double)GetValue(HeightProgressBarProperty); set => SetValue(HeightProgressBarProperty, value); }

        #endregion

        #region My Properties
        private BoxView _ProgressBar { get; set; }
        private BoxView _ProgressBarBackground { get; set; }
        #endregion

        public ProgressBar()
        {
            CreateProgressView();
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Width changes are handled too, so the bar rescales when the control is resized and
            // not only when Progress changes.
            if (propertyName == "Progress" || propertyName == "Width")
            {
                // Xamarin.Forms reports a Width of -1 before the first layout, so this skips
                // sizing until a real width exists.
                if (Width >= 0)
                {
                    // Creates the boxes here if a Progress or Width change arrives before the
                    // constructor has built them.
                    if (_ProgressBar == null)
                        CreateProgressView();

                    _ProgressBarBackground.HeightRequest = HeightProgressBar;

                    // Values within 0.001 of 0 or 1 snap to exactly empty or full width. Otherwise
                    // width scales linearly: with Width 200 and Progress 0.25, the bar requests
                    // 50.
                    if (RENNONOR.Core.Utilities.Utilities.Equal(Progress, 0, 0.001))
                    {
                        _ProgressBar.WidthRequest = 0;
                        return;
                    }
                    if (RENNONOR.Core.Utilities.Utilities.Equal(Progress, 1, 0.001))
                    {
                        _ProgressBar.WidthRequest = Width;
                        return;
                    }

                    _ProgressBar.WidthRequest = Width * Progress;
                }
            }
            else if (propertyName == nameof(ProgressColor))
            {
                _ProgressBar.BackgroundColor = ProgressColor;
            }
            else if (propertyName == nameof(HeightProgressBar))
            {
                _ProgressBar.HeightRequest = HeightProgressBar;
            }
        }

        private void CreateProgressView()
        {
            // The background is added first, so the bar added next draws over it in the same grid
            // cell.
            _ProgressBarBackground = new BoxView { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.Start, BackgroundColor = Color.FromHex(WhiteColor), CornerRadius = 3, HeightRequest = HeightProgressBar };
            Children.Add(_ProgressBarBackground);

            _ProgressBar = new BoxView { HorizontalOptions = LayoutOptions.StartAndExpand, VerticalOptions = LayoutOptions.Start, HeightRequest = HeightProgressBar, CornerRadius = 3, BackgroundColor = ProgressColor };
            Children.Add(_ProgressBar);
        }
    }
}
