/*
 * Builds the home screen's update and product dialogs. Lazily cached commands route clicks to
 * handlers that either open the firmware or software alert dialog with release notes, or set up
 * and show the diagnostics and settings dialog view models on the main thread. The Ok and Cancel
 * buttons of both alert dialogs call virtual actions that derived view models can override; the
 * firmware Ok action does nothing at this level. The settings dialog view model is kept across
 * opens and rebuilt only when Product is a different object, tracked in _settingDialogProduct.
 * DebugIsVisible and SwUpdateIsVisible raise property change notifications for binding.
 */
using System;
using System.Windows.Input;
using RENNONOR.Core;
using RENNONOR.Core.Products.Halo;
using RENNONOR.Core.Utilities;
using RENNONOR.Presentation.Desktop.Localization;
using RENNONOR.Presentation.Desktop.ViewModel.Dialogs;
namespace RENNONOR.Presentation.Desktop.ViewModel.HomeViewModel.Halo
{
    public abstract partial class HomeHaloViewModel
    {
        //Alert Update Dialog Commands
        ICommand _showDiagnosticsClickedCommand;
        /// <summary>
        /// Created on the first read, then cached in the backing field, so every binding gets the
        /// same command instance; each command property below uses this pattern.
        /// </summary>
        public ICommand ShowDiagnosticsClickedCommand
        {
            get
            {
                return _showDiagnosticsClickedCommand = _showDiagnosticsClickedCommand ?? new Xamarin.Forms.Command(ShowDiagnosticsCommand);
            }
        }

        ICommand _fwUpdateAlertDialogClickedCommand;
        public ICommand FWUpdateAlertDialogClickedCommand
        {
            get
            {
                return _fwUpdateAlertDialogClickedCommand = _fwUpdateAlertDialogClickedCommand ?? new Xamarin.Forms.Command(FWUpdateAlertDialogCommand);
            }
        }

        ICommand _swUpdateAlertDialogClickedCommand;
        public ICommand SWUpdateAlertDialogClickedCommand
        {
            get
            {
                return _swUpdateAlertDialogClickedCommand = _swUpdateAlertDialogClickedCommand ?? new Xamarin.Forms.Command(SWUpdateAlertDialogCommand);
            }
        }

        ICommand _settingsClickedCommand;
        public ICommand SettingsClickedCommand
        {
            get
            {
                return _settingsClickedCommand = _settingsClickedCommand ?? new Xamarin.Forms.Command(ShowSettingsDialogCommand);
            }
        }

        /// <summary>
        /// Backing fields for DebugIsVisible and SwUpdateIsVisible, whose setters raise change
        /// notifications.
        /// </summary>
        bool _debugIsVisible;
        bool _swUpdateIsVisible;
        void FWUpdateAlertDialogCommand()
        {
            Logger.D("", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeDialogsHaloViewModel.cs", "FWUpdateAlertDialogCommand", 23);
            // Debug and UAT run modes offer the update even when the headset already has the
            // latest firmware. In any other mode the dialog opens only when LatestFirmwareVersion
            // is strictly greater than FirmwareVersion, so equal versions take the else branch.
            if (GlobalState.Instance.RunMode == RUN_MODE.Debug || GlobalState.Instance.RunMode == RUN_MODE.UAT || Product.LatestFirmwareVersion > Product.FirmwareVersion)
            {
                ShowAlertDialog(Localized.FirmwareUpdate
                    , string.Format(Localized.FWUpdateSubtitleDialog, Product.MarketingName)
                    , Localized.UpdateNow // Ok
                    , Localized.Later // Cancel
                    , Product.LatestFirmwareReleaseNotes?.ReleaseNoteRows
                    , args => { OkFirmwareUpdateAction(); }
                    , args => { CancelFWUpdateAction(); }
                    );
            }
            else
            {
                // The user sees nothing in this case; the two versions only go to the debug log.
                Logger.D($"Unable to perform update with LatestFWVersion: {Product.LatestFirmwareVersion} " +
                         $" and CurrentFWVersion {Product.FirmwareVersion}", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeDialogsHaloViewModel.cs", "FWUpdateAlertDialogCommand", 45);
            }
        }

        /// <summary>
        /// The firmware prompt when the home screen shows: a newer firmware of high priority, or a
        /// headset in bootloader mode (FWCheckUpdates), is offered at once with its release notes; a
        /// very high priority one cannot be put off.
        /// </summary>
        public void FWCheckUpdatesPrompt()
        {
            try
            {
                // FWCheckUpdates reports a needed update by throwing FirmwareUpdateException, so
                // the catch below is the only path that shows a prompt. A normal return shows
                // nothing.
                FWCheckUpdates(Product);
            }
            catch (FirmwareUpdateException e)
            {
                Logger.I(e.Message);
                // The cancel label is empty for a high-priority update and Later otherwise. Only
                // FirmwareUpdateException is caught, so any other exception from FWCheckUpdates
                // reaches the caller.
                ShowAlertDialog(e.Title, e.Body, Localized.UpdateNow, e.IsHighPriority ? "" : Localized.Later,
                    e.ReleaseNotes?.ReleaseNoteRows, args => { OkFirmwareUpdateAction(); }, args => { CancelFWUpdateAction(); });
            }
        }

        void SWUpdateAlertDialogCommand()
        {
            Logger.D("", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeDialogsHaloViewModel.cs", "SWUpdateAlertDialogCommand", 52);
            // Without release notes the software dialog is not opened at all, unlike the firmware
            // dialog, which accepts null rows.
            if (SoftwareReleaseNotes == null)
            {
                Logger.D("There are not Software release notes to show!", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeDialogsHaloViewModel.cs", "SWUpdateAlertDialogCommand", 56);
                return;
            }

            ShowAlertSoftwareDialog(Localized.SoftwareUpdate
                , string.Format(Localized.SoftwareUpdateSubtitleDialog, Product.MarketingName)
                , Localized.UpdateNow // Ok
                , Localized.Later // Cancel
                , SoftwareReleaseNotes.ReleaseNoteRows
                , args => { OkSoftwareUpdateAction(); }
                , args => { CancelSWUpdateAction(); }
                );
        }
        /// <summary>
        /// Empty here so derived view models can start the firmware update; the settings dialog's
        /// UpdateAction also ends up in this method.
        /// </summary>
        public virtual void OkFirmwareUpdateAction()
        {
        }
        public virtual void OkSoftwareUpdateAction()
        {
            // Settings polling is stopped before navigating to the software update screen.
            HaloProduct.StopPollSettings();
            CSNavigation.NavigateToAsync<SoftwareUpdateViewModel.SoftwareUpdateViewModel>();
        }
        public virtual void CancelFWUpdateAction()
        {
            CustomAlertDialog.Close();
        }
        public virtual void CancelSWUpdateAction()
        {
            SoftwareUpdateAlertDialog.Close();
        }


        //Product Dialog Commands
        public DialogDiagnosticAlertViewModel DiagnosticDialogVM { get; set; }

        /// <summary>
        /// async void because it is a command target. The work runs on the main thread because it
        /// creates and shows a dialog view model bound to the UI.
        /// </summary>
        protected async void ShowDiagnosticsCommand()
        {
            Logger.T("", "C:\\action-runners\\RENNONOR-WPF\\_work\\rennonor\\rennonor\\rennonor\\RENNONOR.Presentation.Desktop\\ViewModel\\HomeViewModel\\Halo\\HomeDialogsHaloViewModel.cs", "ShowDiagnosticsCommand", 108);
            await Xamarin.Forms.Device.InvokeOnMainThreadAsync(() =>
            {
                // The diagnostics view model is created once and reused; its values are
                // re-initialised on every open.
                if (DiagnosticDialogVM == null)
                    DiagnosticDialogVM = new DialogDiagnosticAlertViewModel();

                DiagnosticDialogVM.ResetTXAction = null;
                // The lambda reads HaloProduct when reset runs, not when it is assigned, so it
                // resets whichever product is current at that moment.
                DiagnosticDialogVM.ResetTXAction = obj => HaloProduct.Reset();

                DiagnosticDialogVM.SetInitialDiagnosticsDialogValues();
                DiagnosticDialogVM.UpdateRunModeUI = UpdateRunMode;

                DiagnosticDialogVM.ShowAction = SetAlertDiagnosticsialogIsVisibleAction;


                // The binding context hook runs before Show and is skipped when no view has set
                // it.
                SetAlertDiagnosticsBindingContext?.Invoke();
                DiagnosticDialogVM.Show();
            });
        }

        object _settingDialogProduct;
        public DialogSettingsViewModel SettingDialogVM { get; set; }

        protected async void ShowSettingsDialogCommand()
        {
            await Xamarin.Forms.Device.InvokeOnMainThreadAsync(() =>
            {
                // Rebuilt when missing or when Product is not the same instance it was built for;
                // ReferenceEquals compares identity, not equality.
                if (SettingDialogVM == null || !ReferenceEquals(_settingDialogProduct, Product))
                {
                    SettingDialogVM = new DialogSettingsViewModel(Product);
                    _settingDialogProduct = Product;
                }

                SetSettingsDialogBindingContext?.Invoke();
                SettingDialogVM.SetInitialSettingsDialogValues();
                SettingDialogVM.ShowAction = SetSettingsDialogIsVisibleAction;
                // The settings dialog's update request goes to the same overridable firmware Ok
                // action as the alert dialog.
                SettingDialogVM.UpdateAction = () => OkFirmwareUpdateAction();
                SettingDialogVM.Show();
            });
        }

        void UpdateRunMode()
        {
            // Any run mode other than Release, Debug and UAT included, turns the debug UI on.
            DebugIsVisible = GlobalState.Instance.RunMode != RUN_MODE.Release;
        }

        public bool DebugIsVisible
        {
            get => _debugIsVisible;
            set
            {
                _debugIsVisible = value;
                OnPropertyChanged(nameof(DebugIsVisible));
            }
        }

        public bool SwUpdateIsVisible
        {
            get => _swUpdateIsVisible;
            set
            {
                _swUpdateIsVisible = value;
                OnPropertyChanged(nameof(SwUpdateIsVisible));
            }
        }
    }
}
