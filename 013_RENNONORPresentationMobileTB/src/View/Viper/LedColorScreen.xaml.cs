/*
 * Page code-behind that asks its bound view model to reload the preset mode list each time the
 * page appears.
 */
using RENNONOR.Presentation.Mobile.TB.ViewModel.LedColor.Viper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.Viper
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LedColorScreen : ContentPage
    {
        /// <summary>
        /// Read fresh on each access; it is null unless BindingContext is a
        /// LedColorViperMobileViewModel, so set that before the page appears.
        /// </summary>
        private LedColorViperMobileViewModel _ledColorViewModel => BindingContext as LedColorViperMobileViewModel;
        public LedColorScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _ledColorViewModel.SetPresetModeList();
        }

    }
}
