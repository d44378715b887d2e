using System;
using System.Windows.Input;
using System.Threading.Tasks;
using RENNONOR.Core.Locator;
using RENNONOR.Core.ViewModel;
using RENNONOR.Presentation.Mobile.Services.Navigation;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.ViewModel.Dialogs
{
    public class AlertSwitchDialogViewModel : NotifyPropertyChanged
    {
        #region MembersAndProps
        public bool ButtonsBlocked;
        private string _titleLabel = "default";
        private string _bodyLabel;
        private string _checkboxLabel;
        private string _buttonOkLabel;
        private string _buttonCancelLabel;
        private string _inputTextLabel;
        private string _entryText;
        private string _inputDescriptionLabel;
        private string _entryPlaceholder;
        private int _dialogHeight;
        private bool _checked;
        private bool _isOkButtonVisible;
        private bool _isCloseButtonVisible;
        private bool _isCancelButtonVisible;
        private bool _isCheckboxVisible;
        private bool _isInputVisible;
        private bool _isEntryVisible;
        protected IMobileNavigationService Navigation { get; private set; }
        public Action CloseAction { get; set; }
        public Action<bool> OkAction { get; set; }
        public Action<bool> BodyAction { get; set; }
        public Action<bool> CancelAction { get; set; }
        public Action<(bool success, string selectedInput)> OkActionTuple { get; set; }

        public string TitleLabel
        {
            get { return _titleLabel; }
            set { 
                _titleLabel = value;
                OnPropertyChanged();    
            }
        }

        public string BodyLabel
        {
            get { return _bodyLabel; }
            set { 
                _bodyLabel = value;
                OnPropertyChanged();    
            }
        }

        public string CheckboxLabel
        {
            get { return _checkboxLabel; }
            set { 
                _checkboxLabel = value;
                OnPropertyChanged();    
            }
        }

        public string ButtonOkLabel
        {
            get { return _buttonOkLabel; }
            set { 
                _buttonOkLabel = value;
                OnPropertyChanged();    
            }
        }

        public string ButtonCancelLabel
        {
            get { return _buttonCancelLabel; }
            set { 
                _buttonCancelLabel = value;
                OnPropertyChanged();    
            }
        }

        public string InputTextLabel
        {
            get { return _inputTextLabel; }
            set { 
                _inputTextLabel = value;
                OnPropertyChanged();    
            }
        }

        public string EntryText
        {
            get { return _entryText; }
            set { 
                _entryText = value;
                OnPropertyChanged();    
            }
        }

        public string InputDescriptionLabel
        {
            get { return _inputDescriptionLabel; }
            set { 
                _inputDescriptionLabel = value;
                OnPropertyChanged();    
            }
        }

        public string EntryPlaceholder
        {
            get { return _entryPlaceholder; }
            set { 
                _entryPlaceholder = value;
                OnPropertyChanged();    
            }
        }

        public int DialogHeight
        {
            get { return _dialogHeight; }
            set { 
                _dialogHeight = value;
                OnPropertyChanged();    
            }
        }

        public bool Checked
        {
            get { return _checked; }
            set { 
                _checked = value;
                OnPropertyChanged();    
            }
        }

        public bool IsOkButtonVisible
        {
            get { return _isOkButtonVisible; }
            set { 
                _isOkButtonVisible = value;
                OnPropertyChanged();    
            }
        }

        public bool IsCloseButtonVisible
        {
            get { return _isCloseButtonVisible; }
            set { 
                _isCloseButtonVisible = value;
                OnPropertyChanged();    
            }
        }

        public bool IsCancelButtonVisible
        {
            get { return _isCancelButtonVisible; }
            set { 
                _isCancelButtonVisible = value;
                OnPropertyChanged();    
            }
        }

        public bool IsCheckboxVisible
        {
            get { return _isCheckboxVisible; }
            set { 
                _isCheckboxVisible = value;
                OnPropertyChanged();    
            }
        }

        public bool IsInputVisible
        {
            get { return _isInputVisible; }
            set { 
                _isInputVisible = value;
                OnPropertyChanged();    
            }
        }

        public bool IsEntryVisible
        {
            get { return _isEntryVisible; }
            set { 
                _isEntryVisible = value;
                OnPropertyChanged();    
            }
        }
        #endregion

        #region Commands

        private ICommand _closeClickedCommand;
        public ICommand CloseClickedCommand {
            get
            {
                return _closeClickedCommand ?? (_closeClickedCommand = new Command(async () =>
                {
                    await (CloseClicked());
                }));
            }
        }

        private ICommand _okButtonClickedCommand;
        public ICommand OkButtonClickedCommand {
            get
            {
                return _okButtonClickedCommand ?? (_okButtonClickedCommand = new Command(async () =>
                                                                             {
                    await OkButtonClicked();
                                                                             }));
            }
        }

        private ICommand _bodyLabelClickedCommand;
        public ICommand BodyLabelClickedCommand {
            get
            {
                return _bodyLabelClickedCommand ?? (_bodyLabelClickedCommand = new Command(() =>
                {
                    BodyLabelClicked();
                }));
            }
        }

        private ICommand _cancelButtonClickedCommand;
        public ICommand CancelButtonClickedCommand {
            get
            {
                return _cancelButtonClickedCommand ?? (_cancelButtonClickedCommand = new Command(async () =>
                                                                                    {
                    await CancelButtonClicked();
                                                                                    }));
            }
        }

        #endregion

        public AlertSwitchDialogViewModel()
        {
            
        }

        private async Task CloseClicked()
        {
            if (ButtonsBlocked)
            {
                return;
            }
            ButtonsBlocked = true;
            if (Navigation == null)
            {
                Navigation = RENNONORLocator.Instance.Resolve<IMobileNavigationService>();
            }
            await Navigation.PopAlertDialogAsync();
            CloseAction?.Invoke();
        }

        private async Task OkButtonClicked()
        {
            if (ButtonsBlocked)
            {
                return;
            }
            ButtonsBlocked = true;
            if (Navigation == null)
            {
                Navigation = RENNONORLocator.Instance.Resolve<IMobileNavigationService>();
            }
            await Navigation.PopAlertDialogAsync();
            if (IsInputVisible)
            {
                OkActionTuple?.Invoke((true, InputTextLabel));
            }
            else if (IsEntryVisible)
            {
                OkActionTuple?.Invoke((true, EntryText?.Trim()));
            }
            else
            {
                OkAction?.Invoke(Checked);
            }
        }

        private void BodyLabelClicked()
        {
            BodyAction?.Invoke(true);
        }

        private async Task CancelButtonClicked()
        {
            if (ButtonsBlocked)
            {
                return;
            }
            ButtonsBlocked = true;
            CancelAction?.Invoke(Checked);
            if (Navigation == null)
            {
                Navigation = RENNONORLocator.Instance.Resolve<IMobileNavigationService>();
            }
            await Navigation.PopAlertDialogAsync();
        }
    }
}
