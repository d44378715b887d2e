/*
 * Code-behind for a Xamarin.Forms page whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.View.S700v2.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomGamePresetScreen : ContentPage
    {
        public CustomGamePresetScreen()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
