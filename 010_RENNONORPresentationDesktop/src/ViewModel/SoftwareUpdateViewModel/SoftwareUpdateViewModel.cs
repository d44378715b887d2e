/*
 * Runs the desktop software-update screen: on appearing it checks that no alert dialog is showing
 * and that the device is online, then starts an update workflow and follows it through the
 * workflow manager's Progress, Failed and Finished events. Progress events drive the bound
 * progress bar and percent text. A finished download with a file path hands that file to the
 * external installer and ends the process. Every failure path goes through UpdateFailed, which
 * switches the UI to the failed state, shows a Try Again / Cancel dialog, and drops the event
 * subscriptions. Try Again resets the UI and runs the whole check-and-start sequence again.
 */
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products.Workflows.AppVersion.Update;
using RENNONOR.Core.Products.Workflows.EventArgs;
using RENNONOR.Core.Services;
using RENNONOR.Core.Services.Device;
using RENNONOR.Core.Services.InstallExternal;
using RENNONOR.Core.Services.Resign;
using RENNONOR.Core.Utilities;
using RENNONOR.Presentation.Desktop.Localization;
using RENNONOR.Core.Products.Workflows.AppVersion.InputOutputs;
using RENNONOR.Core.Products.Workflows.InputOutputs;

using System;

namespace RENNONOR.Presentation.Desktop.ViewModel.SoftwareUpdateViewModel
{
    /// <summary>
    /// Dialog view model whose state methods set a fixed group of bound flags together, so the view
    /// shows one consistent screen for each update phase.
    /// </summary>
    public class SoftwareUpdateViewModel : DesktopDialogBaseViewModel
    {
        /// <summary>
        /// Resolved from the locator only when a download finishes with a path, then kept for later
        /// calls.
        /// </summary>
        private IInstallerExternal _installExternalManager;
        private ICommand _easterEggsClickedCommand;
        private ICommand _showDiagnosticsAlertDialog ;
        /// <summary>
        /// Fraction from 0 to 1 for the progress bar, while _swUpdateProgressPercent holds the
        /// matching text.
        /// </summary>
        private float _swUpdateProgress;
        private string _swUpdateProgressPercent;
        private bool _isWaveLoading;
        private bool _isTBLogoVisible;
        private bool _isLoadingVersion;
        private bool _areInstrunctionsVisible;

        /// <summary>
        /// Filled lazily by IsInternetAvailable when still null; because the setter is protected, a
        /// subclass may assign it beforehand.
        /// </summary>
        protected IDevice DeviceManager { get; set; }
        protected bool IsSWUpdateCompleted { get; set; }
        protected IViewModelResignedService ViewModelResign { get; set; }
        public SoftwareUpdateViewModel() : base()
        {
        }

        public virtual void OnAppearing()
        {
            // The update starts again each time the view appears, provided no alert dialog is up.
            StartSWUpdate();
        }

        public virtual void OnDisappearing()
        {
            
        }

        private void StartSWUpdate()
        {
            // If an alert dialog is already showing, the call does nothing: no state change, no
            // workflow and no error.
            if (!IsAlertDialogVisible())
            {
                if (IsInternetAvailable())
                {
                    // The UI is reset to the started state before the workflow runs, so the
                    // progress events begin from 0.
                    SWUpdateState();
                    SWUpdateProcess();
                }
                else
                {
                    // No workflow runs in this case; the error code set here is the one
                    // GetErrorBody maps to the internet-error message.
                    Error error = new Error(GetType().Name, Error.CODE.GENERALERROR_INTERNET, "'Not internet connection.");
                    UpdateFailed(error);
                }
            }
        }

        protected void SWUpdateProcess()
        {
            try
            {
                // Removing the handlers before adding them keeps a retry from leaving two
                // subscriptions, which would make each progress, failure or finish event fire
                // twice.
                UnRegisterWorkflowManagerEvents();
                RegisterWorkflowManagerEvents();
                WorkflowManager.Run(new UpdateSWWorkflow(new UpdateSWWorkflowInput()));
            }
            catch (Exception ex)
            {
                // An exception from subscribing or starting the workflow is only logged by its
                // message. No failed state or dialog follows, so the UI stays in the started
                // state.
                Logger.I(ex.Message);
            }

        }

        private bool IsInternetAvailable()
        {
            if (DeviceManager == null)
            {
                DeviceManager = RENNONORLocator.Instance.Resolve<IDevice>();
            }
            // The device service is resolved at most once and then reused on later checks,
            // including retries.
            return DeviceManager.IsInternetEnabled();
        }

        private void UpdateFailed(Error error)
        {
            // The failed state keeps the last progress value, because unlike the other states it
            // does not reset SWUpdateProgress.
            SWUpdateFailedState();
            ShowErrorAlertDialog(error);
            // Unsubscribing here means no further events from this run can change the UI after the
            // failure.
            UnRegisterWorkflowManagerEvents();
        }

        private void RegisterWorkflowManagerEvents()
        {
            WorkflowManager.Finished += OnWorkflowFinished;
            WorkflowManager.Failed += OnWorkflowFailed;
            WorkflowManager.Progress += OnWorkflowProgress;
        }

        private void UnRegisterWorkflowManagerEvents()
        {
            WorkflowManager.Finished -= OnWorkflowFinished;
            WorkflowManager.Failed -= OnWorkflowFailed;
            WorkflowManager.Progress -= OnWorkflowProgress;
        }

        private void OnWorkflowProgress(object sender, WorkflowProgressEventArgs e)
        {
            // The workflow reports whole percentages from 0 to 100. For example, 45 becomes 0.45
            // for the bar and "45%" for the text.
            SWUpdateProgress = e.Progress / 100f;
            SWUpdateProgressPercent = $"{e.Progress}%";
        }

        private void OnWorkflowFailed(object sender, WorkflowFailedEventArgs e)
        {
            // The details in the failure event arguments are not used; every workflow failure
            // shows the general error body.
            Error error = new Error(GetType().Name, Error.CODE.UPDATE_SW_WORKFLOW_FAILED, "Workflow failed");
            UpdateFailed(error);
        }

        private void OnWorkflowFinished(object sender, WorkflowFinishedEventArgs e)
        {
            Logger.Info("Download Complete");
            // A direct cast, so an output of any other type throws here rather than falling
            // through to the failure path.
            UpdateDownloadSWWorkflowOutput output = (UpdateDownloadSWWorkflowOutput)e.Output;
            // The subscriptions are removed before the installer runs, so nothing from this run
            // reaches the view model afterwards.
            UnRegisterWorkflowManagerEvents();

            if (!string.IsNullOrEmpty(output.FullPath))
            {
                if (_installExternalManager == null)
                {
                    _installExternalManager = RENNONORLocator.Instance.Resolve<IInstallerExternal>();
                }
                _installExternalManager.InstallExternal(output.FullPath);
                // The application exits with code 0 right after the external install is started,
                // so no completed state is shown.
                System.Environment.Exit(0);
            }
            else
            {
                // A finished workflow with an empty or null path is treated the same as a failed
                // workflow.
                Error error = new Error(GetType().Name,
                                            Error.CODE.UPDATE_SW_WORKFLOW_FAILED,
                                            "Workflow failed");
                UpdateFailed(error);
            }
        }

        /// <summary>
        /// Sets the same UI as SWUpdateState but sends no analytics event; TryAgainAction uses it
        /// before restarting.
        /// </summary>
        protected virtual void SWUpdateInitState()
        {
            Logger.D("SW Update state: SWUpdateInitState()");
            IsTBLogoVisible = false;
            IsLoadingVersion = false;
            IsSWUpdateCompleted = false;
            AreInstrunctionsVisible = true;
            IsWaveLoading = true;
            SWUpdateProgress = 0f;
            SWUpdateProgressPercent = $"{RENNONOR.Core.Utilities.Utilities.PercentAsInteger(SWUpdateProgress)}%";
        }

        protected virtual void SWUpdateState()
        {
            Logger.D("SW Update state: SWUpdateState()");
            // Logs the start to analytics every time the update begins, including each retry that
            // gets past the checks.
            AnalyticsLogging.SoftwareUpdateEvent(GlobalState.Instance.PlatformInfo, SW_UPDATE_STATUS.SW_UPDATE_STARTED);
            IsLoadingVersion = false;
            IsTBLogoVisible = false;
            IsSWUpdateCompleted = false;
            AreInstrunctionsVisible = true;
            IsWaveLoading = true;
            SWUpdateProgress = 0f;
            SWUpdateProgressPercent = $"{RENNONOR.Core.Utilities.Utilities.PercentAsInteger(SWUpdateProgress)}%";
        }

        /// <summary>
        /// Shows the logo along with reset progress and reports INTERNET_ERROR to analytics.
        /// </summary>
        protected virtual void SWUpdateInternetErrorState()
        {
            Logger.D("SW Update state: SWUpdateInternetErrorState()");
            AnalyticsLogging.SoftwareUpdateEvent(GlobalState.Instance.PlatformInfo, SW_UPDATE_STATUS.INTERNET_ERROR);
            IsLoadingVersion = false;
            IsTBLogoVisible = true;
            IsSWUpdateCompleted = false;
            AreInstrunctionsVisible = true;
            IsWaveLoading = true;
            SWUpdateProgress = 0f;
            SWUpdateProgressPercent = $"{RENNONOR.Core.Utilities.Utilities.PercentAsInteger(SWUpdateProgress)}%";
        }

        protected virtual void SWUpdateFailedState()
        {
            Logger.D("SW Update state: SWUpdateFailedState()");
            AnalyticsLogging.SoftwareUpdateEvent(GlobalState.Instance.PlatformInfo, SW_UPDATE_STATUS.FAILED);
            IsLoadingVersion = false;
            IsSWUpdateCompleted = false;
            IsTBLogoVisible = true;
            AreInstrunctionsVisible = true;
            IsWaveLoading = true;
        }

        /// <summary>
        /// The only state that sets IsSWUpdateCompleted to true and hides both the instructions and
        /// the wave animation.
        /// </summary>
        protected virtual void SWUpdateCompleteState()
        {
            Logger.D("SW Update state: SWUpdateCompleteState()");
            AnalyticsLogging.SoftwareUpdateEvent(GlobalState.Instance.PlatformInfo, SW_UPDATE_STATUS.SUCCESSFUL);
            IsLoadingVersion = false;
            IsSWUpdateCompleted = true;
            IsTBLogoVisible = true;
            AreInstrunctionsVisible = false;
            IsWaveLoading = false;
        }

        protected virtual void ShowErrorAlertDialog(Error error)
        {
            Logger.D("ShowErrorAlertDialog");
            // The title is the localized Error text and the body depends on the error code. The
            // primary button retries the update and the secondary button navigates back.
            ShowAlertDialog(Localized.Error,
                GetErrorBody(error),
                Localized.TryAgain,
                Localized.Cancel,
                null,
                "",
                TryAgainAction(error),
                GetErrorSecondaryAction(error));
        }

        protected virtual Action<bool> TryAgainAction(Error error)
        {
            return arg =>
            {
                // The dialog is hidden and closed before StartSWUpdate runs, because StartSWUpdate
                // does nothing while an alert dialog is visible.
                CustomAlertDialog.ShowAction?.Invoke(false);
                CustomAlertDialog.Close();
                SWUpdateInitState();
                StartSWUpdate();
            };
        }

        protected virtual string GetErrorBody(Error error)
        {
            // A null error gets the same general message as any code other than the internet one.
            if (error == null)
            {
                return Localized.FWUpdateGeneralError;
            }

            switch (error.Code)
            {
                case Error.CODE.GENERALERROR_INTERNET:
                    return Localized.SWUpdateInternetError;
                default:
                    return Localized.FWUpdateGeneralError;
            }
        }

        protected virtual Action<bool> GetErrorSecondaryAction(Error error)
        {
            // The async lambda is stored as an Action<bool>, so the caller cannot await the back
            // navigation.
            return async arg =>
            {
                CustomAlertDialog.ShowAction?.Invoke(false);
                await CSNavigation.GoBack();
            };
        }

        public DialogDiagnosticAlertViewModel DiagnosticDialogVM { get; set; }

        protected async void ShowDiagnostisAlertDialog()
        {
          // The dialog is set up on the UI thread because it changes bound state and view
          // visibility.
          await  Device.InvokeOnMainThreadAsync(() =>
                {
                    // The diagnostics view model is created once and reused, and its values are
                    // reset on every show.
                    if (DiagnosticDialogVM == null)
                    {
                        DiagnosticDialogVM = new DialogDiagnosticAlertViewModel();
                    }
                    DiagnosticDialogVM.SetInitialDiagnosticsDialogValues();
                    DiagnosticDialogVM.ShowAction = SetAlertDiagnosticsialogIsVisibleAction;                    
                    // The hook is optional: if no binding-context callback is set, it is skipped
                    // and the dialog is still shown.
                    SetAlertDiagnosticsBindingContext?.Invoke();
                    DiagnosticDialogVM.Show();
                });
        }
                
        public ICommand EasterEggsClickedCommand
        {
            get
            {
                // The command is built on first access and then cached, so bindings always get the
                // same instance.
                return _easterEggsClickedCommand ?? (_easterEggsClickedCommand = new Command(() =>
                {
                    EasterEggsCommand(ShowDiagnostisAlertDialog);
                }));
            }
        }

        public ICommand ShowDiagnosticsAlertDialog
        {
            get
            {
                return _showDiagnosticsAlertDialog ?? (_showDiagnosticsAlertDialog = new Command(ShowDiagnostisAlertDialog));
            }
        }

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged, unlike the
        /// percent text setter below it.
        /// </summary>
        public float SWUpdateProgress
        {
            get { return _swUpdateProgress; }
            set
            {
                _swUpdateProgress = value;
                OnPropertyChanged();
            }
        }

        public string SWUpdateProgressPercent
        {
            get { return _swUpdateProgressPercent; }
            set
            {
                // Raises the event only when the text actually changes, so repeated progress
                // values do not refresh the view.
                if (value != _swUpdateProgressPercent)
                {
                    _swUpdateProgressPercent = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsWaveLoading
        {
            get { return _isWaveLoading; }
            set
            {
                if (_isWaveLoading != value)
                {
                    _isWaveLoading = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Notifies on every assignment, whether or not the value changed.
        /// </summary>
        public bool IsTBLogoVisible
        {
            get { return _isTBLogoVisible; }
            set
            {
                _isTBLogoVisible = value;
                OnPropertyChanged();
            }
        }

        public bool IsLoadingVersion
        {
            get { return _isLoadingVersion; }
            set
            {
                if (_isLoadingVersion != value)
                {
                    _isLoadingVersion = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool AreInstrunctionsVisible
        {
            get
            {
                return _areInstrunctionsVisible;
            }

            set
            {
                if (_areInstrunctionsVisible == value)
                {
                    return;
                }

                _areInstrunctionsVisible = value;
                // The property name is passed as a string, so renaming the property means updating
                // this literal as well.
                OnPropertyChanged("AreInstrunctionsVisible");
            }
        }
    }
}
