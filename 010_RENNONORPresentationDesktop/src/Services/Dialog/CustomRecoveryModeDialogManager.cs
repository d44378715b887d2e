using System;
using System.Windows.Input;
using RENNONOR.Core.ViewModel;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.Services.Dialog
{
    /// <summary>
    /// State of the recovery mode dialog (View/Dialogs/Halo/RecoveryModeDialog), which a page binds
    /// to this object: whether the transmitter or the receiver is in recovery mode, and what "try
    /// again" and the description tap do.
    /// </summary>
    public class CustomRecoveryModeDialogManager : NotifyPropertyChanged, ICustomRecoveryModeDialog
    {
        bool _isRecoveryModeDialogVisible;
        bool _isTransmitter;
        Action<bool> _tryAgainAction;
        Action<bool> _easterEggsAction;
        ICommand _tryAgainClickedCommand;
        ICommand _easterEggsClickedCommand;

        public Action<bool> ShowAction { get; set; }

        public bool IsRecoveryModeDialogVisible
        {
            get => _isRecoveryModeDialogVisible;
            set
            {
                if (_isRecoveryModeDialogVisible != value)
                {
                    _isRecoveryModeDialogVisible = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsTransmitter
        {
            get => _isTransmitter;
            set
            {
                if (_isTransmitter != value)
                {
                    _isTransmitter = value;
                    OnPropertyChanged();
                }
            }
        }

        public void BuildRecoveryModeDialog(bool isTransmitter, Action<bool> tryAgainAction, Action<bool> easterEggsAction = null)
        {
            Clear();
            IsTransmitter = isTransmitter;
            _tryAgainAction = tryAgainAction;
            _easterEggsAction = easterEggsAction;
        }

        public void Show()
        {
            IsRecoveryModeDialogVisible = true;
            ShowAction?.Invoke(true);
        }

        public void Close()
        {
            IsRecoveryModeDialogVisible = false;
            ShowAction?.Invoke(false);
        }

        public void Clear()
        {
            _tryAgainAction = null;
            _easterEggsAction = null;
        }

        public ICommand TryAgainClickedCommand => _tryAgainClickedCommand ??= new Command(() => _tryAgainAction?.Invoke(IsTransmitter));

        public ICommand EasterEggsClickedCommand => _easterEggsClickedCommand ??= new Command(() => _easterEggsAction?.Invoke(IsTransmitter));
    }
}
