/*
 * Shows a popup whose image turns to -90 degrees each time the page appears, starting from
 * OnAppearing once the XAML controls exist.
 */
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Animations;

namespace RENNONOR.Presentation.Mobile.TB.View.Dialogs
{
    public partial class RotateDevicePopup : PopupPage
    {
        private const int ANIMATION_TIME = 1500;
        /// <summary>
        /// Absolute target angle in degrees; negative turns counterclockwise.
        /// </summary>
        private const double ANIMATION_ROTATE = -90;

        public RotateDevicePopup()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            StartImgAnimation();
        }

        private void StartImgAnimation()
        {
            // Not awaited, so OnAppearing returns while the 1500 ms turn runs.
            imgRotate.RotateTo(ANIMATION_ROTATE, ANIMATION_TIME);
        }
    }
}
