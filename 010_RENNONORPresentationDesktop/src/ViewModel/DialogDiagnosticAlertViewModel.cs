/*
 * View model for a diagnostics dialog that lets the user switch the global run mode and logger
 * level, type a description and send logs, with a yes/no confirmation step before sending.
 * Dropdown items are built from the RUN_MODE and LoggerLevel enum names. Choosing an item writes
 * straight into GlobalState or Logger, and opening the dialog copies the live values back into the
 * selections. Visibility is passed to the view through ShowAction.
 * SetInitialDiagnosticsDialogValues and Hide both clear ShowAction and UpdateRunModeUI, so the
 * host must assign them after initialising and again after each Hide. Commands are created on
 * first access and then cached.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using RENNONOR.Core;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Locator;
using RENNONOR.Presentation.Desktop.ViewModel.Utilities;
using Xamarin.Forms;
using RENNONOR.Core.Diagnostic;

namespace RENNONOR.Presentation.Desktop.ViewModel
{
    public class DialogDiagnosticAlertViewModel : DesktopBaseViewModel
    {
        /// <summary>
        /// Counter text for an empty description, in the same "{Length}/1024" form that the
        /// LogDescription setter produces.
        /// </summary>
        string initialDescriptionCount = "0/1024";
        bool _isDiagnosticsDialogVisible;
        bool _isConfirmDialogVisible;
        bool _isResetTXVisible;

        ObservableCollection<string> _runModes;
        /// <summary>
        /// Optional callback run after SelectedRunMode has changed GlobalState's run mode;
        /// ClearActions sets it to null.
        /// </summary>
        public Action UpdateRunModeUI;
        string _selectedRunMode;

        string _logDescription;
        string _logDescriptionCount;

        ObservableCollection<string> _logLevels;
        string _selectedLogLevel;

        public Action<bool> ShowAction { get; set; }
        /// <summary>
        /// One-shot callback for the reset-TX button: ResetTXClickedAction invokes it with true and
        /// then sets it to null.
        /// </summary>
        public Action<bool> ResetTXAction { get; set; }

        #region COMMANDS
        ICommand _dialogDiagnosticsCloseClickedCommand;
        ICommand _sendLogNowDialogClickedCommand;
        ICommand _showDiagnosticsClickedCommand;
        ICommand _closeConfirmDialogClickedCommand;
        ICommand _yesConfirmDialogClickedCommand;
        ICommand _noConfirmDialogClickedCommand;
        ICommand _resetTXClickedCommand;
        #endregion COMMANDS

        #region INITIAL FN

        /// <summary>
        /// The lists are filled only on the first call, and their setters refuse to replace a
        /// non-empty list. The counter, confirm flag and reset-TX flag are reset on every call.
        /// ClearActions runs last, so any ShowAction or UpdateRunModeUI assigned before this call
        /// is lost.
        /// </summary>
        public void SetInitialDiagnosticsDialogValues()
        {
            if (RunModes == null)
                RunModes = GetRunModesItems();

            if (LogLevels == null)
                LogLevels = GetLogLevelsItems();

            LogDescriptionCount = initialDescriptionCount;
            IsConfirmDialogVisible = false;
            IsResetTXVisible = GlobalState.Instance.RunMode == RUN_MODE.NOTIGERED;

            ClearActions();
        }

        #endregion INITIAL FN

        #region LAUNCH ALERT
        public void Show()
        {
            IsDiagnosticsDialogVisible = true;

            // Setting the flag first syncs the selections through UpdateSelectedItem before the
            // view is told to show.
            ShowAction?.Invoke(true);
        }

        public void Hide()
        {
            IsDiagnosticsDialogVisible = false;

            ShowAction?.Invoke(false);
            // Actions are cleared only after ShowAction(false) has run, so the view still receives
            // the hide notification; a later Show needs ShowAction assigned again.
            ClearActions();
        }
        #endregion LAUNCH ALERT

        #region FNS CALLED BY RELATIVE ACTIONS
        void ClearActions()
        {
            UpdateRunModeUI = null;
            ShowAction = null;
        }

        /// <summary>
        /// Formats the live values with the same helper used to build the list items, so each
        /// result matches an entry. The property setters then find the value unchanged and return
        /// before writing it back.
        /// </summary>
        void UpdateSelectedItem()
        {
            SelectedLogLevel = Utilities.Utilities.FirstCharToUpper(Logger.Instance.Level.ToString());
            SelectedRunMode = Utilities.Utilities.FirstCharToUpper(GlobalState.Instance.RunMode.ToString());
        }
        #endregion FNS CALLED BY RELATIVE ACTIONS

        #region DATA SETTING

        /// <summary>
        /// Distinct drops enum members that share a numeric value, leaving one entry per value,
        /// named by that value's ToString.
        /// </summary>
        ObservableCollection<string> GetRunModesItems()
        {
            ObservableCollection<string> result = new ObservableCollection<string>();
            Enum.GetValues(typeof(RUN_MODE))
                .Cast<RUN_MODE>().Distinct().Select(runMode => Utilities.Utilities.FirstCharToUpper(runMode.ToString()))
                .ToList()
                .ForEach(item => result.Add(item));
            return result;
        }

        ObservableCollection<string> GetLogLevelsItems()
        {
            ObservableCollection<string> result = new ObservableCollection<string>();
            Enum.GetValues(typeof(LoggerLevel))
                .Cast<LoggerLevel>().Distinct().Select(logLvl => Utilities.Utilities.FirstCharToUpper(logLvl.ToString()))
                .ToList()
                .ForEach(item => result.Add(item));
            return result;
        }
        #endregion DATA SETTING

        #region COMMANDS ACTIONS
        /// <summary>
        /// Resolves the logging service on each send and passes the description with an empty
        /// second argument. It only resets flags, so ShowAction is neither invoked nor cleared
        /// here.
        /// </summary>
        protected void SendLogsClicked()
        {
            var _logger = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();

            _logger.SendLog(LogDescription, "");

            // Clearing the description also resets the counter to "0/1024" through its setter.
            LogDescription = string.Empty;
            IsDiagnosticsDialogVisible = false;
            IsConfirmDialogVisible = false;
        }

        void ResetTXClickedAction()
        {
            // The main-thread task is not awaited, so the command returns without waiting for this
            // work.
            Device.InvokeOnMainThreadAsync(() =>
            {
                LogDescription = string.Empty;

                IsDiagnosticsDialogVisible = false;
                IsDiagnosticsDialogVisible = false;

                // Hide clears ShowAction and UpdateRunModeUI but not ResetTXAction, which is still
                // read below.
                Hide();

                ResetTXAction?.Invoke(true);
                ResetTXAction = null;
            });
        }

        #endregion COMMANDS ACTION

        #region PROPERTIES
        /// <summary>
        /// To start the diagnostics alert dialogic
        /// </summary>
        public bool IsDiagnosticsDialogVisible
        {
            get => _isDiagnosticsDialogVisible;
            set
            {
                _isDiagnosticsDialogVisible = value;
                OnPropertyChanged(nameof(IsDiagnosticsDialogVisible));

                // Opening syncs SelectedLogLevel and SelectedRunMode from the live logger level
                // and run mode; closing does nothing beyond the flag.
                if (value) UpdateSelectedItem();
            }
        }

        /// <summary>
        /// To start the confirmation alert dialogic
        /// </summary>
        public bool IsConfirmDialogVisible
        {
            get => _isConfirmDialogVisible;
            set
            {
                _isConfirmDialogVisible = value;
                OnPropertyChanged(nameof(IsConfirmDialogVisible));
            }
        }

        /// <summary>
        /// true if reset TX is visible
        /// </summary>
        public bool IsResetTXVisible
        {
            get => _isResetTXVisible;
            set
            {
                _isResetTXVisible = value;
                OnPropertyChanged(nameof(IsResetTXVisible));
            }
        }

        public ObservableCollection<string> RunModes
        {
            get => _runModes;
            set
            {
                // Once a non-empty list is held, later assignments are silently ignored; a null or
                // empty list can still be replaced.
                if (_runModes != null && _runModes.Any()) return;

                _runModes = value;
                OnPropertyChanged(nameof(RunModes));
            }
        }

        public string SelectedRunMode
        {
            get => _selectedRunMode;
            set
            {
                // Null is ignored, leaving both the field and the global run mode as they were.
                if (value == null) return;

                _selectedRunMode = value;
                OnPropertyChanged(nameof(SelectedRunMode));

                // Compares against the enum name in upper case: a value such as "Notigered"
                // becomes "NOTIGERED", and if that is already the run mode nothing more happens.
                // Otherwise the value is parsed ignoring case and stored globally.
                if (GlobalState.Instance.RunMode.ToString() == value.ToUpper()) return;

                GlobalState.Instance.RunMode = (RUN_MODE)Enum.Parse(
                    typeof(RUN_MODE),
                    value.ToUpper(),
                    true);

                // The reset-TX option is visible only while the run mode is NOTIGERED.
                IsResetTXVisible = GlobalState.Instance.RunMode == RUN_MODE.NOTIGERED;

                UpdateRunModeUI?.Invoke();
            }
        }

        public string LogDescription
        {
            get => _logDescription;
            set
            {
                _logDescription = value;
                OnPropertyChanged(nameof(LogDescription));
                // The value must not be null, because its Length is read; "abc" gives "3/1024".
                // The 1024 limit is only displayed, not enforced here.
                LogDescriptionCount = $"{value.Length}/1024";

            }
        }

        public string LogDescriptionCount
        {
            get => _logDescriptionCount;
            set
            {
                _logDescriptionCount = value;
                OnPropertyChanged(nameof(LogDescriptionCount));
            }
        }

        public ObservableCollection<string> LogLevels
        {
            get => _logLevels;
            set
            {
                // Same keep-the-first-non-empty-list rule as RunModes.
                if (_logLevels != null && _logLevels.Any()) return;

                _logLevels = value;
                OnPropertyChanged(nameof(LogLevels));
            }
        }

        public string SelectedLogLevel
        {
            get => _selectedLogLevel;
            set
            {
                if (value == null) return;

                _selectedLogLevel = value;
                OnPropertyChanged(nameof(SelectedLogLevel));

                // Same upper-case comparison as SelectedRunMode; only a real change is written to
                // Logger.Instance.Level.
                if (Logger.Instance.Level.ToString() == value.ToUpper()) return;

                Logger.Instance.Level = (LoggerLevel)Enum.Parse(typeof(LoggerLevel), value.ToUpper(), true);
            }
        }
        #endregion PROPERTIES

        #region COMMANDS DEFINITION
        /// <summary>
        /// To close the diagnostic dialog
        /// </summary>
        public ICommand DialogDiagnosticsCloseClickedCommand =>
            _dialogDiagnosticsCloseClickedCommand ?? (_dialogDiagnosticsCloseClickedCommand = new Command(() =>
            {
                // Clearing first resets the counter, so the next opening starts at "0/1024".
                LogDescription = "";
                IsDiagnosticsDialogVisible = false;

                Hide();
            }));

        public ICommand SendLogNowDialogClickedCommand =>
            _sendLogNowDialogClickedCommand ?? (_sendLogNowDialogClickedCommand = new Command(() =>
            {
                // Only opens the confirmation; the logs are sent by
                // YesConfirmDialogClickedCommand.
                IsConfirmDialogVisible = true;
            }));


        public ICommand ShowDiagnosticsClickedCommand =>
           _showDiagnosticsClickedCommand ?? (_showDiagnosticsClickedCommand = new Command(() =>
           {
               IsDiagnosticsDialogVisible = true;
           }));


        /// <summary>
        /// returns to diagnostic alerts
        /// </summary>
        public ICommand CloseConfirmDialogClickedCommand =>
          _closeConfirmDialogClickedCommand ?? (_closeConfirmDialogClickedCommand = new Command(() =>
          {
              IsConfirmDialogVisible = false;
          }));

        public ICommand YesConfirmDialogClickedCommand =>
          _yesConfirmDialogClickedCommand ?? (_yesConfirmDialogClickedCommand = new Command(() =>
          {
              SendLogsClicked();
          }));
        public ICommand NoConfirmDialogClickedCommand =>
           _noConfirmDialogClickedCommand ?? (_noConfirmDialogClickedCommand = new Command(() =>
           {
               IsConfirmDialogVisible = false;
           }));

        public ICommand ResetTXClickedCommand =>
            _resetTXClickedCommand ?? (_resetTXClickedCommand = new Command(() =>
            {
                ResetTXClickedAction();
            }));

        #endregion COMMANDS DEFINITION
    }
}
