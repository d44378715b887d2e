/*
 * Drives a single shared AlertSwitchDialog, created on first use and reused for every kind of
 * dialog. Each Build method first clears the previous callbacks. It then sets the labels, chooses
 * which of the checkbox, input, entry and buttons are visible, and attaches the new callbacks.
 * Show pushes the configured dialog through the navigation service and Close pops it. A Build call
 * must come before Show, since Show uses the dialog without a null check. Services come lazily
 * from the locator and are cached in fields, and the rate flow chains BuildRateOptionDialog to
 * RateAppDialog or PosposeRateApp.
 */
using System;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Locator;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Presentation.Mobile.Services.Navigation;
using RENNONOR.Presentation.Mobile.Services.Rate;
using RENNONOR.Presentation.Mobile.Services.StoreReview;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.Services.Dialog
{
    public class CustomAlertDialogManager : ICustomAlertDialog
    {

        /// <summary>
        /// One instance serves every dialog, and labels survive from one dialog to the next, so
        /// each Build sets every label it makes visible.
        /// </summary>
        View.Dialogs.AlertSwitchDialog _alertDialog;

        IStoreReviewManager _storeReviewManager;

        IRateService _rateAppService;

        IMobileNavigationService _mobileNavigation;

        /// <summary>
        /// Resolved again on every RateAppDialog call rather than cached like the other services.
        /// </summary>
        Core.Services.Device.IDevice _deviceManager { get; set; }

        /// <summary>
        /// Cached constants that supply the app name; Show resets this to null so the next dialog
        /// that needs it fetches it again from DependencyService.
        /// </summary>
        ViewModel.Utilities.IConstants _contants = null;

        /// <summary>
        /// These four properties are separate from the dialog's callbacks of the same names; the
        /// Build methods set only the dialog's.
        /// </summary>
        public Action CloseAction { get; set; }

        public Action<bool> OkAction { get; set; }

        public Action<bool> CancelAction { get; set; }

        public Action<bool> BackButtonBehavior { get; set; }

        public bool BuildFWUpdateDialog(string title, string body, Action<bool> cancelAction, Action<bool> okAction)
        {
            // Clearing first keeps callbacks of the previous dialog from firing here; for example,
            // a BodyAction left by BuildSimpleDialog would otherwise stay on the shared dialog.
            ClearAlertDialogActions();

            if(_alertDialog == null)
                _alertDialog = new View.Dialogs.AlertSwitchDialog();

            _alertDialog.TitleLabel = title;
            // Button texts are fixed to LearnMore and Dismiss; only the title and body come from
            // the caller.
            _alertDialog.ButtonOkLabel = Localized.LearnMore;
            _alertDialog.ButtonCancelLabel = Localized.Dismiss;
            _alertDialog.BodyLabel = body;
            _alertDialog.IsOkButtonVisible = true;
            _alertDialog.IsCancelButtonVisible = true;
            _alertDialog.IsCheckboxVisible = false;
            _alertDialog.IsInputVisible = false;
            _alertDialog.IsEntryVisible = false;
            _alertDialog.OkAction = okAction;
            _alertDialog.CancelAction = cancelAction;

            return true;
        }

        public bool BuildShakeLogDialog(string title, string body, string okText, string cancelText, Action<bool> cancelAction, Action<(bool, string)> okAction)
        {
            ClearAlertDialogActions();

            if (_alertDialog == null)
                _alertDialog = new View.Dialogs.AlertSwitchDialog();

            _alertDialog.TitleLabel = title;
            _alertDialog.ButtonOkLabel = okText;
            _alertDialog.ButtonCancelLabel = cancelText;
            _alertDialog.BodyLabel = body;
            _alertDialog.InputDescriptionLabel = Localized.Comment;
            _alertDialog.IsOkButtonVisible = true;
            _alertDialog.IsCancelButtonVisible = true;
            // The input area, captioned with the localized Comment label, is the only extra
            // control shown.
            _alertDialog.IsInputVisible = true;
            _alertDialog.IsEntryVisible = false;
            _alertDialog.IsCheckboxVisible = false;
            // Only the tuple callback is set for OK; the cancel action answers the caller's "no".
            _alertDialog.OkActionTuple = okAction;
            _alertDialog.CancelAction = cancelAction;

            return true;
        }

        public bool BuildCustomPresetDialog(string title, string entryText, string entryPlaceholder, string okText, string cancelText, Action<(bool, string)> okAction, Action<bool> cancelAction = null)
        {

            ClearAlertDialogActions();

            if (_alertDialog == null)
                _alertDialog = new View.Dialogs.AlertSwitchDialog();

            _alertDialog.TitleLabel = title;
            _alertDialog.BodyLabel = string.Empty;
            _alertDialog.ButtonOkLabel = okText;
            _alertDialog.ButtonCancelLabel = cancelText;
            // The entry field is prefilled with entryText, with entryPlaceholder as its
            // placeholder.
            _alertDialog.EntryText = entryText;
            _alertDialog.EntryPlaceholderLabel = entryPlaceholder;
            _alertDialog.IsEntryVisible = true;
            _alertDialog.IsInputVisible = false;
            _alertDialog.IsOkButtonVisible = true;
            _alertDialog.IsCancelButtonVisible = true;
            _alertDialog.IsCheckboxVisible = false;
            _alertDialog.OkActionTuple = okAction;

            // Without a cancelAction the cancel callback stays null from the clear above, so no
            // caller code is attached to that button.
            if (cancelAction != null)
            {
                _alertDialog.CancelAction = cancelAction;
            }

            return true;
        }

        public bool BuildEnjoyAppDialog(Action<bool> okAction, Action<bool> cancelAction)
        {
            ClearAlertDialogActions();

            // The constants are fetched once and then reused until Show clears them.
            if (_contants == null)
                _contants = DependencyService.Get<ViewModel.Utilities.IConstants>(DependencyFetchTarget.GlobalInstance);

            if (_alertDialog == null)
                _alertDialog = new View.Dialogs.AlertSwitchDialog();

            // The title is the localized format filled in with the app name from the constants.
            _alertDialog.TitleLabel = string.Format(Localized.EnjoyingAudioHub, _contants.AppName);
            _alertDialog.BodyLabel = Localized.FeedbackImproveMessage;
            _alertDialog.ButtonOkLabel = Localized.Yes;
            _alertDialog.ButtonCancelLabel = Localized.NotReally;
            _alertDialog.IsOkButtonVisible = true;
            _alertDialog.IsCancelButtonVisible = true;
            _alertDialog.IsCheckboxVisible = false;
            _alertDialog.IsInputVisible = false;
            _alertDialog.IsEntryVisible = false;
            _alertDialog.OkAction = okAction;
            _alertDialog.CancelAction = cancelAction;

            return true;
        }

        public bool BuildRateAppDialog(Action<bool> okAction, Action<bool> cancelAction)
        {
            ClearAlertDialogActions();

            if (_alertDialog == null)
                _alertDialog = new View.Dialogs.AlertSwitchDialog();

            // This title is upper-cased, unlike the one in BuildRateOptionDialog.
            _alertDialog.TitleLabel = Localized.RateAudioHub.ToUpper();
            _alertDialog.BodyLabel = Localized.RateAudioHubMessage;
            _alertDialog.ButtonOkLabel = Localized.Yes;
            _alertDialog.ButtonCancelLabel = Localized.NoThanks;
            _alertDialog.IsOkButtonVisible = true;
            _alertDialog.IsCancelButtonVisible = true;
            _alertDialog.IsCheckboxVisible = false;
            _alertDialog.IsInputVisible = false;
            _alertDialog.IsEntryVisible = false;
            _alertDialog.OkAction = okAction;
            _alertDialog.CancelAction = cancelAction;

            return true;
        }

        public bool BuildRateOptionDialog()
        {

            ClearAlertDialogActions();

            if (_contants == null)
                _contants = DependencyService.Get<ViewModel.Utilities.IConstants>(DependencyFetchTarget.GlobalInstance);

            if (_alertDialog == null)
                _alertDialog = new View.Dialogs.AlertSwitchDialog();

            _alertDialog.TitleLabel = Localized.RateAudioHub;
            _alertDialog.BodyLabel = string.Format(Localized.RatedAppMessage, _contants.AppName);
            _alertDialog.ButtonOkLabel = Localized.Rate;
            _alertDialog.ButtonCancelLabel = Localized.MaybeLater;
            _alertDialog.IsOkButtonVisible = true;
            _alertDialog.IsCancelButtonVisible = true;
            _alertDialog.IsCheckboxVisible = false;
            _alertDialog.IsInputVisible = false;
            _alertDialog.IsEntryVisible = false;
            // Both callbacks ignore their bool: OK goes on to RateAppDialog and cancel to
            // PosposeRateApp, so this dialog needs no actions from the caller.
            _alertDialog.OkAction = (param) => RateAppDialog();
            _alertDialog.CancelAction = (param) => PosposeRateApp();

            return true;
        }

        public void RateAppDialog()
        {
            // The review manager and the rate service are resolved on first use and kept.
            if (_storeReviewManager == null)
                _storeReviewManager = RENNONORLocator.Instance.Resolve<IStoreReviewManager>();

            if (_rateAppService == null)
                _rateAppService = RENNONORLocator.Instance.Resolve<IRateService>();

            _deviceManager = RENNONORLocator.Instance.Resolve<Core.Services.Device.IDevice>();

            // Only with internet is the review shown and the rate date saved; otherwise
            // subscribers of OnValidateInternetDisconnected are told and nothing is recorded.
            if (_deviceManager.IsInternetEnabled())
            {
                // Task.Run puts the review call on the thread pool, and Wait blocks this caller
                // until that call returns, so the date is saved after it.
                Task.Run(() => { _storeReviewManager.ShowInAppReviewDialog(false); }).Wait();
                _rateAppService.SaveDateTimeUserRateApp();
            }
            else
                OnValidateInternetDisconnected?.Invoke(this, EventArgs.Empty);
        }

        public bool BuildSimpleDialog(string title, string body, string okText, bool isPrimaryAction = true, Action<bool> bodyAction = null, Action<bool> okAction = null)
        {
            ClearAlertDialogActions();

            if (_alertDialog == null)
                _alertDialog = new View.Dialogs.AlertSwitchDialog();

            _alertDialog.TitleLabel = title;
            _alertDialog.BodyLabel = body;
            // isPrimaryAction picks the single button: true shows OK labelled okText, while false
            // hides OK and shows cancel labelled okText, and the other label is left empty.
            _alertDialog.ButtonOkLabel = isPrimaryAction ? okText : string.Empty;
            _alertDialog.ButtonCancelLabel = !isPrimaryAction ? okText : string.Empty;
            _alertDialog.IsOkButtonVisible = isPrimaryAction;
            _alertDialog.IsCancelButtonVisible = !isPrimaryAction;
            _alertDialog.IsCheckboxVisible = false;
            _alertDialog.IsInputVisible = false;
            _alertDialog.IsEntryVisible = false;

            // okAction is attached to whichever button is visible, so one callback serves both
            // layouts; with isPrimaryAction false and okText non-null, the cancel button gets
            // okAction.
            if (okAction != null && _alertDialog.IsOkButtonVisible)
            {
                _alertDialog.OkAction = okAction;
            }
            if (okText != null && _alertDialog.IsCancelButtonVisible)
            {
                _alertDialog.CancelAction = okAction;
            }
            // A body callback is attached only when one is given; the clear above has already
            // reset it.
            if (bodyAction != null)
            {
                _alertDialog.BodyAction = bodyAction;
            }

            return true;
        }

        public bool BuildSimpleDialog(string title, string body, string okText, string cancelText, Action<bool> okAction, Action<bool> cancelAction, Action<bool> backButtonBehavior = null)
        {
            ClearAlertDialogActions();

            if (_alertDialog == null)
                _alertDialog = new View.Dialogs.AlertSwitchDialog();

            _alertDialog.TitleLabel = title;
            _alertDialog.BodyLabel = body;
            _alertDialog.ButtonOkLabel = okText;
            _alertDialog.ButtonCancelLabel = cancelText;
            _alertDialog.IsOkButtonVisible = true;
            // An empty or null cancelText hides the cancel button, which gives a one-button
            // dialog.
            _alertDialog.IsCancelButtonVisible = !string.IsNullOrEmpty(cancelText);
            _alertDialog.IsCheckboxVisible = false;
            _alertDialog.IsInputVisible = false;
            _alertDialog.IsEntryVisible = false;
            _alertDialog.CancelAction = cancelAction;
            _alertDialog.OkAction = okAction;
            // Passing null leaves the back button with its plain close.
            _alertDialog.BackButtonBehavior = backButtonBehavior;

            return true;
        }

        public bool BuildSwitchAlertDialog(string title, string body, string checkboxText, string okText, string cancelText, Action<bool> okAction, Action<bool> cancelAction)
        {
            ClearAlertDialogActions();

            if (_alertDialog == null)
                _alertDialog = new View.Dialogs.AlertSwitchDialog();

            _alertDialog.TitleLabel = title;
            _alertDialog.BodyLabel = body;
            _alertDialog.CheckboxLabel = checkboxText;
            _alertDialog.ButtonOkLabel = okText;
            _alertDialog.ButtonCancelLabel = cancelText;
            _alertDialog.IsOkButtonVisible = true;
            _alertDialog.IsCancelButtonVisible = true;
            // This is the only Build method that shows the checkbox, labelled with checkboxText.
            _alertDialog.IsCheckboxVisible = true;
            _alertDialog.IsInputVisible = false;
            _alertDialog.IsEntryVisible = false;
            _alertDialog.CancelAction = cancelAction;
            _alertDialog.OkAction = okAction;

            return true;
        }

        /// <summary>
        /// Resets the close, OK, cancel, tuple, body and back-button callbacks; all labels are left
        /// for the Build methods to overwrite.
        /// </summary>
        public bool ClearAlertDialogActions()
        {
            // Before the first Build there is no dialog and nothing to clear; the result is true
            // in both cases.
            if (_alertDialog == null)
                return true;

            _alertDialog.CloseAction = null;
            _alertDialog.OkAction = null;
            _alertDialog.CancelAction = null;
            _alertDialog.OkActionTuple = null;
            _alertDialog.BodyAction = null;
            _alertDialog.BackButtonBehavior = null;
            return true;
        }

        private void PosposeRateApp()
        {
            // The rate service is resolved here too, since cancel may run before RateAppDialog
            // ever has.
            if (_rateAppService == null)
                _rateAppService = RENNONORLocator.Instance.Resolve<IRateService>();

            _rateAppService.PosposeRateApp();
        }

        public async void Show()
        {
            // Clearing _contants here makes the next BuildEnjoyAppDialog or BuildRateOptionDialog
            // fetch the constants again.
            _contants = null;
            // The dialog is initialised before it is pushed; because this method is async void,
            // callers cannot await or catch the push.
            _alertDialog.InitAlertDialog();

            if (_mobileNavigation == null)
                _mobileNavigation = RENNONORLocator.Instance.Resolve<IMobileNavigationService>();

            await _mobileNavigation.PushAlertDialogAsync(_alertDialog);
        }

        public async void Close()
        {
            // Close resolves the navigation service itself, so it does not need an earlier Show to
            // have cached it.
            if (_mobileNavigation == null)
                _mobileNavigation = RENNONORLocator.Instance.Resolve<IMobileNavigationService>();

            await _mobileNavigation.PopAlertDialogAsync();
        }

        public bool IsVisible()
        {
            // A dialog that has not been built yet counts as not visible.
            if (_alertDialog == null)
                return false;

            return _alertDialog.IsVisible();
        }

        /// <summary>
        /// Raised by RateAppDialog when there is no internet, with this manager as the sender and
        /// empty args.
        /// </summary>
        public event EventHandler OnValidateInternetDisconnected;
    }
}
