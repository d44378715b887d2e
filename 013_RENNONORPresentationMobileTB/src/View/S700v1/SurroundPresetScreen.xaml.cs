/*
 * Xamarin.Forms page code-behind; its layout comes entirely from the paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.S700v1
{
    public partial class SurroundPresetScreen : ContentPage
    {
        public SurroundPresetScreen()
        {
            // Loads the XAML-declared controls; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
