/*
 * A Xamarin.Forms page with no logic beyond loading its markup layout.
 */
using Rg.Plugins.Popup.Services;
using RENNONOR.Proxy.SRP.DataContracts;
using RENNONOR.View.Popup;
using RENNONOR.ViewModel.S700v2.Mobile;
using Xamarin.Forms;

namespace RENNONOR.View.S700v2.Mobile
{
    public partial class HeadphoneWheelScreen : ContentPage
    {
        public HeadphoneWheelScreen()
        {
            // Without this call, the page's markup-defined elements never exist.
            InitializeComponent();
        }
    }
}
