/*
 * A plain BoxView subclass that adds no behaviour of its own.
 */
namespace RENNONOR.Presentation.Desktop.View.Controls.BoxViewControls
{
    public class BoxViewDragWindow : Xamarin.Forms.BoxView
    {
        public BoxViewDragWindow()
        {
        }
    }
}
