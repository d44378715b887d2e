/*
 * Code-behind for a Xamarin.Forms page whose content comes from paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.View.AirPearl
{
	public partial class EqualizerScreen : ContentPage
	{
		public EqualizerScreen()
        {
			// Loads the XAML-defined controls, so named elements are null before this call.
			InitializeComponent();
		}
    }
}
