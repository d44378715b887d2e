/*
 * Hosts the custom microphone EQ preset screen for a Halo product, built on the shared
 * custom-preset base view model. Start accepts either a tuple with an option to edit or a bare
 * product and audio path for a new preset, and sets the name, title and edit flags to match. It
 * then enables preview, passes the product's active mic advanced EQ to the base, and awaits the
 * base Start. BackCommand leaves without saving, while save and reset go to the base class.
 */
using System.Windows.Input;
using System.Threading.Tasks;

using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Utilities;
using static RENNONOR.Core.Logger;
using static RENNONOR.Core.Products.Utilities;

using Xamarin.Forms;

using static RENNONOR.Presentation.Mobile.TB.ViewModel.CustomPresetViewModel.Halo.BaseCustomPresetViewModel;
using static RENNONOR.Core.ViewModel.HaloViewModel.Types;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.CustomMicPreset.Halo
{
    public class CustomMicPresetHaloMobileViewModel : RENNONOR.Presentation.Mobile.TB.ViewModel.CustomPresetViewModel.Halo.BaseCustomPresetViewModel
	{
	    /// <summary>
	    /// Holds the option from a three-item tuple; the plain product path sets it to null.
	    /// </summary>
	    protected Option<MIC_OPTION_PRESET> CustomMicOptionEQToEdit {get;set;}

        #region ICommands

        private ICommand _backClickedCommand;
        private ICommand _saveClickedCommand;
        private ICommand _resetClickedCommand;

	    #endregion

		public CustomMicPresetHaloMobileViewModel()
		{
		}

		public override void OnAppearing()
		{
			base.OnAppearing();
		}

		public override void OnDisappearing()
		{
			base.OnDisappearing();
		}

		public override async Task Start(object obj)
		{
			if (obj is System.Tuple<Product, AUDIO_PATH, Option<MIC_OPTION_PRESET>> results)
			{
				Logger.D($"User is editting custom preset: {results.Item1}");

				// EqChanged starts true whenever an option came in, saved or not. Only the
				// two-item path starts it false.
				EqChanged = true;
				HaloProduct = results.Item1 as RENNONOR.Core.Products.Halo.HaloProduct;
				AudioPath = results.Item2;
				CustomMicOptionEQToEdit = results.Item3;
                // A saved option opens in edit mode with its name and the edit title; an unsaved
                // one looks like a new preset.
                IsUserEdittingPreset = !CustomMicOptionEQToEdit.IsUnsavedItem;
                EQName = !CustomMicOptionEQToEdit.IsUnsavedItem ? CustomMicOptionEQToEdit.Name : string.Empty;
                CustomPresetScreenTitle = !CustomMicOptionEQToEdit.IsUnsavedItem ? TB_Localization.Localized.EditCustomPresetTitle : TB_Localization.Localized.CreateNewCustomPresetTitle;
			}
			else if (obj is System.Tuple<Product, AUDIO_PATH> device)
			{
				Logger.D("User creating a new custom preset");

				EqChanged = false;
				HaloProduct = device.Item1 as RENNONOR.Core.Products.Halo.HaloProduct;
				AudioPath = device.Item2;
				CustomMicOptionEQToEdit = null;
                IsUserEdittingPreset = false;
                EQName = string.Empty;
                CustomPresetScreenTitle = TB_Localization.Localized.CreateNewCustomPresetTitle;
			}

			IsPreviewEnable = true;

			// Uses the mic advanced EQ whichever branch ran, and does so before base.Start.
			OnActiveAdvancedEQChanged(HaloProduct.ActiveMicAdvancedEQ);

			await base.Start(HaloProduct);
		}


		/// <summary>
		/// The returned false is fixed. Only abortTransation true clears CurrentCustomEQ; then
		/// preview is disabled, the name emptied, and the base navigates back from landscape.
		/// </summary>
		public override bool BackCommand(bool abortTransation)
		{
			// On back button navigation don't save any thing
			// just switch back to the last page loaded
			if (abortTransation)
			{
				CurrentCustomEQ = null;
			}

			IsPreviewEnable = false;
            EQName = string.Empty;

			base.NavigateToPreviousScreenFromLandscape();

			return false;
		}

		#region ICommands

		/// <summary>
		/// Commands are created on first access and reused. The back button passes true, so unsaved
		/// edits are dropped.
		/// </summary>
		public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command(() =>
                                                      {
                                                          BackCommand(true);
                                                      }));

        public ICommand SaveClickedCommand => _saveClickedCommand ?? (_saveClickedCommand = new Command(() =>
                                                       {
                                                           SaveCommand();
                                                       }));

        public ICommand ResetClickedCommand => _resetClickedCommand ?? (_resetClickedCommand = new Command(() =>
                                                        {
                                                            ResetCommand();
                                                        }));

		#endregion
	}
}
