/*
 * Adds three on-screen dialogs to the desktop view model: a general alert, a pairing guide and a
 * software alert. Views register callbacks through the Init methods to set binding context and
 * toggle visibility. The show and hide methods resolve the dialog from the locator on first use,
 * run the context callback, hand over the visibility callback, and then build, show or close the
 * dialog on the main thread. The diagnostics callbacks are only stored here, and a click counter
 * fires a supplied action on every fifth call.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products;
using RENNONOR.Presentation.Desktop.Services.Dialog;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.ViewModel
{
    public abstract class DesktopDialogBaseViewModel : DesktopBaseViewModel
    {
        /// <summary>
        /// Counts EasterEggsCommand calls since the last trigger and is reset to zero when it
        /// reaches EASTEREGG_COUNT.
        /// </summary>
        private int _easterEggCount;
        private const int EASTEREGG_COUNT = 5;

        public ICustomAlertDialog CustomAlertDialog { get; set; }
        public ICustomPairingGuideDialog CustomPairingGuideDialog { get; set; }
        protected Action SetAlertDialogBindingContext { get; set; }
        protected Action<bool> SetAlertDialogIsVisibleAction { get; set; }
        protected Action SetPairingGuideDialogBindingContext { get; set; }
        protected Action<bool> SetPairingGuideDialogIsVisibleAction { get; set; }

        public ICustomAlertDialog CustomSWAlertDialog { get; set; }
        protected Action SetAlertSWDialogBindingContext { get; set; }
        protected Action<bool> SetAlertSWDialogIsVisibleAction { get; set; }

        // Diagnostics Alert
        protected Action SetAlertDiagnosticsBindingContext { get; set; }
        protected Action<bool> SetAlertDiagnosticsialogIsVisibleAction { get; set; }

        /// <summary>
        /// Calls one to four only increment the counter; the fifth call raises it to 5, resets it
        /// to 0 and invokes the action, so the sixth call starts a new cycle.
        /// </summary>
        protected void EasterEggsCommand(Action showDiagnosticsAlertDialog)
        {
            _easterEggCount++;

            if (_easterEggCount < EASTEREGG_COUNT)
            {
                return;
            }

            _easterEggCount = 0;
            showDiagnosticsAlertDialog.Invoke();
        }

        /// <summary>
        /// The ??= operator keeps the first non-null action, so later registrations are ignored
        /// while one is set, and passing null leaves the slot empty.
        /// </summary>
        public virtual void InitAlertDialogContext(Action action) => SetAlertDialogBindingContext ??= action;
        public virtual void InitAlertDialogIsVisibleAction(Action<bool> action) => SetAlertDialogIsVisibleAction ??= action;
        public virtual void InitPairingGuideDialogContext(Action action) => SetPairingGuideDialogBindingContext ??= action;
        public virtual void InitPairingGuideDialogIsVisibleAction(Action<bool> action) => SetPairingGuideDialogIsVisibleAction ??= action;

        public virtual void InitAlertSWDialogContext(Action action) => SetAlertSWDialogBindingContext ??= action;
        public virtual void InitAlertSWDialogIsVisibleAction(Action<bool> action) => SetAlertSWDialogIsVisibleAction ??= action;

        /// <summary>
        /// These diagnostics callbacks are stored but never invoked by this class.
        /// </summary>
        public virtual void InitAlertDiagnosticsContext(Action action) => SetAlertDiagnosticsBindingContext ??= action;
        public virtual void InitAlertDiagnosticsIsVisibleAction(Action<bool> action) => SetAlertDiagnosticsialogIsVisibleAction ??= action;

        /// <summary>
        /// Because the method is async void, callers cannot await it or catch errors from the
        /// main-thread work, and the dialog may appear after the method has returned.
        /// </summary>
        protected virtual async void ShowAlertDialog(string title, string body, string okButton, string secondaryButton = "", List<ReleaseNoteRow> textAreaTxt = null,
                                                     string caption = "", Action<bool> okAction = null, Action<bool> secondaryAction = null, Action<bool> easterEggsAction = null)
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                // The dialog is resolved once and the same instance is reused by the show, hide
                // and visibility methods.
                CustomAlertDialog ??= RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
                SetAlertDialogBindingContext?.Invoke();
                // ShowAction is assigned both before and after BuildSimpleDialog, so the
                // registered callback is in place when Show runs.
                CustomAlertDialog.ShowAction = SetAlertDialogIsVisibleAction;
                CustomAlertDialog.BuildSimpleDialog(headerTxt: title, bodyTxt: body, captionTxt:caption, okTxt: okButton, textAreaTxt: textAreaTxt, okAction: okAction, secondaryTxt: secondaryButton,
                                                                       secondaryAction: secondaryAction, easterEggsAction: easterEggsAction);
                CustomAlertDialog.ShowAction = SetAlertDialogIsVisibleAction;
                CustomAlertDialog.Show();
            });
        }

        /// <summary>
        /// Follows the same sequence as ShowAlertDialog, but uses the pairing guide dialog and its
        /// own callbacks.
        /// </summary>
        protected virtual async void ShowPairingGuideDialog(Action<bool> closeAction, Action<bool> easterEggsAction = null)
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                CustomPairingGuideDialog ??= RENNONORLocator.Instance.Resolve<ICustomPairingGuideDialog>();
                SetPairingGuideDialogBindingContext?.Invoke();
                CustomPairingGuideDialog.ShowAction = SetPairingGuideDialogIsVisibleAction;
                CustomPairingGuideDialog.BuildPairingGuideDialog(closeAction: closeAction, easterEggsAction: easterEggsAction);
                CustomPairingGuideDialog.ShowAction = SetPairingGuideDialogIsVisibleAction;
                CustomPairingGuideDialog.Show();
            });
        }

        /// <summary>
        /// Uses a separate ICustomAlertDialog field from the general alert so the two dialogs are
        /// tracked apart; unlike the general alert, it takes no caption.
        /// </summary>
        protected virtual async void ShowAlertSWDialog(string title, string body, string okButton, string secondaryButton = "", List<ReleaseNoteRow> textAreaTxt = null,
                                                            Action<bool> okAction = null, Action<bool> secondaryAction = null, Action<bool> easterEggsAction = null)
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                CustomSWAlertDialog ??= RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
                SetAlertSWDialogBindingContext?.Invoke();
                CustomSWAlertDialog.ShowAction = SetAlertSWDialogIsVisibleAction;
                CustomSWAlertDialog.BuildSimpleDialog(headerTxt: title, bodyTxt: body, okTxt: okButton, textAreaTxt: textAreaTxt, okAction: okAction, secondaryTxt: secondaryButton,
                                                                         secondaryAction: secondaryAction, easterEggsAction: easterEggsAction);
                CustomSWAlertDialog.ShowAction = SetAlertSWDialogIsVisibleAction;
                CustomSWAlertDialog.Show();
            });
        }

        /// <summary>
        /// First reports hidden through the dialog's ShowAction, then closes it; if ShowAction is
        /// null, only Close runs.
        /// </summary>
        protected virtual async void HideAlertDialog()
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                CustomAlertDialog ??= RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
                SetAlertDialogBindingContext?.Invoke();
                CustomAlertDialog.ShowAction?.Invoke(false);
                CustomAlertDialog.Close();
            });
        }

        /// <summary>
        /// Mirrors HideAlertDialog for the pairing guide dialog.
        /// </summary>
        protected virtual async void HidePairingGuideDialog()
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                CustomPairingGuideDialog ??= RENNONORLocator.Instance.Resolve<ICustomPairingGuideDialog>();
                SetPairingGuideDialogBindingContext?.Invoke();
                CustomPairingGuideDialog?.ShowAction?.Invoke(false);
                CustomPairingGuideDialog?.Close();
            });
        }

        /// <summary>
        /// Mirrors HideAlertDialog for the software alert instance.
        /// </summary>
        protected virtual async void HideAlertSWDialog()
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                CustomSWAlertDialog ??= RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
                SetAlertSWDialogBindingContext?.Invoke();
                CustomSWAlertDialog.ShowAction?.Invoke(false);
                CustomSWAlertDialog.Close();
            });
        }

        /// <summary>
        /// Runs synchronously on the calling thread, unlike show and hide, and may create the
        /// dialog instance as a side effect of the query.
        /// </summary>
        protected virtual bool IsAlertDialogVisible()
        {
            CustomAlertDialog ??= RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
            SetAlertDialogBindingContext?.Invoke();
            return CustomAlertDialog.IsAlertDialogVisible;
        }

        protected virtual bool IsPairingGuideDialogVisible()
        {
            CustomPairingGuideDialog ??= RENNONORLocator.Instance.Resolve<ICustomPairingGuideDialog>();
            SetPairingGuideDialogBindingContext?.Invoke();
            return CustomPairingGuideDialog.IsPairingGuideDialogVisible;
        }

        /// <summary>
        /// Reads visibility from the software alert instance, not from the general alert dialog.
        /// </summary>
        protected virtual bool IsAlertSWDialogVisible()
        {
            CustomSWAlertDialog ??= RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
            SetAlertSWDialogBindingContext?.Invoke();
            return CustomSWAlertDialog.IsAlertDialogVisible;
        }
    }
}
