/*
 * Each time the page appears, it makes sure its view model holds the four carousel pages and the
 * carousel shows them, then passes the appearing event on to the view model. The launch
 * connection, timeout and firmware update calls run only while Pages is still null, so they fire
 * once per view model. Later appearances reuse the existing pages.
 */
using System.Collections.ObjectModel;
using RENNONOR.ViewModel.CarouselViewModel.Viper.Mobile;
using RENNONOR.ViewModel.HomeViewModel.Viper.Mobile;
using RENNONOR.View.Viper.Mobile.Dots;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.View.Viper.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeScreen : ContentPage
    {
        /// <summary>
        /// BindingContext must hold this view model type before the page appears, or every use
        /// below dereferences null.
        /// </summary>
        private HomeViperMobileViewModel _viperVM => BindingContext as HomeViperMobileViewModel;
        public HomeScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Pages are built first so they already exist when the view model's OnAppearing runs.
            CreatePages();
            _viperVM.OnAppearing();
        }

        private void CreatePages()
        {
            if (_viperVM.Pages == null)
            {
                _viperVM.AppConnectedFromLaunchEvent(_viperVM.Product);
                _viperVM.AppConnectTimeOutFromLaunchEvent(_viperVM.Product);
                _viperVM.FWCheckUpdates(_viperVM.Product);

                // Only the first dot starts selected, and every dot screen gets the same view
                // model, so they share its state.
                _viperVM.Pages = new ObservableCollection<CarouselPageViperMobileViewModel>
                {
                    new CarouselPageViperMobileViewModel{PageContent = new Dot1Screen(_viperVM), IsSelected = true},
                    new CarouselPageViperMobileViewModel{PageContent = new Dot2Screen(_viperVM), IsSelected = false},
                    new CarouselPageViperMobileViewModel{PageContent = new Dot3Screen(_viperVM), IsSelected = false},
                    new CarouselPageViperMobileViewModel{PageContent = new Dot4Screen(_viperVM), IsSelected = false}
                };
                carouselView.ItemsSource = _viperVM.Pages;
            }
            else
            {
                // A new page bound to a view model that already has Pages starts with no
                // ItemsSource, so it is attached only in that case.
                if (carouselView.ItemsSource == null)
                {
                    carouselView.ItemsSource = _viperVM.Pages;
                }
            }
        }
    }
}
