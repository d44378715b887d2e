/*
 * Popup page whose constructor only builds the layout defined in its XAML.
 */
using Rg.Plugins.Popup.Pages;

namespace RENNONOR.Presentation.Mobile.View.PairingGuide
{
    public partial class PairingGuidePopup : PopupPage
    {
        public PairingGuidePopup()
        {
            InitializeComponent();
        }
    }
}
