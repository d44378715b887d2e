/*
 * Hosts a preset screen whose BindingContext may be a game, mic or Bluetooth Halo preset view
 * model. On appearing it first sorts that context into the matching typed field. It then forwards
 * appearing and disappearing to whichever fields are set. The back button is also routed to that
 * model.
 */
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomGamePresetViewModel.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomMicPreset.Halo;
using RENNONOR.Presentation.Mobile.TB.ViewModel.CustomBluetoothPresetViewModel.Halo;
using RENNONOR.Presentation.Mobile.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.Halo
{
    [XamlFilePath("View/Halo/CustomGamePresetScreen.xaml")]
    public partial class CustomGamePresetScreen : ContentPage
    {
        private CustomGamePresetHaloMobileViewModel _haloGameVM;
        private CustomMicPresetHaloMobileViewModel _haloMicVM;
        private CustomBluetoothPresetHaloMobileViewModel _haloBluetoothVM;
        /// <summary>
        /// Re-evaluated on every access; it is null when BindingContext is not a
        /// MobileObjectViewModel.
        /// </summary>
        private MobileObjectViewModel _haloVM => this.BindingContext as MobileObjectViewModel;

        #region Constructors

        public CustomGamePresetScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs before the forwarding below so the typed fields match the current context;
            // fields still null make those calls no-ops.
            SetBindingContext();
            _haloGameVM?.OnAppearing();
            _haloMicVM?.OnAppearing();
            _haloBluetoothVM?.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _haloGameVM?.OnDisappearing();
            _haloMicVM?.OnDisappearing();
            _haloBluetoothVM?.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // Models are tried in order game, mic, Bluetooth, and the first non-null one decides.
            // Returning true while pairing consumes the press so the page stays; otherwise that
            // model's BackCommand(true) result is returned.
            if(_haloGameVM != null)
            {
                if (_haloGameVM?.ISTXPairing ?? false)
                    return true;
                else
                    return _haloGameVM?.BackCommand(true) ?? false;
            }
            else if(_haloMicVM != null)
            {
                if (_haloMicVM?.ISTXPairing ?? false)
                    return true;
                else
                    return _haloMicVM?.BackCommand(true) ?? false;
            }
            else if (_haloBluetoothVM != null)
            {
                if (_haloBluetoothVM?.ISTXPairing ?? false)
                    return true;
                else
                    return _haloBluetoothVM?.BackCommand(true) ?? false;
            }
            // Reached only when none of the three typed fields has been set.
            return base.OnBackButtonPressed();
        }

        #endregion

        /// <summary>
        /// Each type check is independent, and a field is only ever assigned here, never reset to
        /// null.
        /// </summary>
        void SetBindingContext()
        {
            if (_haloVM is CustomGamePresetHaloMobileViewModel)
                _haloGameVM = (CustomGamePresetHaloMobileViewModel)_haloVM;
            if (_haloVM is CustomMicPresetHaloMobileViewModel)
                _haloMicVM = (CustomMicPresetHaloMobileViewModel)_haloVM;
            if (_haloVM is CustomBluetoothPresetHaloMobileViewModel)
                _haloBluetoothVM = (CustomBluetoothPresetHaloMobileViewModel)_haloVM;
        }
    }
}
