using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RENNONOR.View.Diagnostics {
    
    
    public partial class DiagnosticsScreen : global::Xamarin.Forms.ContentPage {
        
        public DiagnosticsScreen() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Null when BindingContext is unset or another type; it is read fresh on each access.
        /// </summary>
        private global::RENNONOR.ViewModel.DiagnosticsViewModel.DiagnosticsViewModel _viperVM {
            get {
                return this.BindingContext as global::RENNONOR.ViewModel.DiagnosticsViewModel.DiagnosticsViewModel;
            }
        }
        
        protected override void OnAppearing() {
            base.OnAppearing();
            // BindingContext must already hold a DiagnosticsViewModel when the page appears.
            _viperVM.OnAppearing();
        }
    }
}
