/*
 * Content page that passes each of its appearances on to its bound view model once the base page
 * handling has run.
 */
using RENNONOR.Presentation.Mobile.TB.ViewModel.Dynamic3.Viper;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace RENNONOR.Presentation.Mobile.TB.View.Viper.Dynamic
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dynamic3Screen : ContentPage
    {
        /// <summary>
        /// Re-read from BindingContext on every access, so a view model of this type must be
        /// assigned before the page appears.
        /// </summary>
        private Dynamic3ViperMobileViewModel _viperVM => BindingContext as Dynamic3ViperMobileViewModel;

        public Dynamic3Screen()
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
