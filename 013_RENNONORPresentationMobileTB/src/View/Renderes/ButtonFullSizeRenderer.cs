/*
 * Declares a Button subclass that adds no members, so it behaves as a plain Button.
 */
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.View.Renderes
{
    public class ButtonFullSizeRenderer : Button
    {
        public ButtonFullSizeRenderer()
        {
        }
    }
}
