using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.View.PairingGuide
{
    public partial class PairingGuideMenuScreen : ContentPage
    {
        public PairingGuideMenuScreen()
        {
            // The rows come from PairingGuideMenuViewModel.PresetModeList once it is started.
            InitializeComponent();
        }
    }
}
