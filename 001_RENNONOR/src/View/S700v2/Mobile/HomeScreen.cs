/*
 * Builds the carousel's three dot pages once per view model, each page sharing that view model,
 * and binds the carousel to them each time the page appears. Because Pages is stored on the view
 * model, a new screen reusing the same binding context skips the setup and only rebinds.
 */
using CarouselView.FormsPlugin.Abstractions;
using System.Collections.ObjectModel;
using RENNONOR.ViewModel.CarouselViewModel.S700v2.Mobile;
using RENNONOR.ViewModel.HomeViewModel.S700v2;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.View.S700v2.Mobile
{
    public partial class HomeScreen : ContentPage
    {
        /// <summary>
        /// Evaluated on every access; if BindingContext is not a HomeS700v2ViewModel this yields
        /// null and the calls below throw NullReferenceException.
        /// </summary>
        HomeS700v2ViewModel _s700v2VM => BindingContext as HomeS700v2ViewModel;

        public HomeScreen()
        {
            InitializeComponent();

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            CreatePages();

            _s700v2VM.OnAppearing();
        }

        private void CreatePages()
        {
            // A null Pages marks the first appearance, so the launch handlers and firmware check
            // run only once per view model.
            if (_s700v2VM.Pages == null)
            {
                _s700v2VM.AppConnectedFromLaunchEvent(_s700v2VM.Product);
                _s700v2VM.AppConnectTimeOutFromLaunchEvent(_s700v2VM.Product);
                _s700v2VM.FWCheckUpdates(_s700v2VM.Product);

                _s700v2VM.Pages = new ObservableCollection<CarouselPageS700v2MobileViewModel>
                {
                    new CarouselPageS700v2MobileViewModel { PageContent = new Dots.Dot1Screen(_s700v2VM), IsSelected = true },
                    new CarouselPageS700v2MobileViewModel { PageContent = new Dots.Dot2Screen(_s700v2VM), IsSelected = false },
                    new CarouselPageS700v2MobileViewModel { PageContent = new Dots.Dot3Screen(_s700v2VM), IsSelected = false }
                };

                carouselView.ItemsSource = _s700v2VM.Pages;
            }
            else
            {
                // Covers a fresh screen instance whose carousel has not yet been bound to the
                // existing Pages.
                if (carouselView.ItemsSource == null)
                {
                    carouselView.ItemsSource = _s700v2VM.Pages;
                }
            }
        }
    }
}
