/*
 * Xamarin.Forms page whose content is defined entirely in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.View.Diagnostics
{
	public partial class LogLevelScreen : ContentPage
	{
		public LogLevelScreen()
		{
			// Loads the XAML-declared controls, so they exist only after this call.
			InitializeComponent();
		}
	}
}
