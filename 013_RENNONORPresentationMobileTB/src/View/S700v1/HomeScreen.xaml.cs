/*
 * Shows a Xamarin.Forms carousel home page driven by a HomeS700v1ViewModel. On each appearance it
 * builds the view model's three carousel pages if they don't exist yet, binds them to the
 * carousel, and raises the launch connection and timeout calls. The hardware back button moves the
 * app to the background.
 */
using RENNONOR.Core.Services.AppLifeCycle;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v1;
using RENNONOR.Presentation.Mobile.ViewModel.CarouselViewModel;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using RENNONOR.Presentation.Mobile.TB.View.S700v1.Dots;

namespace RENNONOR.Presentation.Mobile.TB.View.S700v1
{
    public partial class HomeScreen : ContentPage
    {
        /// <summary>
        /// Null whenever BindingContext is not a HomeS700v1ViewModel, so every member below expects
        /// one to be set before the page appears.
        /// </summary>
        private HomeS700v1ViewModel _s700v1VM => BindingContext as HomeS700v1ViewModel;

        public HomeScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Pages are built and bound before the view model's own OnAppearing runs.
            CreatePages();
            _s700v1VM.OnAppearing();
        }

        protected override bool OnBackButtonPressed()
            => DependencyService.Get<IAppLifeCycle>().MoveAppToBackground();

        private void CreatePages()
        {
            // Pages are kept on the view model, so they are built once per view model and reused
            // on later appearances.
            if (_s700v1VM.Pages == null)
            {
                _s700v1VM.FWCheckUpdatesPrompt();
                // All three screens share this view model; only the first starts selected.
                _s700v1VM.Pages = new ObservableCollection<CarouselPageMobileViewModel>
                {
                    new CarouselPageMobileViewModel
                    {
                        PageContent = new Dot1Screen(_s700v1VM),
                        IsSelected = true,
                    },
                    new CarouselPageMobileViewModel
                    {
                        PageContent = new Dot2Screen(_s700v1VM),
                        IsSelected = false,
                    },
                    new CarouselPageMobileViewModel
                    {
                        PageContent = new Dot3Screen(_s700v1VM),
                        IsSelected = false,
                    },
                };
            }

            carouselView.ItemsSource = _s700v1VM.Pages;

            // These run on every appearance, not only when the pages are first built.
            _s700v1VM.AppConnectedFromLaunchEvent(_s700v1VM.Product);
            _s700v1VM.AppConnectTimeOutFromLaunchEvent(_s700v1VM.Product);
        }
    }
}
