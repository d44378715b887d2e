/*
 * Code-behind for a Xamarin.Forms view whose layout is defined in its build-compiled XAML.
 */
namespace RENNONOR.View.S700v2.Controls
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelRadioButtonSwipeEditControl : ContentView
    {
        public LabelRadioButtonSwipeEditControl()
        {
            // Creates the XAML-declared child elements, which don't exist before this call.
            InitializeComponent();
        }
    }
}
