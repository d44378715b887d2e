/*
 * Xamarin.Forms page that asks its bound view model to fill its preset mode list each time the
 * page appears.
 */
using RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.Viper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.Viper
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GamePresetScreen : ContentPage
    {
        /// <summary>
        /// Cast is re-evaluated on every read, so it follows later BindingContext changes and is
        /// null for another context type.
        /// </summary>
        private GamePresetViperMobileViewModel _gamePresetViewModel => BindingContext as GamePresetViperMobileViewModel;

        public GamePresetScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, not only at construction, so the list is rebuilt whenever
            // the page is shown again.
            _gamePresetViewModel.SetPresetModeList();
        }
    }
}
