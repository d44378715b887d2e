using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.View.Renderes
{
    /// <summary>
    /// A Frame whose border the platform renderer (008 RENNONORFrameDashesRenderer) draws as a
    /// dashed line in BorderDashesColor, rounded by the frame's CornerRadius.
    /// </summary>
    public class FrameDashesRenderer : Frame
    {
        public static readonly BindableProperty BorderDashesColorProperty =
            BindableProperty.Create(nameof(BorderDashesColor), typeof(Color), typeof(FrameDashesRenderer), Color.Default);

        public Color BorderDashesColor
        {
            get => (Color)GetValue(BorderDashesColorProperty);
            set => SetValue(BorderDashesColorProperty, value);
        }
    }
}
