using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using RENNONOR.Core.Products;
using RENNONOR.Core.ViewModel;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.Services.Dialog
{
    /// <summary>
    /// State of an alert dialog (View/Dialogs/AlertDialog), which a page binds to this object. Each
    /// build replaces the texts and actions of the one before; a button closes the dialog, then
    /// runs its action (OK hands the typed text to the input dialog's action, true to the others).
    /// </summary>
    public class CustomAlertDialogManager : NotifyPropertyChanged, ICustomAlertDialog
    {
        bool _isAlertDialogVisible, _isSecondaryButtonVisible, _isTextAreaTxtVisible, _isInputTxtVisible;
        string _okTxt, _secondaryTxt, _headerTxt, _bodyTxt, _captionTxt, _inputTxtPlaceholder, _inputTxt;
        List<ReleaseNoteRow> _textAreaTxt;
        Action _okAction;
        Action<bool> _secondaryAction, _easterEggsAction;
        ICommand _okClickedCommand, _secondaryClickedCommand, _easterEggsClickedCommand;

        public Action<bool> ShowAction { get; set; }

        public void BuildSimpleDialog(string headerTxt, string bodyTxt, string okTxt, List<ReleaseNoteRow> textAreaTxt = null, Action<bool> okAction = null, string secondaryTxt = null, Action<bool> secondaryAction = null, Action<bool> easterEggsAction = null, string captionTxt = null)
        {
            Build(headerTxt, bodyTxt, okTxt, textAreaTxt, secondaryTxt, secondaryAction, easterEggsAction, captionTxt);
            _okAction = () => okAction?.Invoke(true);
        }

        public void BuildTextAreaSimpleDialog(string headerTxt, string bodyTxt, string okTxt, Action<object> okAction, List<ReleaseNoteRow> textAreaTxt = null, string secondaryTxt = null, Action<bool> secondaryAction = null, Action<bool> easterEggsAction = null)
        {
            Build(headerTxt, bodyTxt, okTxt, textAreaTxt, secondaryTxt, secondaryAction, easterEggsAction, null);
            _okAction = () => okAction?.Invoke(true);
        }

        public void BuildSimpleDialog(string headerTxt, string okTxt, string inputTxt, string inputTxtPlaceholder, Action<string> okAction, List<ReleaseNoteRow> textAreaTxt = null, string secondaryTxt = null, Action<bool> secondaryAction = null, Action<bool> easterEggsAction = null)
        {
            Build(headerTxt, null, okTxt, textAreaTxt, secondaryTxt, secondaryAction, easterEggsAction, null);
            InputTxt = inputTxt;
            InputTxtPlaceholder = inputTxtPlaceholder;
            IsInputTxtVisible = true;
            _okAction = () => okAction?.Invoke(InputTxt);
        }

        void Build(string headerTxt, string bodyTxt, string okTxt, List<ReleaseNoteRow> textAreaTxt, string secondaryTxt, Action<bool> secondaryAction, Action<bool> easterEggsAction, string captionTxt)
        {
            Clear();
            HeaderTxt = headerTxt;
            BodyTxt = bodyTxt;
            CaptionTxt = captionTxt;
            OkTxt = okTxt;
            SecondaryTxt = secondaryTxt;
            IsSecondaryButtonVisible = !string.IsNullOrEmpty(secondaryTxt);
            TextAreaTxt = textAreaTxt;
            IsTextAreaTxtVisible = textAreaTxt != null;
            InputTxt = null;
            InputTxtPlaceholder = null;
            IsInputTxtVisible = false;
            _secondaryAction = secondaryAction;
            _easterEggsAction = easterEggsAction;
        }

        public void Show()
        {
            IsAlertDialogVisible = true;
            ShowAction?.Invoke(true);
        }

        public void Close()
        {
            IsAlertDialogVisible = false;
            ShowAction?.Invoke(false);
        }

        public void Clear()
        {
            _okAction = null;
            _secondaryAction = null;
            _easterEggsAction = null;
        }

        public ICommand OkClickedCommand => _okClickedCommand ??= new Command(() => Clicked(_okAction));

        public ICommand SecondaryClickedCommand => _secondaryClickedCommand ??= new Command(() =>
        {
            var action = _secondaryAction;
            Clicked(() => action?.Invoke(true));
        });

        public ICommand EasterEggsClickedCommand => _easterEggsClickedCommand ??= new Command(() => _easterEggsAction?.Invoke(true));

        // Closes first: the action may build and show this dialog anew.
        void Clicked(Action action)
        {
            Close();
            action?.Invoke();
        }

        public bool IsAlertDialogVisible { get => _isAlertDialogVisible; set => Set(ref _isAlertDialogVisible, value); }
        public bool IsSecondaryButtonVisible { get => _isSecondaryButtonVisible; set => Set(ref _isSecondaryButtonVisible, value); }
        public string OkTxt { get => _okTxt; set => Set(ref _okTxt, value); }
        public string SecondaryTxt { get => _secondaryTxt; set => Set(ref _secondaryTxt, value); }
        public string HeaderTxt { get => _headerTxt; set => Set(ref _headerTxt, value); }
        public string BodyTxt { get => _bodyTxt; set => Set(ref _bodyTxt, value); }
        public string CaptionTxt { get => _captionTxt; set => Set(ref _captionTxt, value); }
        public bool IsTextAreaTxtVisible { get => _isTextAreaTxtVisible; set => Set(ref _isTextAreaTxtVisible, value); }
        public List<ReleaseNoteRow> TextAreaTxt { get => _textAreaTxt; set => Set(ref _textAreaTxt, value); }
        public string InputTxtPlaceholder { get => _inputTxtPlaceholder; set => Set(ref _inputTxtPlaceholder, value); }
        public string InputTxt { get => _inputTxt; set => Set(ref _inputTxt, value); }
        public bool IsInputTxtVisible { get => _isInputTxtVisible; set => Set(ref _isInputTxtVisible, value); }

        void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            OnPropertyChanged(propertyName);
        }
    }
}
