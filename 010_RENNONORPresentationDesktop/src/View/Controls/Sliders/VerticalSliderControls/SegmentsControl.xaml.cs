/*
 * Code-behind for a Xamarin.Forms view whose layout is defined in XAML compiled at build time.
 */
namespace RENNONOR.Presentation.Desktop.View.Controls.Sliders.VerticalSliderControls
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class SegmentsControl : Xamarin.Forms.ContentView
    {
        public SegmentsControl()
        {
            // Loads the XAML-defined children; they are not available until this runs.
            InitializeComponent();
        }
    }
}
