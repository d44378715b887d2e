/*
 * Code-behind that only loads this view's compiled XAML markup, which defines all its content.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.Sliders.VerticalSliderControls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VerticalDotsControl : ContentView
	{
		public VerticalDotsControl()
		{
			InitializeComponent();
		}
	}
}
