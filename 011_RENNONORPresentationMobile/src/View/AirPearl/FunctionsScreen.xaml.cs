/*
 * Xamarin.Forms page code-behind that only loads its XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.View.AirPearl
{
	public partial class FunctionsScreen : ContentPage
	{
		public FunctionsScreen()
		{
			// Without this call, the XAML-declared controls are never created.
			InitializeComponent();
		}
	}
}
