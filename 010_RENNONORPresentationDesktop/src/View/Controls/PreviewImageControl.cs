/*
 * An Image subclass that adds no members and behaves as Image.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Desktop.ViewModel;

namespace RENNONOR.Presentation.Desktop.View.Controls
{
    public class PreviewImageControl : Image
    {
    }
}
