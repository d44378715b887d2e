/*
 * Hosts a Xamarin.Forms page whose view model is whatever BindingContext holds, read as a
 * LandingViewModel. Each time the page appears it forwards the lifecycle call, then gives the view
 * model two callbacks for each of four dialogs: one that binds the dialog to a view model property
 * and one that toggles its visibility. The view model then shows and hides these dialogs through
 * the callbacks.
 */
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.ViewModel.LandingViewModel;

namespace RENNONOR.Presentation.Desktop.View.Landing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LandingPage : Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// The 'as' cast gives null for any other BindingContext, and every lifecycle method
        /// dereferences it, so the context must be a LandingViewModel before the page appears.
        /// </summary>
        LandingViewModel _landingVM => BindingContext as LandingViewModel;
           
        public LandingPage()
        {
            InitializeComponent();

            // Only a Spanish UI culture sets the pairing button to 120; other languages keep the
            // width from the XAML.
            if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.Equals("es"))
            {
                pairingButton.WidthRequest = 120;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The view model's own OnAppearing runs before the callbacks below are handed over,
            // and the handover repeats on every appearance.
            _landingVM.OnAppearing();
            _landingVM.InitAlertDialogContext(new System.Action(SetAlertDialogBindingContext));       
            _landingVM.InitAlertDialogIsVisibleAction(new System.Action<bool>(SetIsAlertDialogVisible));
            _landingVM.InitPairingGuideDialogContext(new System.Action(SetPairingGuideDialogBindingContext));
            _landingVM.InitPairingGuideDialogIsVisibleAction(new System.Action<bool>(SetIsPairingGuideDialogVisible));
            _landingVM.InitAlertSWDialogContext(new System.Action(SetAlertSWDialogBindingContext));
            _landingVM.InitAlertSWDialogIsVisibleAction(new System.Action<bool>(SetIsAlertSWDialogVisible));
            _landingVM.InitAlertDiagnosticsContext(new System.Action(SetAlertDiagnosticsDialogBindingContext));
            _landingVM.InitAlertDiagnosticsIsVisibleAction(new System.Action<bool>(SetIsAletDiagnosticsVisible));
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _landingVM.OnDisappearing();
        }

        public void SetAlertDialogBindingContext()
        {
            // This reads CustomAlertDialog when the callback runs, so the view model should assign
            // that property before invoking it.
            alertDialog.BindingContext = _landingVM.CustomAlertDialog;
        }

        public void SetIsAlertDialogVisible(bool isVisible)
        {
            alertDialog.IsAlertDialogVisible = isVisible;
        }

        public void SetPairingGuideDialogBindingContext()
        {
            alertPairingGuideDialog.BindingContext = _landingVM.CustomPairingGuideDialog;
        }

        public void SetIsPairingGuideDialogVisible(bool isVisible)
        {
            alertPairingGuideDialog.IsPairingGuideDialogVisible = isVisible;
        }

        public void SetAlertSWDialogBindingContext()
        {
            alertSWDialog.BindingContext = _landingVM.CustomSWAlertDialog;
        }

        public void SetIsAlertSWDialogVisible(bool isVisible)
        {
            alertSWDialog.IsAlertDialogVisible = isVisible;
        }

        public void SetAlertDiagnosticsDialogBindingContext()
        {
            // The diagnostics dialog binds to DiagnosticDialogVM rather than to a Custom-prefixed
            // property like the other three dialogs.
            alertDiagnosticsDialog.BindingContext = _landingVM.DiagnosticDialogVM;
        }

        public void SetIsAletDiagnosticsVisible(bool isVisible)
        {
            alertDiagnosticsDialog.IsAlertDialogVisible = isVisible;
        }
    }

}
