/*
 * A Xamarin.Forms page whose content is built from its XAML by InitializeComponent.
 */
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.View.S700v2
{
    public partial class CustomGamePresetScreen : ContentPage
    {
        public CustomGamePresetScreen()
        {
            InitializeComponent();
        }
    }
}
