using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Listeners;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.ViewModel.Utilities;

namespace RENNONOR.Presentation.Mobile.ViewModel.FeedbackViewModel
{
    public class FeedbackTypesViewModel : MobileBaseViewModel, IPresetSettingsListener<FEEDBACK_TYPE_MODE>
    {
        public FEEDBACK_TYPE_MODE PresetMode { get; set; }

        private Option<FEEDBACK_TYPE_MODE> _optionMode;

        public FeedbackTypesViewModel()
        {
            Title = Localized.FeedbackType.ToUpper();
            PresetModeList = new ObservableCollection<Option<FEEDBACK_TYPE_MODE>>();
            SetPresetModeList();
        }
        public Option<FEEDBACK_TYPE_MODE> OptionMode
        {
            get => _optionMode;
            set
            {
                _optionMode = value;
                OnPropertyChanged("OptionMode");
            }
        }

        public override async Task Start()
        {
            await Task.FromResult(true);
        }

        private Option<FEEDBACK_TYPE_MODE> GetSelectedFeedbackType()
        {
            try
            {
                if (OptionMode == null)
                {
                    return null;
                }
                return PresetModeList.FirstOrDefault(pa => pa.Type == OptionMode.Type);
            }
            catch (NullReferenceException)
            {
                return null;
            }
        }

        private void AddAllFeedbackTypes(List<FEEDBACK_TYPE_MODE> allfeedbackTypes)
        {
            var typeOptionList = new List<Option<FEEDBACK_TYPE_MODE>>();
            foreach (var feedbackType in allfeedbackTypes)
            {
                var typeOption = CreateFeebackTypeOption(feedbackType);
                typeOptionList.Add(typeOption);
            }
            PresetModeList = new ObservableCollection<Option<FEEDBACK_TYPE_MODE>>(typeOptionList);
        }
        private Option<FEEDBACK_TYPE_MODE> CreateFeebackTypeOption(FEEDBACK_TYPE_MODE type)
        {
            return new Option<FEEDBACK_TYPE_MODE>()
            {
                Type = type,
                CanBeDeleted = false,
                Name = Utilities.Utilities.LocalizedName(type)
            };
        }
        public void SetPresetModeList()
        {
            if (PresetModeList.Count == 0)
            {
                AddAllFeedbackTypes(Utilities.Utilities.GetAllFeedbackTypes);
            }
            else if (OptionMode != null)
            {
                OptionMode.IsSelected = false;
            }

            var previousSelectedMode = GetSelectedFeedbackType();
            if (previousSelectedMode == null)
            {
                return;
            }

            previousSelectedMode.IsSelected = true;
            OptionMode = previousSelectedMode;
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
        }
        public void OnPresetModeChanged(FEEDBACK_TYPE_MODE mode)
        {
        }
        public void OnPresetModeChanged(Option<FEEDBACK_TYPE_MODE> mode)
        {
            if (OptionMode == null)
            {
                OptionMode = mode;
            }
            OptionMode.IsSelected = false;
            OptionMode = mode;
            PresetMode = OptionMode.Type;
            OptionMode.IsSelected = true;
            MessagingCenter.Send(this, "MESSAGING_FEEDBACK_TYPE", Utilities.Utilities.LocalizedName(OptionMode.Type));
        }
        public void OnPresetModeEdited(Option<FEEDBACK_TYPE_MODE> mode)
        {
        }

        private string _title;
        private ObservableCollection<Option<FEEDBACK_TYPE_MODE>> _feedbackTypeModeList;
        private ICommand _backClickedCommand;
        private ICommand _presetClickedCommand;

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }
        public ObservableCollection<Option<FEEDBACK_TYPE_MODE>> PresetModeList
        {
            get => _feedbackTypeModeList;
            set
            {
                _feedbackTypeModeList = value;
                OnPropertyChanged("PresetModeList");
            }
        }
        public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command(() => NavigateToPreviousScreen()));

        public ICommand PresetClickedCommand => _presetClickedCommand ?? (_presetClickedCommand = new Command<Option<FEEDBACK_TYPE_MODE>>(
                                                         args =>
                                                         {
                                                             OnPresetModeChanged(args);
                                                         }));
    }
}
