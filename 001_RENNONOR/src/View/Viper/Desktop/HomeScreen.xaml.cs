/*
 * Code-behind for a Xamarin.Forms page whose content is built from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.View.Viper.Desktop {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeScreen : ContentPage {
        public HomeScreen() {
            // Named XAML elements stay null until this call creates them.
            InitializeComponent();
        }
    }
}
