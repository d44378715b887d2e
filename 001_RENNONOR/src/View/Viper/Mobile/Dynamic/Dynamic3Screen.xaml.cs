/*
 * Xamarin.Forms page that passes its appearing event on to the view model held in its
 * BindingContext, after the base handling runs.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.ViewModel.Dynamic3.Viper.Mobile;

namespace RENNONOR.View.Viper.Mobile.Dynamic
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dynamic3Screen : ContentPage
    {
        #region Property
        /// <summary>
        /// Casts BindingContext with as on each read, so it yields null when no context is set or
        /// the context is another type.
        /// </summary>
        private Dynamic3ViperMobileViewModel _viperVM
        {
            get { return BindingContext as Dynamic3ViperMobileViewModel; }
        }
        #endregion

        public Dynamic3Screen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The page needs BindingContext set to this view model type before it appears.
            _viperVM.OnAppearing();
        }
    }
}
