/*
 * Code-behind for a Xamarin.Forms view whose layout comes from its paired XAML, compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Controls.Sliders.VerticalSliderControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VerticalSymbolsControl : ContentView
    {
        public VerticalSymbolsControl()
        {
            // Builds the XAML-declared children; without this call the view renders empty.
            InitializeComponent();
        }
    }
}
