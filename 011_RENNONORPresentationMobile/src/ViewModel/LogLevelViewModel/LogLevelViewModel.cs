using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.Storage;
using RENNONOR.Presentation.Mobile.Localization;

namespace RENNONOR.Presentation.Mobile.ViewModel.LogLevelViewModel
{
    /// <summary>
    /// Picks the logger's level from the diagnostics screen. A pick is applied to the logger at
    /// once and stored, so later launches and loads use it too.
    /// </summary>
    public class LogLevelViewModel : MobileBaseViewModel, IPresetSettingsListener<LoggerLevel>
    {
        private IPersistentState _persistentState;

        private string _title;
        private LoggerLevel _presetMode;
        private Option<LoggerLevel> _optionMode;
        private ObservableCollection<Option<LoggerLevel>> _presetModeList;
        private ICommand _backClickedCommand;
        private ICommand _presetClickedCommand;

        public LogLevelViewModel()
        {
            _persistentState = RENNONORLocator.Instance.Resolve<IPersistentState>();
            Title = Localized.LogLevel.ToUpper();
            PresetModeList = new ObservableCollection<Option<LoggerLevel>>();
        }

        /// <summary>
        /// Marks the logger's current level each time the screen is shown.
        /// </summary>
        public override async Task Start()
        {
            SetPresetModeList();
            await Task.FromResult(true);
        }

        public void SetPresetModeList()
        {
            if (PresetModeList.Count == 0)
            {
                PresetModeList = new ObservableCollection<Option<LoggerLevel>>(Logger.AllLogLevels.Select(level => new Option<LoggerLevel>(level)
                {
                    Name = Logger.String(level),
                    CanBeDeleted = false
                }));
            }

            if (OptionMode != null)
            {
                OptionMode.IsSelected = false;
            }

            OptionMode = PresetModeList.FirstOrDefault(option => option.Type == Logger.Instance.Level);
            if (OptionMode == null)
            {
                return;
            }
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
        }

        public void OnPresetModeChanged(LoggerLevel mode)
        {
            Logger.Instance.Level = mode;
            _persistentState.StoreLogLevel(mode);
            Logger.I($"Log level: {Logger.String(mode)}");
        }

        public void OnPresetModeChanged(Option<LoggerLevel> mode)
        {
            if (OptionMode != null)
            {
                OptionMode.IsSelected = false;
            }
            OptionMode = mode;
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
            OnPresetModeChanged(mode.Type);
        }

        public void OnPresetModeEdited(Option<LoggerLevel> mode)
        {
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

        public LoggerLevel PresetMode
        {
            get => _presetMode;
            set
            {
                _presetMode = value;
                OnPropertyChanged(nameof(PresetMode));
            }
        }

        public Option<LoggerLevel> OptionMode
        {
            get => _optionMode;
            set
            {
                _optionMode = value;
                OnPropertyChanged(nameof(OptionMode));
            }
        }

        public ObservableCollection<Option<LoggerLevel>> PresetModeList
        {
            get => _presetModeList;
            set
            {
                _presetModeList = value;
                OnPropertyChanged(nameof(PresetModeList));
            }
        }

        public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command(() => NavigateToPreviousScreen()));

        public ICommand PresetClickedCommand => _presetClickedCommand ?? (_presetClickedCommand = new Command<Option<LoggerLevel>>(args => OnPresetModeChanged(args)));
    }
}
