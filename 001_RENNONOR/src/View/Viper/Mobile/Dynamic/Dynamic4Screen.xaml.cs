/*
 * Code-behind for a Xamarin.Forms content page whose XAML layout is compiled at build time.
 */
using RENNONOR.Resources.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.View.Viper.Mobile.Dynamic
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Dynamic4Screen : ContentPage
    {

        public Dynamic4Screen()
        {
            // Builds the controls from the XAML; named elements are null until this runs.
            InitializeComponent();
        }

    }
}
