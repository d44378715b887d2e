/*
 * Code-behind for a XAML content view whose constructor only loads its compiled markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.S700v2.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LabelRadioButtonSwipeEditControl : ContentView
	{
		public LabelRadioButtonSwipeEditControl()
		{
			// Creates the XAML-declared elements; anything touching them must come after this
			// call.
			InitializeComponent();
		}
	}
}
