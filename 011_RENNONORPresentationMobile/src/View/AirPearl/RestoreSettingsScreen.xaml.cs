/*
 * A Xamarin.Forms page that, each time it appears, forwards that event to the restore-settings
 * view model held in its binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.View.AirPearl
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RestoreSettingsScreen : ContentPage
    {
        private ViewModel.RestoreSettings.AirPearl.RestoreSettingsViewModel _restoreSettingsVM
        {
            // The "as" cast gives null when no such view model is bound.
            get => BindingContext as ViewModel.RestoreSettings.AirPearl.RestoreSettingsViewModel;
        }

        public RestoreSettingsScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Needs the binding context set before the page first appears.
            _restoreSettingsVM.OnAppearing();
        }
    }
}
