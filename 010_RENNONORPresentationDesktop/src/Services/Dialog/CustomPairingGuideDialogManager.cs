using System;
using System.Windows.Input;
using RENNONOR.Core.ViewModel;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.Services.Dialog
{
    /// <summary>
    /// State of the pairing guide dialog (View/Dialogs/Halo/PairingGuideDialog), which a page binds
    /// to this object. BuildPairingGuideDialog sets what the close button and the description tap do;
    /// Show and Close switch the dialog on and off, through ShowAction as well when the page gave one.
    /// </summary>
    public class CustomPairingGuideDialogManager : NotifyPropertyChanged, ICustomPairingGuideDialog
    {
        bool _isPairingGuideDialogVisible;
        Action<bool> _closeAction;
        Action<bool> _easterEggsAction;
        ICommand _closeClickedCommand;
        ICommand _easterEggsClickedCommand;

        public Action<bool> ShowAction { get; set; }

        public bool IsPairingGuideDialogVisible
        {
            get => _isPairingGuideDialogVisible;
            set
            {
                if (_isPairingGuideDialogVisible != value)
                {
                    _isPairingGuideDialogVisible = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Replaces the actions of an earlier build; a null easterEggsAction leaves the tap doing
        /// nothing.
        /// </summary>
        public void BuildPairingGuideDialog(Action<bool> closeAction, Action<bool> easterEggsAction = null)
        {
            Clear();
            _closeAction = closeAction;
            _easterEggsAction = easterEggsAction;
        }

        public void Show()
        {
            IsPairingGuideDialogVisible = true;
            ShowAction?.Invoke(true);
        }

        /// <summary>
        /// Hides the dialog; its actions stay until the next build or Clear.
        /// </summary>
        public void Close()
        {
            IsPairingGuideDialogVisible = false;
            ShowAction?.Invoke(false);
        }

        public void Clear()
        {
            _closeAction = null;
            _easterEggsAction = null;
        }

        public ICommand CloseClickedCommand => _closeClickedCommand ??= new Command(() => _closeAction?.Invoke(true));

        public ICommand EasterEggsClickedCommand => _easterEggsClickedCommand ??= new Command(() => _easterEggsAction?.Invoke(true));
    }
}
