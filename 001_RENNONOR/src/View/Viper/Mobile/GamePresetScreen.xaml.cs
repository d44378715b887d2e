/*
 * Xamarin.Forms page that asks its view model to set up the preset mode list whenever the page
 * appears.
 */
using RENNONOR.Resources;
using RENNONOR.Resources.Localization;
using RENNONOR.Tools;
using RENNONOR.ViewModel.GamePresetViewModel.Viper.Mobile;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.View.Viper.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GamePresetScreen : ContentPage
    {
        /// <summary>
        /// Evaluated on each access; BindingContext must be a GamePresetViperMobileViewModel before
        /// the page appears, otherwise this is null.
        /// </summary>
        private GamePresetViperMobileViewModel _gamePresetViewModel => BindingContext as GamePresetViperMobileViewModel;

        public GamePresetScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, not only the first.
            _gamePresetViewModel.SetPresetModeList(); 
        }
    }
}
