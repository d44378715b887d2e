/*
 * Code-behind for a XAML-compiled home page that forwards tab taps to the HomeAtlasViewModel set
 * as its binding context.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using RENNONOR.Presentation.Desktop.ViewModel;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Atlas;

namespace RENNONOR.Presentation.Desktop.View.Atlas
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeScreen : ContentPage
    {
        private HomeAtlasViewModel _homeVM
        {
            get
            {
                // Yields null when BindingContext is unset or holds another type.
                return BindingContext as HomeAtlasViewModel;
            }
        }

        public HomeScreen()
        {
            InitializeComponent();
        }

        private void TabGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var tabArgs = e as TappedEventArgs;

            // The tap's parameter is turned into text and passed to the view model's TabCommand.
            _homeVM.TabCommand(tabArgs.Parameter.ToString());
        }
    }
}
