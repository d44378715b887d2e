/*
 * Code-behind for a ContentView whose layout is defined in its paired XAML, compiled ahead of
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.TB.View.Viper.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelRadioButtonSwipeControl : ContentView
    {
        public LabelRadioButtonSwipeControl()
        {
            // Builds the XAML-declared children, so named elements are null until this returns.
            InitializeComponent();
        }
    }
}
