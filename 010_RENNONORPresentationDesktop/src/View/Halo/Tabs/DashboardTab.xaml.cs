using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.View.Controls.Labels;
using RENNONOR.Presentation.Desktop.View.Controls.Switches;

namespace RENNONOR.Presentation.Desktop.View.Halo.Tabs
{
    [XamlFilePath("View\\Halo\\Tabs\\DashboardTab.xaml")]
    public partial class DashboardTab : ContentView
    {
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private ContentView @this;
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private SwitchControl switchGame3BandEQ;

        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private LabelWithImageAndSwitchControl swANC;

        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private SwitchControl swMute;

        public DashboardTab()
        {
            InitializeComponent();
        }
    }
}
