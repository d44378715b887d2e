using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Analytics;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products;
using RENNONOR.Core.Storage;
using RENNONOR.Core.Utilities;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.Services.ShakeToLog;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;

namespace RENNONOR.Presentation.Mobile.ViewModel.DiagnosticsViewModel
{
    /// <summary>
    /// The hidden diagnostics screen, reached from the about page once the easter egg is unlocked:
    /// shows the run mode and the log level (each opens its own picker), sends the log, and turns
    /// shake-to-log on or off. Staging and development modes always trace and always shake, so in
    /// those modes the log level and the shake switch are shown but cannot be changed.
    /// </summary>
    public class DiagnosticsViewModel : MobileBaseViewModel<Product>
    {
        private IPersistentState _persistentState;
        private IShakeToLog _shakeToLog;
        private IAppCenterLogging _appCenterLogging;

        private string _title;

        private ICommand _sendClickedCommand;
        private ICommand _logLevelClickedCommand;
        private ICommand _runModeClickedCommand;
        private ICommand _backClickedCommand;

        public DiagnosticsViewModel()
        {
            _persistentState = RENNONORLocator.Instance.Resolve<IPersistentState>();
            _shakeToLog = RENNONORLocator.Instance.Resolve<IShakeToLog>();
            Title = Localized.Diagnostic.ToUpper();
        }

        public Product Product { get; set; }

        public override async Task Start(Product product)
        {
            Product = product;
            OnAppearing();
            await base.Start();
        }

        /// <summary>
        /// Called by the screen each time it appears, so the values picked on the log level and
        /// run mode screens show when the user comes back.
        /// </summary>
        public void OnAppearing()
        {
            OnPropertyChanged(nameof(RunMode));
            OnPropertyChanged(nameof(LogLevel));
            OnPropertyChanged(nameof(AllowedToChange));
            OnPropertyChanged(nameof(IsShakeToLogEnabled));
        }

        /// <summary>
        /// Asks the user (with a comment box) and sends the log if they agree.
        /// </summary>
        private async Task SendLog()
        {
            if (_appCenterLogging == null)
            {
                _appCenterLogging = RENNONORLocator.Instance.Resolve<IAppCenterLogging>();
            }
            await _appCenterLogging.AskSendLog(string.Empty);
        }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        public string RunMode => GlobalState.Instance.RunMode.LocalizedName();

        public string LogLevel => Logger.String(Logger.Instance.Level);

        /// <summary>
        /// False in staging and development modes, which fix the log level at TRACE and keep
        /// shake-to-log on.
        /// </summary>
        public bool AllowedToChange => !GlobalState.Instance.RunMode.IsStagingOrDevelopmentMode();

        /// <summary>
        /// Stored, applied to the logger and to the accelerometer at once.
        /// </summary>
        public bool IsShakeToLogEnabled
        {
            get => Logger.Instance.IsShakeToLogEnabled;
            set
            {
                if (Logger.Instance.IsShakeToLogEnabled == value)
                {
                    return;
                }
                Logger.Instance.IsShakeToLogEnabled = value;
                _persistentState.StoreIsShakeToLogEnabled(value);
                _shakeToLog.EnableShakeToLog(value);
                OnPropertyChanged(nameof(IsShakeToLogEnabled));
            }
        }

        public ICommand SendClickedCommand => _sendClickedCommand ?? (_sendClickedCommand = new Command(async () => await SendLog()));

        public ICommand LogLevelClickedCommand => _logLevelClickedCommand ?? (_logLevelClickedCommand = new Command(async () =>
            await MobileNavigation.NavigateToAsync<LogLevelViewModel.LogLevelViewModel>()));

        public ICommand RunModeClickedCommand => _runModeClickedCommand ?? (_runModeClickedCommand = new Command(async () =>
            await MobileNavigation.NavigateToAsync<RunModeViewModel.RunModeViewModel>()));

        public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command(() => NavigateToPreviousScreen()));
    }
}
