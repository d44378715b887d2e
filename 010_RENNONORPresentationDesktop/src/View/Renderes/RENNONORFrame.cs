using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.View.Renderes
{
    /// <summary>
    /// Frame whose corners are rounded one by one (the desktop renderer draws them): Left, Top,
    /// Right and Bottom of CustomCornerRadius are the top-left, top-right, bottom-right and
    /// bottom-left corners, e.g. "4,4,0,0" rounds only the top.
    /// </summary>
    public class RENNONORFrame : Frame
    {
        public static readonly BindableProperty CustomCornerRadiusProperty = BindableProperty.Create(
            nameof(CustomCornerRadius), typeof(Thickness), typeof(RENNONORFrame), default(Thickness), BindingMode.OneWay);

        public Thickness CustomCornerRadius
        {
            get => (Thickness)GetValue(CustomCornerRadiusProperty);
            set => SetValue(CustomCornerRadiusProperty, value);
        }
    }
}
