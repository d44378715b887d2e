/*
 * Xamarin.Forms page whose constructor only loads the layout declared in its XAML.
 */
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.View.AirPearl
{
    public partial class CaseBatteryScreen : ContentPage
    {
        public CaseBatteryScreen()
        {
            InitializeComponent();
        }
    }
}
