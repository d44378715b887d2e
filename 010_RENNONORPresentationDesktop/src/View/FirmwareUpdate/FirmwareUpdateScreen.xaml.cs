using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.ViewModel.FirmwareUpdateViewModel;

namespace RENNONOR.Presentation.Desktop.View.FirmwareUpdate
{
    /// <summary>
    /// Firmware update screen of the Halo X and Halo P. On appearing it hands the view model the
    /// actions that bind and show its dialogs, then lets it start (the pre-update warning first).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FirmwareUpdateScreen : ContentPage
    {
        FirmwareUpdateViewModel _updateVM => BindingContext as FirmwareUpdateViewModel;

        public FirmwareUpdateScreen()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            _updateVM.InitAlertDialogContext(() => alertDialog.BindingContext = _updateVM.CustomAlertDialog);
            _updateVM.InitAlertDialogIsVisibleAction(isVisible => alertDialog.IsAlertDialogVisible = isVisible);
            _updateVM.InitRecoveryModeDialogContext(() => recoveryModeDialog.BindingContext = _updateVM.CustomRecoveryModeDialog);
            _updateVM.InitRecoveryModeDialogIsVisibleAction(isVisible => recoveryModeDialog.IsRecoveryModeDialogVisible = isVisible);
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
