/*
 * Shows the home screen as a three-page carousel whose pages all share the page's view model. On
 * each appearance it builds or reattaches the pages, then passes the appearance on to the view
 * model. The pages are stored on the view model, so they are built once per view model and reused
 * afterwards.
 */
using System.Collections.ObjectModel;

using Xamarin.Forms;

using RENNONOR.ViewModel.CarouselViewModel.S700v1.Mobile;
using RENNONOR.ViewModel.HomeViewModel.S700v1;
using RENNONOR.View.S700v1.Mobile.Dots;
using Microsoft.AppCenter.Analytics;

namespace RENNONOR.View.S700v1.Mobile
{
    public partial class HomeScreen : ContentPage
    {
        /// <summary>
        /// Null when BindingContext is another type, which OnAppearing would dereference; a
        /// matching context must be set before the page appears.
        /// </summary>
        HomeS700v1ViewModel _s700v1VM => BindingContext as HomeS700v1ViewModel;
        public HomeScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            CreatePages();

            _s700v1VM.OnAppearing();
        }

        void CreatePages()
        {
            // Pages already exist, so only reattach them, skipping the launch events and firmware
            // check below.
            if (_s700v1VM.Pages != null)
            {
                if (carouselView.ItemsSource == null)
                {
                    carouselView.ItemsSource = _s700v1VM.Pages;
                }

                return;
            }

            // These three calls run only when the pages are first built for this view model.
            _s700v1VM.AppConnectedFromLaunchEvent(_s700v1VM.Product);
            _s700v1VM.AppConnectTimeOutFromLaunchEvent(_s700v1VM.Product);
            _s700v1VM.FWCheckUpdates(_s700v1VM.Product);

            _s700v1VM.Pages = new ObservableCollection<CarouselPageS700v1MobileViewModel>()
            {
                new CarouselPageS700v1MobileViewModel
                {
                    // The first page starts selected and the other two do not.
                    PageContent = new Dot1Screen(_s700v1VM),
                    IsSelected = true
                },
                new CarouselPageS700v1MobileViewModel
                {
                    PageContent = new Dot2Screen(_s700v1VM),
                    IsSelected = false
                },
                new CarouselPageS700v1MobileViewModel
                {
                    PageContent = new Dot3Screen(_s700v1VM),
                    IsSelected = false
                },
            };

            carouselView.ItemsSource = _s700v1VM.Pages;
        }
    }
}
