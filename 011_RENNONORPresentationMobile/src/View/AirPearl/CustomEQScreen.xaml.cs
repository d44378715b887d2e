/*
 * Code-behind for a XAML content page; its constructor only loads the layout declared in markup.
 */
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.View.AirPearl.Controls;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace RENNONOR.Presentation.Mobile.View.AirPearl
{
	public partial class CustomEQScreen : ContentPage
	{
		public CustomEQScreen()
		{
			// Builds the page from its XAML, so named elements stay null until this returns.
			InitializeComponent();
		}
	}
}
