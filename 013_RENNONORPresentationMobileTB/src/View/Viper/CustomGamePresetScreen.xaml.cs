/*
 * Builds the custom game preset screen from its XAML markup at construction.
 */
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.View.Viper
{
    public partial class CustomGamePresetScreen
    {
        public CustomGamePresetScreen()
        {
            this.InitializeComponent();
        }
    }
}
