/*
 * Code-behind for a XAML content view; its constructor only builds the layout compiled from the
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.View.Controls.Label
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelRadioButtonControl : ContentView
    {
        public LabelRadioButtonControl()
        {
            // Named elements from the XAML stay null until this call creates them.
            InitializeComponent();
        }
    }
}
