/*
 * Declares a Slider subclass that adds no members, so it behaves as a plain Slider.
 */
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.View.Renderes
{
    public class EqualizerSliderRenderer:Slider
    {
        public EqualizerSliderRenderer()
        {
        }
    }
}
