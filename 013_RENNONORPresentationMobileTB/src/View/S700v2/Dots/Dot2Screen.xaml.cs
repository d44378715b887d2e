/*
 * Builds a Xamarin.Forms screen from its XAML markup and binds it to the S700v2 home view model
 * given by the caller.
 */
using RENNONOR.Presentation.Mobile.View.Controls.Label;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.TB.Converters;
using RENNONOR.Presentation.Mobile.TB.Behaviors;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using RENNONOR.Presentation.Mobile.TB.View.Controls.Label;
using RENNONOR.Presentation.Mobile.TB.View.Controls.Sliders;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.S700v2;
using System.ComponentModel;
using A = Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace RENNONOR.Presentation.Mobile.TB.View.S700v2.Dots
{
    [DesignTimeVisible(false)]
    public partial class Dot2Screen
    {
        /// <summary>
        /// The page never creates its own view model; passing null leaves its bindings without a
        /// source.
        /// </summary>
        public Dot2Screen(HomeS700v2ViewModel vm)
        {
            // Creates the controls declared in this partial class's XAML, so their bindings exist
            // before the context below is assigned.
            InitializeComponent();
            BindingContext = vm;
        }
    }
}
