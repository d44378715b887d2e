/*
 * Xamarin.Forms view with no logic of its own; its content is declared in the partial class's
 * XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RENNONOR.Presentation.Mobile.Localization;

namespace RENNONOR.Presentation.Mobile.TB.View.Halo.Controls
{
    public partial class PairingTXDialog : ContentView
    {
        public PairingTXDialog()
        {
            // Loads the XAML-declared elements; without this call the view has no content.
            InitializeComponent();
        }
    }
}
