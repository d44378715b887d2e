/*
 * Xamarin.Forms page whose layout comes entirely from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.View.Viper.Mobile
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CustomGamePresetScreen : ContentPage
	{
		public CustomGamePresetScreen()
		{
			// Builds the XAML-declared controls; named elements stay null until this runs.
			InitializeComponent();
		}
	}
}
