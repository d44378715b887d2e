using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Core.Services.AppLifeCycle;
using RENNONOR.Presentation.Mobile.View.AirPearl.Dots;
using RENNONOR.Presentation.Mobile.ViewModel.CarouselViewModel;
using RENNONOR.Presentation.Mobile.ViewModel.HomeViewModel.AirPearl;

namespace RENNONOR.Presentation.Mobile.View.AirPearl
{
    /// <summary>
    /// The earbuds' home: a carousel of the settings page (Dot1) and the about page (Dot2), with a
    /// dot per page under it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeScreen : ContentPage
    {
        private HomeViewModel _homeVM => BindingContext as HomeViewModel;

        public HomeScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (_homeVM == null) return;

            CreatePages();
            _homeVM.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _homeVM?.OnDisappearing();
        }

        /// <summary>
        /// Back on the home screen sends the app to the background instead of leaving it.
        /// </summary>
        protected override bool OnBackButtonPressed()
            => DependencyService.Get<IAppLifeCycle>().MoveAppToBackground();

        /// <summary>
        /// The pages are made once per view model and kept, with the page in front, for later
        /// appearances.
        /// </summary>
        private void CreatePages()
        {
            if (_homeVM.Pages == null)
            {
                _homeVM.FWCheckUpdatesPrompt();
                _homeVM.Pages = new ObservableCollection<CarouselPageMobileViewModel>
                {
                    new CarouselPageMobileViewModel
                    {
                        PageContent = new Dot1Screen(_homeVM),
                        IsSelected = true,
                    },
                    new CarouselPageMobileViewModel
                    {
                        PageContent = new Dot2Screen(_homeVM),
                        IsSelected = false,
                    },
                };
            }

            carouselView.ItemsSource = _homeVM.Pages;

            _homeVM.AppConnectedFromLaunchEvent(_homeVM.Product);
            _homeVM.AppConnectTimeOutFromLaunchEvent(_homeVM.Product);
        }
    }
}
