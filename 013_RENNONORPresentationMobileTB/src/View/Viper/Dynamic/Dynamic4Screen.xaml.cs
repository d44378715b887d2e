/*
 * Xamarin.Forms page with no behavior beyond its XAML layout.
 */
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.View.Viper.Dynamic
{
    public partial class Dynamic4Screen : ContentPage
    {
        public Dynamic4Screen()
        {
            // Named XAML elements exist only after this call.
            InitializeComponent();
        }
    }
}
