/*
 * Code-behind for a Xamarin.Forms page whose content comes entirely from its compiled XAML.
 */
using RENNONOR.View.Controls;
using RENNONOR.ViewModel;
using RENNONOR.Domain;
using RENNONOR.Domain.S700;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.View.S700v1.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurroundPresetScreen : ContentPage
    {
        public SurroundPresetScreen()
        {
            // Builds the XAML-declared controls, so code using named elements must come after this
            // call.
            InitializeComponent();
        }
    }
}
