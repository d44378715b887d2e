using System;
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using RENNONOR.Presentation.Mobile.ViewModel.Dialogs;
using Xamarin.Forms.Xaml;

namespace RENNONOR.Presentation.Mobile.View.Dialogs
{
    /// <summary>
    /// The alert popup CustomAlertDialogManager reuses for every alert: what it sets here goes to the
    /// dialog's view model, which the page is bound to and which runs the buttons.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlertSwitchDialog : PopupPage
    {
        private readonly AlertSwitchDialogViewModel _viewModel = new AlertSwitchDialogViewModel();

        public AlertSwitchDialog()
        {
            InitializeComponent();
            BindingContext = _viewModel;
        }

        public string TitleLabel { get => _viewModel.TitleLabel; set => _viewModel.TitleLabel = value; }
        public string BodyLabel { get => _viewModel.BodyLabel; set => _viewModel.BodyLabel = value; }
        public string CheckboxLabel { get => _viewModel.CheckboxLabel; set => _viewModel.CheckboxLabel = value; }
        public string ButtonOkLabel { get => _viewModel.ButtonOkLabel; set => _viewModel.ButtonOkLabel = value; }
        public string ButtonCancelLabel { get => _viewModel.ButtonCancelLabel; set => _viewModel.ButtonCancelLabel = value; }
        public string InputDescriptionLabel { get => _viewModel.InputDescriptionLabel; set => _viewModel.InputDescriptionLabel = value; }
        public string EntryText { get => _viewModel.EntryText; set => _viewModel.EntryText = value; }
        public string EntryPlaceholderLabel { get => _viewModel.EntryPlaceholder; set => _viewModel.EntryPlaceholder = value; }

        public bool IsOkButtonVisible { get => _viewModel.IsOkButtonVisible; set => _viewModel.IsOkButtonVisible = value; }
        public bool IsCancelButtonVisible { get => _viewModel.IsCancelButtonVisible; set => _viewModel.IsCancelButtonVisible = value; }
        public bool IsCheckboxVisible { get => _viewModel.IsCheckboxVisible; set => _viewModel.IsCheckboxVisible = value; }
        public bool IsInputVisible { get => _viewModel.IsInputVisible; set => _viewModel.IsInputVisible = value; }
        public bool IsEntryVisible { get => _viewModel.IsEntryVisible; set => _viewModel.IsEntryVisible = value; }

        public Action CloseAction { get => _viewModel.CloseAction; set => _viewModel.CloseAction = value; }
        public Action<bool> OkAction { get => _viewModel.OkAction; set => _viewModel.OkAction = value; }
        public Action<bool> CancelAction { get => _viewModel.CancelAction; set => _viewModel.CancelAction = value; }
        public Action<bool> BodyAction { get => _viewModel.BodyAction; set => _viewModel.BodyAction = value; }
        public Action<(bool success, string selectedInput)> OkActionTuple { get => _viewModel.OkActionTuple; set => _viewModel.OkActionTuple = value; }

        /// <summary>
        /// Runs instead of the plain close when the back button is pressed over the dialog.
        /// </summary>
        public Action<bool> BackButtonBehavior { get; set; }

        /// <summary>
        /// Readies the reused dialog for showing: its buttons answer again (a click blocks them until
        /// the next show), nothing is ticked and the comment box is empty.
        /// </summary>
        public void InitAlertDialog()
        {
            _viewModel.ButtonsBlocked = false;
            _viewModel.Checked = false;
            _viewModel.InputTextLabel = string.Empty;
        }

        /// <summary>
        /// True while the dialog is on the popup stack.
        /// </summary>
        public new bool IsVisible()
        {
            return PopupNavigation.Instance.PopupStack.Contains(this);
        }

        protected override bool OnBackButtonPressed()
        {
            if (BackButtonBehavior == null)
            {
                return base.OnBackButtonPressed();
            }

            BackButtonBehavior(_viewModel.Checked);
            return true;
        }
    }
}
