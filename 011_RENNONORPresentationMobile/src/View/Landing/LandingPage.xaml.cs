using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.View.Landing
{
    /// <summary>
    /// The mobile landing screen. Its binding context, a LandingViewModel, is set by the
    /// navigation service; the page only shows what the view model reports.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LandingPage : ContentPage
    {
        public LandingPage()
        {
            // Builds the XAML tree; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
