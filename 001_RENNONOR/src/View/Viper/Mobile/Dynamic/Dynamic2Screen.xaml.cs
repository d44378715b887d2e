/*
 * Page code-behind that builds its XAML layout and, each time the page appears, passes that event
 * on to the view model held in its BindingContext.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.ViewModel.Dynamic2.Viper.Mobile;

namespace RENNONOR.View.Viper.Mobile.Dynamic
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dynamic2Screen
    {

        /// <summary>
        /// Read from BindingContext on each access, so a context assigned after construction is
        /// still picked up.
        /// </summary>
        Dynamic2ViperMobileViewModel _viperVM => BindingContext as Dynamic2ViperMobileViewModel;

        public Dynamic2Screen()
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
