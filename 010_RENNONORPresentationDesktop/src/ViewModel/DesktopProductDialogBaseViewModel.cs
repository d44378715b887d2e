/*
 * Base view model that drives several dialog views through callbacks the view registers. It keeps
 * one dialog object and one pair of delegates for each dialog kind. A view first hands over,
 * through the Init methods, an action that sets the dialog's data context and an Action<bool> that
 * toggles its visibility. The Show methods resolve the dialog from the locator on first use, run
 * the context action, attach the visibility action as the dialog's ShowAction, then build and show
 * it on the main thread. The Hide and visibility-query methods reuse the same dialog object and
 * context action, so the dialog built by a Show call is the one later hidden or queried.
 */
using System;
using System.Collections.Generic;
using RENNONOR.Core;
using RENNONOR.Core.Diagnostic;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products;
using RENNONOR.Presentation.Desktop.Services.Dialog;

namespace RENNONOR.Presentation.Desktop.ViewModel
{
    public abstract class DesktopProductDialogBaseViewModel : ProductViewModel
    {
        /// <summary>
        /// Counts EasterEggsCommand calls since the last trigger; after each call returns it holds
        /// a value from 0 to 4.
        /// </summary>
        int _easterEggCount;
        const int EASTEREGG_COUNT = 5;

        /// <summary>
        /// To launch the DialogBox
        /// </summary>
        public ICustomAlertDialog CustomAlertDialog { get; set; }
        public ICustomAlertDialog UnsavedPresetAlertDialog { get; set; }
        public ICustomAlertDialog SoftwareUpdateAlertDialog { get; set; }
        public ICustomRecoveryModeDialog CustomRecoveryModeDialog { get; set; }

        public IAlertCustomDialog CustomBeforeFWUpdateDialog { get; set; }

        /// <summary>
        /// To assign the desired dataContext to UiDialog
        /// </summary>
        protected Action SetAlertDialogBindingContext { get; set; }

        /// <summary>
        /// To assign the Visibility action to UiDialog
        /// </summary>
        protected Action<bool> SetAlertDialogIsVisibleAction { get; set; }

        /// <summary>
        /// To assign the desired settings dataContext to alerts UiDialog
        /// </summary>
        protected Action SetSettingsDialogBindingContext { get; set; }

        /// <summary>
        /// To assign the Visibility action to alerts UiDialog
        /// </summary>
        protected Action<bool> SetSettingsDialogIsVisibleAction { get; set; }

        /// <summary>
        /// To assign the desired dataContext to alerts UiDialog
        /// </summary>
        protected Action SetUnsavedPresetAlertDialogBindingContext { get; set; }

        /// <summary>
        /// To assign the Visibility action to alerts UiDialog
        /// </summary>
        protected Action<bool> SetUnsavedPresetAlertDialogIsVisibleAction { get; set; }


        /// <summary>
        /// To assign the desired dataContext to diagnoctis Dialog
        /// </summary>
        protected Action SetAlertDiagnosticsBindingContext { get; set; }

        /// <summary>
        /// To assign the diagnoctis Dialog Visibility action to alerts UiDialog
        /// </summary>
        protected Action<bool> SetAlertDiagnosticsialogIsVisibleAction { get; set; }

        /// <summary>
        /// Context and visibility pair for the recovery-mode dialog, stored by
        /// InitRecoveryModeDialogContext and InitRecoveryModeDialogIsVisibleAction.
        /// </summary>
        protected Action SetRecoveryModeDialogBindingContext { get; set; }

        protected Action<bool> SetRecoveryModeDialogIsVisibleAction { get; set; }

        /// <summary>
        /// Pair read by ShowAlertCustomDialog, IsAlertCustomDialogVisible and
        /// HideBeforeFWUpdateDialog, all of which work on CustomBeforeFWUpdateDialog.
        /// </summary>
        protected Action SetAlertCustomDialogBindingContext { get; set; }

        protected Action<bool> SetAlertCustomDialogIsVisibleAction { get; set; }

        /// <summary>
        /// Software-update pair, kept apart from the general alert pair so that registering one
        /// does not replace the other.
        /// </summary>
        protected Action SetAlertSWUpdateDialogBindingContext { get; set; }

        protected Action<bool> SetAlertSWUpdateDialogIsVisibleAction { get; set; }

        /// <summary>
        /// Invokes showDiagnosticsAlertDialog only on every fifth call. Calls 1 to 4 just raise the
        /// counter; call 5 resets it to 0 and shows the dialog, so calls 6 to 9 count up again from
        /// scratch.
        /// </summary>
        protected void EasterEggsCommand(Action showDiagnosticsAlertDialog)
        {
            _easterEggCount += 1;
            if (_easterEggCount < 5) return;

            _easterEggCount = 0;
            showDiagnosticsAlertDialog();
        }

        /// <summary>
        /// To bind dataContext to alerts Dialog
        /// </summary>
        public virtual void InitAlertDialogContext(Action action)
        {
            SetAlertDialogBindingContext = null;
            SetAlertDialogBindingContext = action;
        }

        /// <summary>
        /// To assign the Visibility action to UiDialog
        /// </summary>
        public virtual void InitAlertDialogIsVisibleAction(Action<bool> action)
        {
            SetAlertDialogIsVisibleAction = null;
            SetAlertDialogIsVisibleAction = action;
        }

        /// <summary>
        /// Registration only stores the delegate. It takes effect the next time a software-update
        /// Show, Hide or visibility query runs, because those methods read the property at call
        /// time.
        /// </summary>
        public virtual void InitAlertSWUpdateDialogContext(Action action)
        {
            SetAlertSWUpdateDialogBindingContext = action;
        }

        public virtual void InitAlertSWUpdateDialogIsVisibleAction(Action<bool> action)
        {
            SetAlertSWUpdateDialogIsVisibleAction = action;
        }

        /// <summary>
        /// To bind dataContext to alerts Dialog
        /// </summary>
        public virtual void InitSettingsDialogContext(Action action)
        {
            SetSettingsDialogBindingContext = action;
        }

        /// <summary>
        /// To assign the Visibility action to alerts UiDialog
        /// </summary>
        public virtual void InitSettingsDialogIsVisibleAction(Action<bool> action)
        {
            SetSettingsDialogIsVisibleAction = action;
        }


        /// <summary>
        /// To bind dataContext to alerts Dialog
        /// </summary>
        public virtual void InitAlertDiagnosticsContext(Action action)
        {
            SetAlertDiagnosticsBindingContext = action;
        }

        /// <summary>
        /// To assign the Visibility action to alerts UiDiagnostcs
        /// </summary>
        public virtual void InitAlertDiagnosticsIsVisibleAction(Action<bool> action)
        {
            SetAlertDiagnosticsialogIsVisibleAction = action;
        }

        public virtual void InitRecoveryModeDialogContext(Action action)
        {
            SetRecoveryModeDialogBindingContext = null;
            SetRecoveryModeDialogBindingContext = action;
        }

        public virtual void InitRecoveryModeDialogIsVisibleAction(Action<bool> action)
        {
            SetRecoveryModeDialogIsVisibleAction = null;
            SetRecoveryModeDialogIsVisibleAction = action;
        }

        public virtual void InitAlertCustomDialogContext(Action action)
        {
            SetAlertCustomDialogBindingContext = null;
            SetAlertCustomDialogBindingContext = action;
        }

        public virtual void InitAlertCustomDialogVisibleAction(Action<bool> action)
        {
            SetAlertCustomDialogIsVisibleAction = null;
            SetAlertCustomDialogIsVisibleAction = action;
        }

        /// <summary>
        /// The body runs on the UI thread through Xamarin.Forms, and because the method is async
        /// void the caller cannot await the dialog being shown.
        /// </summary>
        protected virtual async void ShowAlertDialog(
            string title,
            string body,
            string okButton,
            string secondaryButton = "",
            List<ReleaseNoteRow> textAreaTxt = null,
            Action<bool> okAction = null,
            Action<bool> secondaryAction = null,
            Action<bool> easterEggsAction = null)
        {
            await Xamarin.Forms.Device.InvokeOnMainThreadAsync(() =>
            {
                // The dialog is resolved from the locator on first use and then kept, so later
                // Show, Hide and visibility calls work on the same object.
                if (CustomAlertDialog == null) CustomAlertDialog = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();

                // The context action runs before the build, so the view's data context is set
                // before the dialog content is filled in.
                SetAlertDialogBindingContext?.Invoke();
                CustomAlertDialog.ShowAction = SetAlertDialogIsVisibleAction;
                // Argument order differs from this method's own parameters: textAreaTxt and
                // okAction come before secondaryButton.
                CustomAlertDialog.BuildSimpleDialog(title, body, okButton, textAreaTxt, okAction, secondaryButton, secondaryAction, easterEggsAction);
                CustomAlertDialog.ShowAction = SetAlertDialogIsVisibleAction;
                CustomAlertDialog.Show();
            });
        }

        /// <summary>
        /// Same sequence as ShowAlertDialog, but on SoftwareUpdateAlertDialog with the
        /// software-update context and visibility delegates, so this dialog is handled separately
        /// from the general alert.
        /// </summary>
        protected virtual async void ShowAlertSoftwareDialog(
               string title,
               string body,
               string okButton,
               string secondaryButton = "",
               List<ReleaseNoteRow> textAreaTxt = null,
               Action<bool> okAction = null,
               Action<bool> secondaryAction = null,
               Action<bool> easterEggsAction = null)
        {
            await Xamarin.Forms.Device.InvokeOnMainThreadAsync(() =>
            {
                if (SoftwareUpdateAlertDialog == null) SoftwareUpdateAlertDialog = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();

                SetAlertSWUpdateDialogBindingContext?.Invoke();
                SoftwareUpdateAlertDialog.ShowAction = SetAlertSWUpdateDialogIsVisibleAction;
                SoftwareUpdateAlertDialog.BuildSimpleDialog(
                    title,
                    body,
                    okButton,
                    textAreaTxt,
                    okAction,
                    secondaryButton,
                    secondaryAction,
                    easterEggsAction);
                SoftwareUpdateAlertDialog.ShowAction = SetAlertSWUpdateDialogIsVisibleAction;
                SoftwareUpdateAlertDialog.Show();
            });
        }

        /// <summary>
        /// Calls the dialog's ShowAction with false first, then Close. The dialog is resolved even
        /// if none was ever shown, so hiding before any Show is allowed.
        /// </summary>
        protected virtual async void HideAlertSWDialog()
        {
            await Xamarin.Forms.Device.InvokeOnMainThreadAsync(() =>
            {
                if (SoftwareUpdateAlertDialog == null)
                    SoftwareUpdateAlertDialog = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();

                SetAlertSWUpdateDialogBindingContext?.Invoke();
                SoftwareUpdateAlertDialog?.ShowAction?.Invoke(false);
                SoftwareUpdateAlertDialog?.Close();
            });
        }

        /// <summary>
        /// Runs synchronously on the caller's thread, not marshalled like Show and Hide. It still
        /// runs the context action before reading IsAlertDialogVisible from the dialog.
        /// </summary>
        protected virtual bool IsAlertSWDialogVisible()
        {
            if (SoftwareUpdateAlertDialog == null)
                SoftwareUpdateAlertDialog = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();

            SetAlertSWUpdateDialogBindingContext?.Invoke();
            return SoftwareUpdateAlertDialog.IsAlertDialogVisible;
        }


        /// <summary>
        /// Mirrors HideAlertSWDialog for CustomAlertDialog and the general alert delegates.
        /// </summary>
        protected virtual async void HideAlertDialog()
        {
            await Xamarin.Forms.Device.InvokeOnMainThreadAsync(() =>
            {
                if (CustomAlertDialog == null)
                    CustomAlertDialog = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();

                SetAlertDialogBindingContext?.Invoke();
                CustomAlertDialog?.ShowAction?.Invoke(false);
                CustomAlertDialog?.Close();
            });
        }

        /// <summary>
        /// Same as IsAlertSWDialogVisible, but reads the general alert dialog.
        /// </summary>
        protected virtual bool IsAlertDialogVisible()
        {
            if (CustomAlertDialog == null)
                CustomAlertDialog = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();

            SetAlertDialogBindingContext?.Invoke();
            return CustomAlertDialog.IsAlertDialogVisible;
        }

        /// <summary>
        /// Uses the same resolve, bind, attach, build and show sequence on an IAlertCustomDialog.
        /// Here updateAction is required, while easterEggsAction stays optional.
        /// </summary>
        protected virtual async void ShowAlertCustomDialog(
            string title,
            string subtitle,
            string description,
            string imageSource,
            string buttonText,
            Action<bool> updateAction,
            Action<bool> easterEggsAction = null)
        {
            await Xamarin.Forms.Device.InvokeOnMainThreadAsync(() =>
            {
                if (CustomBeforeFWUpdateDialog == null) CustomBeforeFWUpdateDialog = RENNONORLocator.Instance.Resolve<IAlertCustomDialog>();

                SetAlertCustomDialogBindingContext?.Invoke();
                CustomBeforeFWUpdateDialog.ShowAction = SetAlertCustomDialogIsVisibleAction;
                CustomBeforeFWUpdateDialog.BuildAlertCustomDialog(title, subtitle, description, imageSource, buttonText, updateAction, easterEggsAction);
                CustomBeforeFWUpdateDialog.ShowAction = SetAlertCustomDialogIsVisibleAction;
                CustomBeforeFWUpdateDialog.Show();
            });
        }

        /// <summary>
        /// Resolves the dialog if needed and runs the context action before reading its visibility
        /// flag, on the caller's thread.
        /// </summary>
        protected virtual bool IsAlertCustomDialogVisible()
        {
            if (CustomBeforeFWUpdateDialog == null)
                CustomBeforeFWUpdateDialog = RENNONORLocator.Instance.Resolve<IAlertCustomDialog>();

            SetAlertCustomDialogBindingContext?.Invoke();
            return CustomBeforeFWUpdateDialog.IsAlertCustomDialogVisible;
        }

        /// <summary>
        /// Hides through ShowAction(false) and then Close, using the same dialog object that
        /// ShowAlertCustomDialog built.
        /// </summary>
        protected virtual async void HideBeforeFWUpdateDialog()
        {
            await Xamarin.Forms.Device.InvokeOnMainThreadAsync(() =>
            {
                if (CustomBeforeFWUpdateDialog == null)
                    CustomBeforeFWUpdateDialog = RENNONORLocator.Instance.Resolve<IAlertCustomDialog>();

                SetAlertCustomDialogBindingContext?.Invoke();
                CustomBeforeFWUpdateDialog?.ShowAction?.Invoke(false);
                CustomBeforeFWUpdateDialog?.Close();
            });
        }
    }
}
