using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Core.Storage;

namespace RENNONOR.Presentation.Mobile.ViewModel.PresetPicker
{
    /// <summary>
    /// A diagnostics list screen that picks one value (log level, run mode): the list is built once,
    /// the current value is marked each time the screen is shown, and a pick is applied at once.
    /// </summary>
    public abstract class PresetPickerViewModel<T> : MobileBaseViewModel, IPresetSettingsListener<T>
    {
        protected IPersistentState _persistentState;

        private string _title;
        private T _presetMode;
        private Option<T> _optionMode;
        private ObservableCollection<Option<T>> _presetModeList;
        private ICommand _backClickedCommand;
        private ICommand _presetClickedCommand;

        protected PresetPickerViewModel(string title)
        {
            _persistentState = RENNONORLocator.Instance.Resolve<IPersistentState>();
            Title = title;
            PresetModeList = new ObservableCollection<Option<T>>();
        }

        /// <summary>
        /// The values listed, in order.
        /// </summary>
        protected abstract IEnumerable<T> Values { get; }

        /// <summary>
        /// The value in force now, marked on the list.
        /// </summary>
        protected abstract T Current { get; }

        protected abstract string NameOf(T value);

        /// <summary>
        /// Applies and stores a picked value.
        /// </summary>
        public abstract void OnPresetModeChanged(T mode);

        /// <summary>
        /// Marks the current value each time the screen is shown.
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
                PresetModeList = new ObservableCollection<Option<T>>(Values.Select(value => new Option<T>(value)
                {
                    Name = NameOf(value),
                    CanBeDeleted = false
                }));
            }

            if (OptionMode != null)
            {
                OptionMode.IsSelected = false;
            }

            OptionMode = PresetModeList.FirstOrDefault(option => EqualityComparer<T>.Default.Equals(option.Type, Current));
            if (OptionMode == null)
            {
                return;
            }
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
        }

        public void OnPresetModeChanged(Option<T> mode)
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

        public void OnPresetModeEdited(Option<T> mode)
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

        public T PresetMode
        {
            get => _presetMode;
            set
            {
                _presetMode = value;
                OnPropertyChanged(nameof(PresetMode));
            }
        }

        public Option<T> OptionMode
        {
            get => _optionMode;
            set
            {
                _optionMode = value;
                OnPropertyChanged(nameof(OptionMode));
            }
        }

        public ObservableCollection<Option<T>> PresetModeList
        {
            get => _presetModeList;
            set
            {
                _presetModeList = value;
                OnPropertyChanged(nameof(PresetModeList));
            }
        }

        public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command(() => NavigateToPreviousScreen()));

        public ICommand PresetClickedCommand => _presetClickedCommand ?? (_presetClickedCommand = new Command<Option<T>>(args => OnPresetModeChanged(args)));
    }
}
