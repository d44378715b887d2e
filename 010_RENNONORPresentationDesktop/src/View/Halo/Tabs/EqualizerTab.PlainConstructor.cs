using System.Timers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Core.Management;
using RENNONOR.Presentation.Core.ViewModel;
using RENNONOR.Presentation.Desktop.View.Dialogs;
using static RENNONOR.Core.Base.Constants.Constants;

namespace RENNONOR.Presentation.Desktop.View.Halo.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EqualizerTab : ContentView
    {
        /// <summary>
        /// Holds no state; all equalizer behaviour comes from the XAML markup and its bindings.
        /// </summary>
        public EqualizerTab()
        {
            // Builds the view tree compiled from the paired XAML; named child elements are null
            // until this runs.
            InitializeComponent();
        }
    }
}
