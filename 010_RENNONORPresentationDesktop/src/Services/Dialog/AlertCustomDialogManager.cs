using System;
using System.Windows.Input;
using RENNONOR.Core.ViewModel;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.Services.Dialog
{
    /// <summary>
    /// State of the alert with title, subtitle, description, image and one button (the warning
    /// before a firmware update), which a page binds to this object. The button closes the alert
    /// and runs the update action.
    /// </summary>
    public class AlertCustomDialogManager : NotifyPropertyChanged, IAlertCustomDialog
    {
        bool _isAlertCustomDialogVisible;
        Action<bool> _updateAction;
        Action<bool> _easterEggsAction;
        ICommand _updateClickedCommand;
        ICommand _easterEggsClickedCommand;

        public Action<bool> ShowAction { get; set; }

        public bool IsAlertCustomDialogVisible
        {
            get => _isAlertCustomDialogVisible;
            set
            {
                if (_isAlertCustomDialogVisible != value)
                {
                    _isAlertCustomDialogVisible = value;
                    OnPropertyChanged();
                }
            }
        }

        public string Title { get; private set; }
        public string Subtitle { get; private set; }
        public string Description { get; private set; }
        public string ImageSource { get; private set; }
        public string ButtonText { get; private set; }

        public void BuildAlertCustomDialog(string title, string subtitle, string description, string imageSource, string buttonText, Action<bool> updateAction, Action<bool> easterEggsAction = null)
        {
            Clear();
            Title = title;
            Subtitle = subtitle;
            Description = description;
            ImageSource = imageSource;
            ButtonText = buttonText;
            _updateAction = updateAction;
            _easterEggsAction = easterEggsAction;
            OnPropertyChanged(null);
        }

        public void Show()
        {
            IsAlertCustomDialogVisible = true;
            ShowAction?.Invoke(true);
        }

        public void Close()
        {
            IsAlertCustomDialogVisible = false;
            ShowAction?.Invoke(false);
        }

        public void Clear()
        {
            _updateAction = null;
            _easterEggsAction = null;
        }

        public ICommand UpdateClickedCommand => _updateClickedCommand ??= new Command(() =>
        {
            var action = _updateAction;
            Close();
            action?.Invoke(true);
        });

        public ICommand EasterEggsClickedCommand => _easterEggsClickedCommand ??= new Command(() => _easterEggsAction?.Invoke(true));
    }
}
