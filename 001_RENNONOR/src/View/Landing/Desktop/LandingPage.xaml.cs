/*
 * Xamarin.Forms content page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace RENNONOR.View.Landing.Desktop
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LandingPage : ContentPage
	{
		public LandingPage()
		{
			// Builds the controls declared in the XAML markup.
			InitializeComponent();
		}
	}
}
