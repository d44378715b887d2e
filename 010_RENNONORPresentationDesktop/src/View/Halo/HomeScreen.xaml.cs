/*
 * Connects a Halo home view model to the page's dialogs and equalizer tab. On appearing, the page
 * gives the view model callbacks that bind each dialog to one of its properties and show or hide
 * it. It then links the equalizer tab and its view model, and starts the view model's appearing
 * logic and firmware update prompt. Tab taps are forwarded to the view model as strings.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo;

namespace RENNONOR.Presentation.Desktop.View.Halo {
    /// <summary>
    /// Home screen of the Halo X and Halo P (HomeHaloXViewModel / HomeHaloPViewModel): headset
    /// header, the four tabs and the dialogs. On appearing it hands the view model the actions that
    /// bind and show each dialog.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeScreen : ContentPage {
        /// <summary>
        /// Read afresh on every use through an "as" cast, so if BindingContext is not a
        /// HomeHaloViewModel it is null, and every handler below throws NullReferenceException.
        /// </summary>
        HomeHaloViewModel _homeVM => BindingContext as HomeHaloViewModel;

        public HomeScreen() {
            // Builds the named elements (alertDialog, EqualizerTab and others) that OnAppearing
            // and the setters below dereference.
            InitializeComponent();
        }

        /// <summary>
        /// The dialog actions are handed over before the view model's own OnAppearing, so any
        /// dialog it opens finds them.
        /// </summary>
        protected override void OnAppearing() {
            base.OnAppearing();

            // Each dialog gets a pair: one action binds it to the view model's current property
            // and one sets its visibility. The view model decides when to call them.
            _homeVM.InitAlertDialogContext(new Action(SetAlertDialogBindingContext));
            _homeVM.InitAlertDialogIsVisibleAction(new Action<bool>(SetIsAlertDialogVisible));
            _homeVM.InitAlertSWUpdateDialogContext(new Action(SetSoftwareAlertDialogBindingContext));
            _homeVM.InitAlertSWUpdateDialogIsVisibleAction(new Action<bool>(SetIsSoftwareAlertDialogVisible));
            _homeVM.InitSettingsDialogContext(new Action(SetSettingsDialogBindingContext));
            _homeVM.InitSettingsDialogIsVisibleAction(new Action<bool>(SetIsSettingsDialogVisible));
            _homeVM.InitAlertDiagnosticsContext(new Action(SetAlertDiagnosticsDialogBindingContext));
            _homeVM.InitAlertDiagnosticsIsVisibleAction(new Action<bool>(SetIsAlertDiagnosticsVisible));

            // The tab receives the equalizer view model first, then that view model receives the
            // tab's own dialog actions, so each side can reach the other.
            EqualizerTab.GetEqualizerHaloViewModel(_homeVM.EqualizerHaloVM);
            _homeVM.EqualizerHaloVM.InitEqualizerAlertDialogContext(new Action(EqualizerTab.SetEqualierAlertDialogBindingContext));
            _homeVM.EqualizerHaloVM.InitEqualizerAlertDialogIsVisibleAction(new Action<bool>(EqualizerTab.SetIsEqualizerAlertDialogVisible));

            _homeVM.OnAppearing();
            // The firmware prompt runs last, after every dialog action is registered, so any
            // dialog it opens can be bound and shown.
            _homeVM.FWCheckUpdatesPrompt();
        }

        protected override void OnDisappearing() {
            base.OnDisappearing();
            // The registered actions are not cleared here; the next OnAppearing replaces them.
            _homeVM.OnDisappearing();
        }

        /// <summary>
        /// The tab's CommandParameter is the name of the Tabs value to show.
        /// </summary>
        private void TabGestureRecognizer_Tapped(object sender, EventArgs e) {
            // Throws if e is not TappedEventArgs or the gesture has no CommandParameter, because
            // both are dereferenced without checks.
            var tabArgs = e as TappedEventArgs;
            _homeVM.TabCommand(tabArgs.Parameter.ToString());
        }

        public void SetAlertDialogBindingContext() {
            // Binds to whatever object the property holds now, so the view model must set
            // CustomAlertDialog before calling this action.
            alertDialog.BindingContext = _homeVM.CustomAlertDialog;
        }

        public void SetIsAlertDialogVisible(bool isVisible) {
            alertDialog.IsAlertDialogVisible = isVisible;
        }

        public void SetSoftwareAlertDialogBindingContext() {
            // alertDialog and softwareAlertDialog are separate instances of the same dialog type,
            // each bound to its own view model property.
            softwareAlertDialog.BindingContext = _homeVM.SoftwareUpdateAlertDialog;
        }

        public void SetIsSoftwareAlertDialogVisible(bool isVisible) {
            softwareAlertDialog.IsAlertDialogVisible = isVisible;
        }

        public void SetSettingsDialogBindingContext() {
            settingsDialog.BindingContext = _homeVM.SettingDialogVM;
        }

        public void SetIsSettingsDialogVisible(bool isVisible) {
            settingsDialog.IsSettingsDialogVisible = isVisible;
        }

        public void SetAlertDiagnosticsDialogBindingContext() {
            alertDiagnosticsDialog.BindingContext = _homeVM.DiagnosticDialogVM;
        }

        public void SetIsAlertDiagnosticsVisible(bool isVisible) {
            alertDiagnosticsDialog.IsAlertDialogVisible = isVisible;
        }

        private void __InitComponentRuntime() {
            // Loads the page's XAML, then looks up each named element and stores it in a field. A
            // missing name leaves that field null.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::RENNONOR.Presentation.Desktop.View.Halo.HomeScreen));
            this.@this = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ContentPage>(this, "this");
            this.EqualizerTab = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::RENNONOR.Presentation.Desktop.View.Halo.Tabs.EqualizerTab>(this, "EqualizerTab");
            this.alertDialog = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::RENNONOR.Presentation.Desktop.View.Dialogs.AlertDialog>(this, "alertDialog");
            this.settingsDialog = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::RENNONOR.Presentation.Desktop.View.Dialogs.Halo.SettingsDialog>(this, "settingsDialog");
            this.alertDiagnosticsDialog = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::RENNONOR.Presentation.Desktop.View.Dialogs.AlertDiagnosticsDialog>(this, "alertDiagnosticsDialog");
            this.softwareAlertDialog = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::RENNONOR.Presentation.Desktop.View.Dialogs.AlertDialog>(this, "softwareAlertDialog");
        }
    }
}
