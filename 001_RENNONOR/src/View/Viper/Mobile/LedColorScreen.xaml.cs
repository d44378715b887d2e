/*
 * Page whose only logic asks its bound view model to rebuild the preset mode list each time the
 * page appears.
 */
using RENNONOR.Resources.Localization;
using RENNONOR.ViewModel.LedColor.Viper.Mobile;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace RENNONOR.View.Viper.Mobile
{
    public partial class LedColorScreen : ContentPage
    {
        /// <summary>
        /// Re-casts BindingContext on each access, yielding null when it is unset or of another
        /// type.
        /// </summary>
        private LedColorViperMobileViewModel _ledColorViewModel => BindingContext as LedColorViperMobileViewModel;
        public LedColorScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance.
            _ledColorViewModel.SetPresetModeList();
        }
   }
}
