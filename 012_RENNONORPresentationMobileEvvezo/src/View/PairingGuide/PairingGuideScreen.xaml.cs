using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.Evvezo.View.PairingGuide
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PairingGuideScreen : ContentPage
    {
        public PairingGuideScreen()
        {
            InitializeComponent();
        }
    }
}
