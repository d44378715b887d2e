/*
 * Shows a four-page carousel, with every page sharing the view model taken from BindingContext,
 * which must be a HomeViperViewModel before the page appears. On each appearance it builds the
 * pages if needed, binds them, raises launch events and then calls the view model's OnAppearing.
 */
using CarouselView.FormsPlugin.Abstractions;
using RENNONOR.Core.Services.AppLifeCycle;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Viper;
using RENNONOR.Presentation.Mobile.ViewModel.CarouselViewModel;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Mobile.TB.View.Viper.Dots;

namespace RENNONOR.Presentation.Mobile.TB.View.Viper
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeScreen : ContentPage
    {
        private HomeViperViewModel _viperVM => BindingContext as HomeViperViewModel;

        public HomeScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Pages exist and are bound before the view model's OnAppearing runs.
            CreatePages();

            _viperVM.OnAppearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning the service's result as the handled flag means true suppresses the normal
            // back navigation.
            return DependencyService.Get<IAppLifeCycle>().MoveAppToBackground();
        }

        private void CreatePages()
        {
            // The null check means the update prompt and page creation run once per view model,
            // however often the page reappears.
            if (_viperVM.Pages == null)
            {
                _viperVM.FWCheckUpdatesPrompt();
                _viperVM.Pages = new ObservableCollection<CarouselPageMobileViewModel>
                {
                    new CarouselPageMobileViewModel
                    {
                        // Each dot screen receives the same view model; only the first starts
                        // selected.
                        PageContent = new Dot1Screen(_viperVM),
                        IsSelected = true,
                    },

                    new CarouselPageMobileViewModel
                    {
                        PageContent = new Dot2Screen(_viperVM),
                    },

                    new CarouselPageMobileViewModel
                    {
                        PageContent = new Dot3Screen(_viperVM),
                    },
                    new CarouselPageMobileViewModel
                    {
                        PageContent = new Dot4Screen(_viperVM),
                    },
                };
            }

            carouselView.ItemsSource = _viperVM.Pages;

            // These run on every appearance with the current Product, unlike the once-only block
            // above.
            _viperVM.AppConnectedFromLaunchEvent(_viperVM.Product);
            _viperVM.AppConnectTimeOutFromLaunchEvent(_viperVM.Product);
        }
    }
}
