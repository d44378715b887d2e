/*
 * Shows the equalizer's alert dialogs and runs the actions their buttons trigger: confirming a
 * preset delete, the preset-limit and repeated-name errors, the saved confirmation, naming a new
 * preset, and leaving an audio path with unsaved edits. Every dialog goes through one shared
 * CustomEqualizerAlertDialog, resolved lazily from the locator and reused until
 * ClearEqualizerAlertDialog drops it. Before any dialog is shown, the view supplies two callbacks
 * through the Init methods: one sets the dialog's binding context and one toggles its visibility.
 * Each Show method picks the texts and button handlers, then hands off to a Build method that does
 * its work on the main thread. For example, saving under a new name runs
 * ShowSaveNewPresetAlertDialog, then SaveNewAdvancedPresetAction, then either the repeated-name
 * error or the saved confirmation.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Presentation.Desktop.Localization;
using RENNONOR.Presentation.Desktop.Services.Dialog;

namespace RENNONOR.Presentation.Desktop.ViewModel.EqualizerViewModel.Halo
{
    public abstract partial class EqualizerHaloViewModel
    {
        #region Properties
        /// <summary>
        /// The single dialog instance reused by every Build method. It stays null until the first
        /// dialog is built, and again after ClearEqualizerAlertDialog.
        /// </summary>
        public ICustomAlertDialog CustomEqualizerAlertDialog { get; set; }
        #endregion

        #region Partial Properties
        /// <summary>
        /// Supplied by the view through InitEqualizerAlertDialogContext. Every Build method invokes
        /// it, when set, just before building, so the dialog is bound before its content is filled
        /// in.
        /// </summary>
        private System.Action SetEqualizerAlertDialogBindingContext { get; set; }
        /// <summary>
        /// Supplied by the view through InitEqualizerAlertDialogIsVisibleAction. It is copied into
        /// the dialog's ShowAction, and HideAlertDialog invokes that ShowAction with false.
        /// </summary>
        private System.Action<bool> SetEqualizerAlertDialogIsVisibleAction { get; set; }
        #endregion

        #region Partial Operation
        /// <summary>
        /// Replaces any earlier binding-context callback. It must be called before a dialog is
        /// shown, or the dialog is built without the view binding it.
        /// </summary>
        public void InitEqualizerAlertDialogContext(System.Action action)
        {
            SetEqualizerAlertDialogBindingContext = null;
            SetEqualizerAlertDialogBindingContext = action;
        }

        public void InitEqualizerAlertDialogIsVisibleAction(System.Action<bool> action)
        {
            SetEqualizerAlertDialogIsVisibleAction = null;
            SetEqualizerAlertDialogIsVisibleAction = action;
        }

        /// <summary>
        /// Clears the dialog and forgets both the instance and the binding callback, so the next
        /// Build call resolves a fresh dialog from the locator. The visibility callback is kept.
        /// </summary>
        public void ClearEqualizerAlertDialog()
        {
            CustomEqualizerAlertDialog?.Clear();
            SetEqualizerAlertDialogBindingContext = null;
            CustomEqualizerAlertDialog = null;
        }

        /// <summary>
        /// Yes deletes the given preset through DeleteAdvancedPresetAction, and Cancel hides the
        /// dialog. The preset carries the name and index worked out by DeleteEQModeCommand.
        /// </summary>
        private void ShowDeleteCustomPresetsConfirmAlertDialog(AdvancedEQ advancedEQ)
        {
            Logger.D();

            BuildSimpleAlertDialog(
                Core.Localization.Localized.Confirm,
                Localized.Yes,
                Core.Localization.Localized.DeleteAdvancedPresetConfirmationAlert,
                Localized.Cancel,
                (obj) =>
                {
                    DeleteAdvancedPresetAction(advancedEQ);
                },
                (obj) =>
                {
                    HideAlertDialog();
                });
        }

        /// <summary>
        /// Shown by SaveAsNewPresetCommand once the saved count for the current path has reached
        /// HaloProduct.MAX_SAVED_PRESETS_COUNT. It has a single OK button and no handlers.
        /// </summary>
        private void ShowReachLimitOfCustomPresetsAlertDialog()
        {
            Logger.D();

            BuildSimpleAlertDialog(
                Core.Localization.Localized.Error,
                Localized.Ok,
                Core.Localization.Localized.PresetsLimitReachedText);
        }

        /// <summary>
        /// Shown when SaveNewAdvancedPresetAction finds the typed name already used on the current
        /// path. In that case nothing is saved.
        /// </summary>
        private void ShowRepeatedCustomPresetNameAlertDialog()
        {
            Logger.D();

            BuildSimpleAlertDialog(
                Core.Localization.Localized.Error,
                Localized.Ok,
                Core.Localization.Localized.RepeatedNameAlert);
        }

        /// <summary>
        /// Runs after a save, so the count below already includes the new preset.
        /// </summary>
        private void ShowPresetSavedConfirmationAlertDialog()
        {
            Logger.D();

            // If the count is still below the maximum, the body is the success text; if this save
            // reached the limit, the body is the limit text instead. For example, with a maximum
            // of 5, going from 4 to 5 saved presets shows the limit text.
            BuildPresetSavedConfirmationAlertDialog(
                Core.Localization.Localized.PresetSaved,
                Localized.Ok,
                HaloProduct.GetSavedPresetsCount(AudioPath) < HaloProduct.MAX_SAVED_PRESETS_COUNT ?
                Core.Localization.Localized.PresetsSavedSuccessfullyAlert :
                Core.Localization.Localized.PresetsLimitReachedAlert);
        }

        /// <summary>
        /// Opens the name-entry dialog with an empty input and the Name placeholder. okAction
        /// receives the typed text, and Cancel hides the dialog.
        /// </summary>
        private void ShowSaveNewPresetAlertDialog(System.Action<string> okAction)
        {
            Logger.D();

            BuildSaveNewPresetAlertDialog(
                Localized.SaveNewPreset.ToUpper(),
                Localized.Save,
                string.Empty,
                Localized.Name,
                Localized.Cancel,
                okAction,
                (obj) =>
                {
                    HideAlertDialog();
                });
        }

        /// <summary>
        /// Asks before leaving a path that has unsaved edits. audioPath is the path the user wants
        /// to switch to, not the current one.
        /// </summary>
        private void ShowUnsavedCustomPresetAlertDialog(AUDIO_PATH audioPath, System.Action<object> okAction)
        {
            Logger.D();

            var title = Localized.UnsaveChangesTitle;
            var body = Localized.UnsaveChangesBody;
            var secondaryButton = Localized.Cancel;

            BuildUnsavedPresetAlertDialog(title, body, Localized.Yes, secondaryButton, null, (obj) =>
            {
                // The target path is passed as an object, so OkUnsavedAdvancedPresetAction has to
                // check its type before switching AudioPath.
                okAction.Invoke(audioPath);
            },
            (obj) =>
            {
                HideAlertDialog();
            });
        }

        /// <summary>
        /// async void: callers go on before the dialog exists, and nothing waits for it. The same
        /// four Build methods differ only in which dialog builder they call.
        /// </summary>
        private async void BuildSimpleAlertDialog(string title, string okButton, string body, string secondaryTxt = "", System.Action<object> okAction = null, System.Action<bool> secondaryAction = null)
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                // Resolves the dialog only once, so later dialogs reuse the same instance and
                // whatever ShowAction it holds.
                if (CustomEqualizerAlertDialog == null)
                {
                    CustomEqualizerAlertDialog = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
                }

                // Invoked before building, so the dialog is bound by the view before its contents
                // are set.
                SetEqualizerAlertDialogBindingContext?.Invoke();

                CustomEqualizerAlertDialog.ShowAction = SetEqualizerAlertDialogIsVisibleAction;

                CustomEqualizerAlertDialog.BuildTextAreaSimpleDialog(title, body, okButton, okAction, null, secondaryTxt, secondaryAction);

                // The visibility callback is assigned again after building, so Show runs with this
                // view model's callback whatever the build step left in place.
                CustomEqualizerAlertDialog.ShowAction = SetEqualizerAlertDialogIsVisibleAction;

                CustomEqualizerAlertDialog.Show();
            });
        }

        /// <summary>
        /// Its OK handler only hides the dialog. No other action is attached.
        /// </summary>
        private async void BuildPresetSavedConfirmationAlertDialog(string title, string okButton, string body)
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                if (CustomEqualizerAlertDialog == null)
                {
                    CustomEqualizerAlertDialog = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
                }

                SetEqualizerAlertDialogBindingContext?.Invoke();

                CustomEqualizerAlertDialog.ShowAction = SetEqualizerAlertDialogIsVisibleAction;

                // textAreaTxt is named so that the trailing lambda lands on the OK-action
                // parameter.
                CustomEqualizerAlertDialog.BuildSimpleDialog(title, body, okButton, textAreaTxt: null, (param) => { HideAlertDialog(); });

                CustomEqualizerAlertDialog.ShowAction = SetEqualizerAlertDialogIsVisibleAction;

                CustomEqualizerAlertDialog.Show();
            });
        }

        /// <summary>
        /// okAction takes the text typed in the input field. easterEggsAction is passed on to the
        /// dialog builder, and the only caller shown leaves it null.
        /// </summary>
        private async void BuildSaveNewPresetAlertDialog(string title,
            string okButton,
            string inputTxt,
            string inputTxtPlaceholder,
            string secondaryButton,
            System.Action<string> okAction,
            System.Action<bool> secondaryAction = null,
            System.Action<bool> easterEggsAction = null)
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                if (CustomEqualizerAlertDialog == null)
                {
                    CustomEqualizerAlertDialog = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
                }

                SetEqualizerAlertDialogBindingContext?.Invoke();

                CustomEqualizerAlertDialog.ShowAction = SetEqualizerAlertDialogIsVisibleAction;

                CustomEqualizerAlertDialog.BuildSimpleDialog(title, okButton, inputTxt, inputTxtPlaceholder, okAction, null, secondaryButton, secondaryAction, easterEggsAction);

                CustomEqualizerAlertDialog.ShowAction = SetEqualizerAlertDialogIsVisibleAction;

                CustomEqualizerAlertDialog.Show();
            });
        }

        /// <summary>
        /// textAreaTxt is a list of ReleaseNoteRow entries. The only caller shown passes null, so
        /// the dialog shows just the body text.
        /// </summary>
        private async void BuildUnsavedPresetAlertDialog(string title,
            string body,
            string okButton,
            string secondaryButton = "",
            List<ReleaseNoteRow> textAreaTxt = null,
            System.Action<object> okAction = null,
            System.Action<bool> secondaryAction = null,
            System.Action<bool> easterEggsAction = null)
        {
            await Device.InvokeOnMainThreadAsync(() =>
            {
                if (CustomEqualizerAlertDialog == null)
                {
                    CustomEqualizerAlertDialog = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();
                }

                SetEqualizerAlertDialogBindingContext?.Invoke();

                CustomEqualizerAlertDialog.ShowAction = SetEqualizerAlertDialogIsVisibleAction;

                CustomEqualizerAlertDialog.BuildTextAreaSimpleDialog(title, body, okButton, okAction, textAreaTxt, secondaryButton, secondaryAction, easterEggsAction);

                CustomEqualizerAlertDialog.ShowAction = SetEqualizerAlertDialogIsVisibleAction;

                CustomEqualizerAlertDialog.Show();
            });
        }

        /// <summary>
        /// Confirm handler of the unsaved-changes dialog. Setting AudioPath starts the whole tab
        /// switch in its setter, and any input that is not an AUDIO_PATH is ignored.
        /// </summary>
        private void OkUnsavedAdvancedPresetAction(object selectedAudioPath)
        {
            if (selectedAudioPath is AUDIO_PATH)
            {
                AUDIO_PATH selectedPath = (AUDIO_PATH)selectedAudioPath;
                AudioPath = selectedPath;
            }
        }

        /// <summary>
        /// Confirm handler of the name-entry dialog. Name uniqueness is checked per audio path, so
        /// the same name may exist on a different path.
        /// </summary>
        private void SaveNewAdvancedPresetAction(string presetName)
        {
            if (HaloProduct.CheckIfPresetNameIsRepeated(presetName, AudioPath))
            {
                Logger.D($"Name: {presetName} for AudioPath {AudioPath} is repeated.");
                ShowRepeatedCustomPresetNameAlertDialog();
                return;
            }

            // The preset takes the current slider values and AudioPath along with the typed name,
            // and no index is set here.
            AdvancedEQ eq = GetCurrentAdvancedPreset(presetName);
            HaloProduct.SaveAdvancedEQ(eq);
            ShowPresetSavedConfirmationAlertDialog();
        }

        /// <summary>
        /// Called from the Yes button of the delete confirmation. It deletes the preset matching
        /// the name and index set in DeleteEQModeCommand.
        /// </summary>
        private void DeleteAdvancedPresetAction(AdvancedEQ advancedEQ)
        {
            HaloProduct.DeleteAdvancedEQ(advancedEQ);
        }

        /// <summary>
        /// The dispatch is not awaited, so the dialog closes after this method returns. The view is
        /// told the dialog is hidden before the dialog itself is closed.
        /// </summary>
        private void HideAlertDialog()
        {
            Device.InvokeOnMainThreadAsync(() =>
            {
                CustomEqualizerAlertDialog.ShowAction?.Invoke(false);
                CustomEqualizerAlertDialog.Close();
            });
        }
        #endregion
    }
}
