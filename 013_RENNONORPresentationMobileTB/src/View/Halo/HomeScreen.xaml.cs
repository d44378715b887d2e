/*
 * Builds the halo home page. On each appearance it fills the view model's carousel with five dot
 * screens if needed, binds the carousel to them and fires two launch events, then forwards
 * appearing and disappearing to the view model. The back button's result comes from a platform
 * service that moves the app to the background. A HomeHaloMobileViewModel must be the
 * BindingContext before the page appears.
 */
using CarouselView.FormsPlugin.Abstractions;
using Xamarin.Forms;
using RENNONOR.Core.Services.AppLifeCycle;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Halo;
using RENNONOR.Presentation.Mobile.ViewModel.CarouselViewModel;

namespace RENNONOR.Presentation.Mobile.TB.View.Halo
{
    public partial class HomeScreen : ContentPage
    {
        /// <summary>
        /// Read from BindingContext on every access, so it is null when the context is unset or of
        /// another type.
        /// </summary>
        private HomeHaloMobileViewModel _haloVM => BindingContext as HomeHaloMobileViewModel;
        
        public HomeScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs before the view model's OnAppearing, so Pages and the carousel source already
            // exist then.
            CreatePages();

            _haloVM.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _haloVM.OnDisappearing();
        }
        
        protected override bool OnBackButtonPressed()
        {
            return DependencyService.Get<IAppLifeCycle>().MoveAppToBackground();
        }

        private void CreatePages()
        {
            // Pages are built once per view model; later appearances reuse the same five screens.
            if (_haloVM.Pages == null)
            {
                _haloVM.Pages = new System.Collections.ObjectModel.ObservableCollection<CarouselPageMobileViewModel>
                {
                    new CarouselPageMobileViewModel
                    {
                        // Each dot screen gets the view model, and only the first starts selected.
                        PageContent = new View.Halo.Dots.Dot1Screen(_haloVM),
                        IsSelected = true
                    },
                    new CarouselPageMobileViewModel
                    {
                        PageContent = new View.Halo.Dots.Dot2Screen(_haloVM),
                        IsSelected = false
                    },
                    new CarouselPageMobileViewModel
                    {
                        PageContent = new View.Halo.Dots.Dot3Screen(_haloVM),
                        IsSelected = false
                    },
                    new CarouselPageMobileViewModel
                    {
                        PageContent = new View.Halo.Dots.Dot4Screen(_haloVM),
                        IsSelected = false
                    },
                    new CarouselPageMobileViewModel
                    {
                        PageContent = new View.Halo.Dots.Dot5Screen(_haloVM),
                        IsSelected = false
                    },
                };

            }
            // Rebound on every appearance, even when Pages already existed.
            carouselView.ItemsSource = _haloVM.Pages;
            // Both launch events fire on every appearance with the view model's current Product.
            _haloVM.AppConnectedFromLaunchEvent(_haloVM.Product);
            _haloVM.AppConnectTimeOutFromLaunchEvent(_haloVM.Product);
        }
    }
}
