/*
 * Forwards the page's appearing event to the view model held in its binding context.
 */
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.S700v2;
using static RENNONOR.Presentation.Mobile.TB.TB_Localization.Localized;

namespace RENNONOR.Presentation.Mobile.TB.View.S700v2
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GamePresetScreen : ContentPage
    {
        /// <summary>
        /// Re-read on each access; null if the binding context is unset or of another type.
        /// </summary>
        private GamePresetS700v2MobileViewModel _s700v2VM => this.BindingContext as GamePresetS700v2MobileViewModel;

        public GamePresetScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Needs that view model set as the binding context before the page appears.
            _s700v2VM.OnAppearing();
        }
    }
}
