/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time; the constructor only
 * loads that markup.
 */
using Xamarin.Essentials;
using RENNONOR.Resources.Localization;
using RENNONOR.View.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace RENNONOR.View.Viper.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomStreamPresetScreen : ContentPage
    {
        public CustomStreamPresetScreen()
        {
            // Named XAML elements stay null until this call creates them.
            InitializeComponent();
        }
    }
}
