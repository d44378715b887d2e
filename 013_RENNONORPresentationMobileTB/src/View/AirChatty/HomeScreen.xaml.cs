/*
 * Page that hands its appear and disappear events to the view model in its binding context,
 * calling both launch-event methods with that view model's product on every appearance.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.AirChatty;

namespace RENNONOR.Presentation.Mobile.TB.View.AirChatty
{
    public partial class HomeScreen : ContentPage
    {
        /// <summary>
        /// The binding context is cast again on each access, so an unset or differently typed
        /// context gives null here.
        /// </summary>
        private HomeAirChattyViewModel _airChattyVM => BindingContext as HomeAirChattyViewModel;

        public HomeScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _airChattyVM.AppConnectedFromLaunchEvent(_airChattyVM.Product);
            _airChattyVM.AppConnectTimeOutFromLaunchEvent(_airChattyVM.Product);

            _airChattyVM.OnAppearing();

        }

        protected override void OnDisappearing()
        {
            _airChattyVM.OnDisappearing();

            base.OnDisappearing();
        }
    }
}
