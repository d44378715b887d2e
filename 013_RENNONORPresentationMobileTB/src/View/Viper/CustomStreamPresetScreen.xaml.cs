/*
 * A Xamarin.Forms page whose layout comes entirely from its XAML markup.
 */
namespace RENNONOR.Presentation.Mobile.TB.View.Viper
{
    using Xamarin.Forms;
    
    
    public partial class CustomStreamPresetScreen : ContentPage
    {
        public CustomStreamPresetScreen()
        {
            // Builds the elements declared in XAML; named elements are unset before this call.
            this.InitializeComponent();
        }
    }
}
