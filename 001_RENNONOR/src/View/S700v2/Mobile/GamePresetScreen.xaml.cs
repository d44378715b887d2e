/*
 * Code-behind for a Xamarin.Forms page that passes each appearance of the page on to the view
 * model held in its BindingContext.
 */
using Xamarin.Forms;

namespace RENNONOR.View.S700v2.Mobile
{
    public partial class GamePresetScreen : ContentPage
    {
        /// <summary>
        /// Evaluated on every access; the as-cast gives null when BindingContext is unset or of
        /// another type.
        /// </summary>
        ViewModel.GamePresetViewModel.S700v2.Mobile.GamePresetS700v2MobileViewModel _s700v2VM => BindingContext as ViewModel.GamePresetViewModel.S700v2.Mobile.GamePresetS700v2MobileViewModel;

        public GamePresetScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // BindingContext must already hold this view model type when the page appears, or this
            // call throws.
            _s700v2VM.OnAppearing();
        }
    }
}
