/*
 * Page code-behind that passes its appear and disappear events to a view model taken from its
 * binding context, and blocks hardware back navigation while that view model reports pairing.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Mobile.TB.ViewModel.SuperHumanHearingPresetViewModel.Halo;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
namespace RENNONOR.Presentation.Mobile.TB.View.Halo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SHHPresetScreen : ContentPage
    {
        /// <summary>
        /// The BindingContext is read again on every access, and it must be an
        /// SHHHaloMobileViewModel before the page appears, since the as-cast gives null for any
        /// other type.
        /// </summary>
        private SHHHaloMobileViewModel _haloVM { get => BindingContext as SHHHaloMobileViewModel; }
        public SHHPresetScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _haloVM.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _haloVM.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the page stays open until pairing
            // ends.
            if (_haloVM.ISTXPairing)
            {
                return true;
            }
            return base.OnBackButtonPressed();
        }

    }
}
