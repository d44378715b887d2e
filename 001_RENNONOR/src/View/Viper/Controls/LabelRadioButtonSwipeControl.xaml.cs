/*
 * Xamarin.Forms view whose constructor builds its layout from the paired XAML.
 */
using Xamarin.Forms;

namespace RENNONOR.View.Viper.Controls
{
    public partial class LabelRadioButtonSwipeControl : ContentView
    {
        public LabelRadioButtonSwipeControl()
        {
            // Omitting this leaves the view without its XAML-defined children.
            InitializeComponent();
        }
    }
}
