/*
 * A Xamarin.Forms page that reads its view model from BindingContext and asks it to rebuild the
 * preset mode list each time the page appears.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.TB.ViewModel.StreamPreset.Viper;
using RENNONOR.Presentation.Mobile.View.Controls;

using Localized = RENNONOR.Presentation.Mobile.TB.TB_Localization.Localized;

namespace RENNONOR.Presentation.Mobile.TB.View.Viper
{
    public partial class StreamPresetScreen : ContentPage
    {
        /// <summary>
        /// Evaluated on every access, so it follows later BindingContext changes; it yields null
        /// when the context is unset or another type.
        /// </summary>
        private StreamPresetViperMobileViewModel _streamPresetViewModel => BindingContext as StreamPresetViperMobileViewModel;

        public StreamPresetScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, not just the first, so the list is rebuilt whenever the
            // user returns to this page.
            _streamPresetViewModel.SetPresetModeList();
        }
    }
}
