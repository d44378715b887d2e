using System.Collections.Generic;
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
using RENNONOR.Core.Utilities;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.Services.ShakeToLog;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;

namespace RENNONOR.Presentation.Mobile.ViewModel.RunModeViewModel
{
    /// <summary>
    /// Picks the app's run mode from the diagnostics screen. A pick is applied to GlobalState at
    /// once and stored, so the next launch starts in it.
    /// </summary>
    public class RunModeViewModel : MobileBaseViewModel, IPresetSettingsListener<RUN_MODE>
    {
        /// <summary>
        /// The modes the mobile apps name (RUN_MODE.LocalizedName).
        /// </summary>
        private static readonly List<RUN_MODE> RUN_MODES = new List<RUN_MODE> { RUN_MODE.PRODUCTION, RUN_MODE.STAGING, RUN_MODE.DEVELOPMENT };

        private IPersistentState _persistentState;

        private string _title;
        private RUN_MODE _presetMode;
        private Option<RUN_MODE> _optionMode;
        private ObservableCollection<Option<RUN_MODE>> _presetModeList;
        private ICommand _backClickedCommand;
        private ICommand _presetClickedCommand;

        public RunModeViewModel()
        {
            _persistentState = RENNONORLocator.Instance.Resolve<IPersistentState>();
            Title = Localized.RunMode.ToUpper();
            PresetModeList = new ObservableCollection<Option<RUN_MODE>>();
        }

        /// <summary>
        /// Marks the current run mode each time the screen is shown.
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
                PresetModeList = new ObservableCollection<Option<RUN_MODE>>(RUN_MODES.Select(mode => new Option<RUN_MODE>(mode)
                {
                    Name = mode.LocalizedName(),
                    CanBeDeleted = false
                }));
            }

            if (OptionMode != null)
            {
                OptionMode.IsSelected = false;
            }

            OptionMode = PresetModeList.FirstOrDefault(option => option.Type == GlobalState.Instance.RunMode);
            if (OptionMode == null)
            {
                return;
            }
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
        }

        /// <summary>
        /// Sets and stores the mode, then applies to the logger what the app applies at start and
        /// after a load: staging and development trace everything with shake-to-log on; the other
        /// modes use the stored log level and shake-to-log choice.
        /// </summary>
        public void OnPresetModeChanged(RUN_MODE mode)
        {
            GlobalState.Instance.RunMode = mode;
            _persistentState.StoreRunMode(mode);
            Logger.I($"Run mode: {mode}");

            bool isStagingOrDevelopment = mode.IsStagingOrDevelopmentMode();
            Logger.Instance.Level = isStagingOrDevelopment ? LoggerLevel.TRACE : (_persistentState.GetLogLevel() ?? LoggerLevel.Default);
            Logger.Instance.IsShakeToLogEnabled = isStagingOrDevelopment || (_persistentState.GetIsShakeToLogEnabled() ?? false);
            RENNONORLocator.Instance.Resolve<IShakeToLog>().EnableShakeToLog(Logger.Instance.IsShakeToLogEnabled);
        }

        public void OnPresetModeChanged(Option<RUN_MODE> mode)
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

        public void OnPresetModeEdited(Option<RUN_MODE> mode)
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

        public RUN_MODE PresetMode
        {
            get => _presetMode;
            set
            {
                _presetMode = value;
                OnPropertyChanged(nameof(PresetMode));
            }
        }

        public Option<RUN_MODE> OptionMode
        {
            get => _optionMode;
            set
            {
                _optionMode = value;
                OnPropertyChanged(nameof(OptionMode));
            }
        }

        public ObservableCollection<Option<RUN_MODE>> PresetModeList
        {
            get => _presetModeList;
            set
            {
                _presetModeList = value;
                OnPropertyChanged(nameof(PresetModeList));
            }
        }

        public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command(() => NavigateToPreviousScreen()));

        public ICommand PresetClickedCommand => _presetClickedCommand ?? (_presetClickedCommand = new Command<Option<RUN_MODE>>(args => OnPresetModeChanged(args)));
    }
}
