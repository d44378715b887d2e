/*
 * Shows a three-page carousel home screen whose state lives in the view model taken from
 * BindingContext. Each time the page appears, it builds the pages if they are missing, binds them
 * to the carousel, raises the launch connection events, and then passes the appearance on to the
 * view model. Pressing back moves the app to the background.
 */
using System.Collections.ObjectModel;
using CarouselView.FormsPlugin.Abstractions;
using RENNONOR.Core.Services.AppLifeCycle;
using RENNONOR.Presentation.Mobile.View.Controls;
using RENNONOR.Presentation.Mobile.TB.View.S700v2.Dots;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2;
using RENNONOR.Presentation.Mobile.ViewModel.CarouselViewModel;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using TitleBarControl = RENNONOR.Presentation.Mobile.View.Controls.TitleBarControl;

namespace RENNONOR.Presentation.Mobile.TB.View.S700v2
{
    public partial class HomeScreen
    {
        /// <summary>
        /// The "as" cast gives null for any other context type, and every member below uses it, so
        /// BindingContext must be this view model before the page appears.
        /// </summary>
        private HomeS700v2ViewModel _s700v2VM => BindingContext as HomeS700v2ViewModel;

        public HomeScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The pages are bound and the launch events raised before the view model's own
            // appearing logic runs.
            CreatePages();
            _s700v2VM.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _s700v2VM.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // The returned value tells Xamarin.Forms whether the back press was handled.
            return DependencyService.Get<IAppLifeCycle>().MoveAppToBackground();
        }

        private void CreatePages()
        {
            // The pages are stored on the view model. Later appearances reuse them and skip the
            // firmware update prompt.
            if (_s700v2VM.Pages is null)
            {
                _s700v2VM.FWCheckUpdatesPrompt();
                _s700v2VM.Pages = new ObservableCollection<CarouselPageMobileViewModel>
                {
                    new CarouselPageMobileViewModel
                    {
                        // All three dot screens share one view model. The first page starts
                        // selected.
                        PageContent = new Dot1Screen(_s700v2VM),
                        IsSelected = true
                    },
                    new CarouselPageMobileViewModel
                    {
                        PageContent = new Dot2Screen(_s700v2VM),
                        IsSelected = false
                    },
                    new CarouselPageMobileViewModel
                    {
                        PageContent = new Dot3Screen(_s700v2VM),
                        IsSelected = false
                    }
                };
            }

            //-----------------
            //Set Pages in CarouselView
            //-----------------
            carouselView.ItemsSource = _s700v2VM.Pages;
            
            // These run on every appearance, not only when the pages are first built.
            _s700v2VM.AppConnectedFromLaunchEvent(_s700v2VM.Product);
            _s700v2VM.AppConnectTimeOutFromLaunchEvent(_s700v2VM.Product);
        }
    }
}
