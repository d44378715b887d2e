/*
 * Code-behind for a Xamarin.Forms view whose layout comes from build-compiled XAML, adding no
 * logic of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.Localization;
using RENNONOR.Presentation.Desktop.View.Controls.DropdownControls;

namespace RENNONOR.Presentation.Desktop.View.Halo.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomizeTab : ContentView
    {
        public CustomizeTab()
        {
            // Builds the XAML-declared children; without this call the view would stay empty.
            InitializeComponent();
        }
    }
}
