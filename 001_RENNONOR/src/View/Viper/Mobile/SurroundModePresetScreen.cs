/*
 * Xamarin.Forms page built entirely from its XAML, with no added behaviour when shown.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.View.Controls;

namespace RENNONOR.View.Viper.Mobile
{
    public partial class SurroundModePresetScreen : ContentPage
	{
        public SurroundModePresetScreen()
        {
            // Must precede any use of XAML-named elements.
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
