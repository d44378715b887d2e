/*
 * Shows the custom preset editor's alert dialogs and holds the two save actions they lead to. Each
 * Show method queues its work on the UI thread, resolves the shared CustomAlertDialogs from the
 * locator if it is still null, builds the dialog and shows it. A new save goes from the naming
 * dialog to SaveNewPresetAction, which either reports a repeated name or saves and confirms. An
 * override saves under the current EQName and then confirms.
 */
using System;
using RENNONOR.Core;
using RENNONOR.Core.Locator;
using RENNONOR.Core.Products.Halo;
using RENNONOR.Presentation.Mobile.Services.Dialog;
using CoreLocalized = RENNONOR.Core.Localization.Localized;
using MobileLocalized = RENNONOR.Presentation.Mobile.Localization.Localized;
using Localized = RENNONOR.Presentation.Mobile.TB.TB_Localization.Localized;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.CustomPresetViewModel.Halo
{
    public partial class BaseCustomPresetViewModel
    {
        private void ShowRepeatedCustomPresetNameAlertDialog()
        {
            Logger.D();
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                // The same lazy resolve is repeated in every Show method, so whichever dialog
                // opens first creates the shared instance and the others reuse it.
                if (CustomAlertDialogs is null)
                    CustomAlertDialogs = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();

                CustomAlertDialogs.BuildSimpleDialog(CoreLocalized.Error, CoreLocalized.RepeatedNameAlert, MobileLocalized.OK, true);
                CustomAlertDialogs.Show();
            });
        }

        private void ShowReachLimitOfCustomPresetsAlertDialog()
        {
            Logger.D();
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                if (CustomAlertDialogs is null)
                    CustomAlertDialogs = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();

                CustomAlertDialogs.BuildSimpleDialog(CoreLocalized.Error, CoreLocalized.PresetsLimitReachedText, MobileLocalized.OK, true);
                CustomAlertDialogs.Show();

            });
        }

        /// <summary>
        /// okAction receives the dialog's (isOverride, presetName) tuple; SaveCommand passes
        /// SaveNewPresetAction here.
        /// </summary>
        private void ShowSaveNewPresetAlertDialog(Action<(bool isOverride, string presetName)> okAction)
        {
            Logger.D();

            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                if (CustomAlertDialogs is null)
                    CustomAlertDialogs = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();

                CustomAlertDialogs.BuildCustomPresetDialog(TB_Localization.Localized.SavePreset, EQName,
                    MobileLocalized.NewPresetName, TB_Localization.Localized.Save, TB_Localization.Localized.Cancel, okAction);
                CustomAlertDialogs.Show();
            });
        }

        private void ShowPresetSavedConfirmationAlertDialog()
        {
            Logger.D();

            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                if (CustomAlertDialogs is null)
                    CustomAlertDialogs = RENNONORLocator.Instance.Resolve<ICustomAlertDialog>();

                // The first and last callbacks leave the screen through BackCommand without
                // aborting. The middle one clears EQName, which also turns IsValidEQ false through
                // its setter, and clears IsUserEdittingPreset so that the next SaveCommand takes
                // the new-preset path.
                CustomAlertDialogs.BuildSimpleDialog(CoreLocalized.PresetSaved,
                    Localized.PresetSavedText, Localized.GoBack, Localized.CreateOther, (arg) =>
                    {
                        BackCommand(abortTransaction: false);
                    }, (arg) =>
                    {
                        EQName = string.Empty;
                        IsUserEdittingPreset = false;
                    }, (arg) =>
                    {
                        BackCommand(abortTransaction: false);
                    }
                );
                CustomAlertDialogs.Show();

            });
        }

        /// <summary>
        /// Only presetName is read from the tuple. A name already used on AudioPath shows the
        /// repeated-name dialog and saves nothing; otherwise the current slider values are saved
        /// under that name and the confirmation follows.
        /// </summary>
        private void SaveNewPresetAction((bool isOvveride, string presetName) param)
        {
            if (HaloProduct.CheckIfPresetNameIsRepeated(param.presetName, AudioPath))
            {
                Logger.D($"Name: {param.presetName} for AudioPath {AudioPath} is repeated.");
                ShowRepeatedCustomPresetNameAlertDialog();
                return;
            }

            AdvancedEQ customPreset = GetCurrentPreset(AudioPath, param.presetName);
            HaloProduct.SaveAdvancedEQ(customPreset);
            ShowPresetSavedConfirmationAlertDialog();
        }

        private void OverrideExistingPresetAction()
        {
            // The preset is rebuilt from the sliders under the current EQName and takes the cached
            // preset's Index for AudioPath. GetCachedAdvancedEQ must return a preset here, since
            // its Index is read without a null check.
            AdvancedEQ customPreset = GetCurrentPreset(AudioPath, EQName);
            AdvancedEQ cachedPreset = HaloProduct.GetCachedAdvancedEQ(AudioPath);
            customPreset.Index = cachedPreset.Index;

            HaloProduct.SaveAdvancedEQ(customPreset);
            ShowPresetSavedConfirmationAlertDialog();
        }
    }
}
