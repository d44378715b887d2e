// Stand-in for Xamarin.Forms.PancakeView.PancakeView (the package is not served here): only the members
// RENNONOR sets (CornerRadius, BackgroundGradientStops). The package's renderer paints the view's
// background as a rounded rectangle filled with a horizontal gradient of the stops; with no platform
// renderer this stand-in keeps that fill as the view's Background brush (a Forms LinearGradientBrush
// of the same stops, left to right), so what would be drawn can be read back. The stops use the Forms
// GradientStopCollection type, which RENNONOR's code passes (it imports both namespaces).
using Xamarin.Forms;

namespace Xamarin.Forms.PancakeView
{
    public class PancakeView : ContentView
    {
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(PancakeView), default(CornerRadius));

        public static readonly BindableProperty BackgroundGradientStopsProperty =
            BindableProperty.Create(nameof(BackgroundGradientStops), typeof(GradientStopCollection), typeof(PancakeView), null,
                                    propertyChanged: (bindable, oldValue, newValue) => ((PancakeView)bindable).UpdateBackground());

        public CornerRadius CornerRadius
        {
            get => (CornerRadius)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public GradientStopCollection BackgroundGradientStops
        {
            get => (GradientStopCollection)GetValue(BackgroundGradientStopsProperty);
            set => SetValue(BackgroundGradientStopsProperty, value);
        }

        private void UpdateBackground()
        {
            GradientStopCollection stops = BackgroundGradientStops;
            if (stops == null || stops.Count == 0)
            {
                Background = null;
                return;
            }
            var brush = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = new Point(1, 0) };
            foreach (GradientStop stop in stops)
            {
                brush.GradientStops.Add(new GradientStop(stop.Color, stop.Offset));
            }
            Background = brush;
        }
    }
}
