/*
 * Xamarin.Forms page that asks its bound view model to fill its preset mode list each time the
 * page appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RENNONOR.View.Controls;
using RENNONOR.Resources.Localization;

using RENNONOR.ViewModel.StreamPreset.Viper.Mobile;

using RENNONOR.ViewModel.Base;

namespace RENNONOR.View.Viper.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StreamPresetScreen : ContentPage
    {
        /// <summary>
        /// Yields null unless BindingContext is a StreamPresetViperMobileViewModel, so one must be
        /// bound before OnAppearing runs.
        /// </summary>
        private StreamPresetViperMobileViewModel _streamPresetViewModel => this.BindingContext as StreamPresetViperMobileViewModel;

        public StreamPresetScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on every appearance, not only the first.
            _streamPresetViewModel.SetPresetModeList();
        }
    }
}
