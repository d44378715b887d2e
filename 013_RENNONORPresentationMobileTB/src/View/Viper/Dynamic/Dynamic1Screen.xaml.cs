/*
 * Xamarin.Forms page that, each time it appears, passes the appearing event on to the view model
 * held in its binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic1.Viper;

namespace RENNONOR.Presentation.Mobile.TB.View.Viper.Dynamic
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dynamic1Screen : ContentPage
    {
        /// <summary>
        /// Reads the binding context on every access, so it follows any later reassignment; the
        /// cast gives null for another type.
        /// </summary>
        private Dynamic1ViperMobileViewModel _viperVM => base.BindingContext as Dynamic1ViperMobileViewModel;

        public Dynamic1Screen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viperVM.OnAppearing();
        }
    }
}
