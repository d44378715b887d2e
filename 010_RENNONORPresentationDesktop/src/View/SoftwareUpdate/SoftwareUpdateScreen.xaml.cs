using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.ViewModel.SoftwareUpdateViewModel;

namespace RENNONOR.Presentation.Desktop.View.SoftwareUpdate
{
    /// <summary>
    /// Software update screen. On appearing it hands the view model the actions that bind and show
    /// its dialogs, then lets it start the download.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SoftwareUpdateScreen : ContentPage
    {
        SoftwareUpdateViewModel _updateVM => BindingContext as SoftwareUpdateViewModel;

        public SoftwareUpdateScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _updateVM.InitAlertDialogContext(() => alertDialog.BindingContext = _updateVM.CustomAlertDialog);
            _updateVM.InitAlertDialogIsVisibleAction(isVisible => alertDialog.IsAlertDialogVisible = isVisible);
            _updateVM.InitAlertDiagnosticsContext(() => alertDiagnosticsDialog.BindingContext = _updateVM.DiagnosticDialogVM);
            _updateVM.InitAlertDiagnosticsIsVisibleAction(isVisible => alertDiagnosticsDialog.IsAlertDialogVisible = isVisible);

            _updateVM.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _updateVM.OnDisappearing();
        }
    }
}
