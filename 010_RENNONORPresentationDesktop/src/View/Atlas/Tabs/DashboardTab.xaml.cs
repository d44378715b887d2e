/*
 * Xamarin.Forms view whose contents come entirely from its XAML markup.
 */
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.View.Atlas.Tabs
{
	public partial class DashboardTab : ContentView
	{
		public DashboardTab()
		{
			// Builds the XAML-declared elements; they are unusable before this call.
			InitializeComponent();
		}
	}
}
