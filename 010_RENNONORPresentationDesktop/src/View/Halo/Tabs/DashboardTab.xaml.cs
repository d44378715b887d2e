using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.View.Controls.Labels;
using RENNONOR.Presentation.Desktop.View.Controls.Switches;

namespace RENNONOR.Presentation.Desktop.View.Halo.Tabs
{
    // The fields this, switchGame3BandEQ, swANC and swMute are x:Names of DashboardTab.xaml, so
    // XamlG generates them.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardTab : ContentView
    {
        public DashboardTab()
        {
            InitializeComponent();
        }
    }
}
