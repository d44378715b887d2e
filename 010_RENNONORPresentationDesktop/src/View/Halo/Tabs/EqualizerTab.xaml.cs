/*
 * Code-behind for an equalizer tab that adjusts a button width by UI language and takes a view
 * model from its owner, from which it binds and toggles the unsaved-preset alert dialog.
 */
using System.Globalization;
using RENNONOR.Presentation.Desktop.View.Controls.Switches;
using RENNONOR.Presentation.Desktop.View.Dialogs;
using RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Desktop.View.Halo.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EqualizerTab : ContentView
    {
        private EqualizerHaloViewModel _equalizerVM;
        
        public EqualizerTab()
        {
            InitializeComponent();

            // French gets 140 and Spanish 120; other languages keep the width set in markup.
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "fr")
                this.saveAsNewButton.WidthRequest = 140;

            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es")
                this.saveAsNewButton.WidthRequest = 120;
        }

        public void GetEqualizerHaloViewModel(EqualizerHaloViewModel equalizerHaloViewModel)
        {
            _equalizerVM = equalizerHaloViewModel;
        }

        public void SetEqualierAlertDialogBindingContext()
        {
            // Reads the field stored by GetEqualizerHaloViewModel, so that call must come first or
            // this dereferences null.
            this.unsavedPresetDialog.BindingContext = _equalizerVM.CustomEqualizerAlertDialog;
        }

        public void SetIsEqualizerAlertDialogVisible(bool isVisible)
        {
            this.unsavedPresetDialog.IsAlertDialogVisible = isVisible;
        }
    }
}
