/*
 * A Xamarin.Forms page that loads its XAML layout and passes each appearing event to the
 * diagnostics view model set as its binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.View.Diagnostics {
    
    
    public partial class DiagnosticScreen : global::Xamarin.Forms.ContentPage {
        
        public DiagnosticScreen() {
            this.InitializeComponent();
        }
        
        private global::RENNONOR.Presentation.Mobile.ViewModel.DiagnosticsViewModel.DiagnosticsViewModel _viperVM {
            get {
                // The "as" cast gives null when the binding context is unset or of another type.
                return this.BindingContext as global::RENNONOR.Presentation.Mobile.ViewModel.DiagnosticsViewModel.DiagnosticsViewModel;
            }
        }
        
        protected override void OnAppearing() {
            base.OnAppearing();
            // Runs after the base handler, so the view model is notified once the page has raised
            // its own appearing event.
            _viperVM.OnAppearing();
        }
    }
}
