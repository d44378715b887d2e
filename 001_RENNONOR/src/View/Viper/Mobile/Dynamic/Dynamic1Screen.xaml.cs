/*
 * Content page that hands its appearance event to the view model set as its binding context.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Converters;
using RENNONOR.ViewModel.Dynamic1.Viper.Mobile;

namespace RENNONOR.View.Viper.Mobile.Dynamic
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dynamic1Screen : ContentPage
    {
        /// <summary>
        /// Re-read from BindingContext on each access; the as cast yields null when the context is
        /// unset or of another type.
        /// </summary>
        Dynamic1ViperMobileViewModel _viperVM => BindingContext as Dynamic1ViperMobileViewModel;
        public Dynamic1Screen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _viperVM.OnAppearing();
        }
    }
}
