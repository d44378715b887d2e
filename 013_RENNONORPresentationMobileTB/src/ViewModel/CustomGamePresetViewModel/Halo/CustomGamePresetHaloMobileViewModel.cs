/*
 * Runs the custom game EQ preset screen for a Halo product through the shared custom-preset base
 * view model. Start looks at the navigation tuple. With an option it sets up editing, or creation
 * if the option is unsaved; without one it starts a new preset and puts the product's game EQ in
 * BASIC mode. Either way it enables preview, passes the product's active game advanced EQ to
 * OnActiveAdvancedEQChanged, and awaits the base Start with the product. The back, save and reset
 * buttons reach BackCommand and the base SaveCommand and ResetCommand through cached commands.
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

using Device = Xamarin.Forms.Device;
using static RENNONOR.Core.ViewModel.HaloViewModel.Types;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.CustomGamePresetViewModel.Halo
{
    public class CustomGamePresetHaloMobileViewModel : RENNONOR.Presentation.Mobile.TB.ViewModel.CustomPresetViewModel.Halo.BaseCustomPresetViewModel
	{
	    /// <summary>
	    /// Non-null only after Start took the three-item tuple path; the two-item path resets it to
	    /// null.
	    /// </summary>
	    protected Option<GAME_OPTION_PRESET> CustomGameOptionEQToEdit {get;set;}

        #region ICommands

        private ICommand _backClickedCommand;
        private ICommand _saveClickedCommand;
        private ICommand _resetClickedCommand;

        #endregion

        public CustomGamePresetHaloMobileViewModel()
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
			// Tuple<Product, AUDIO_PATH, Option> and Tuple<Product, AUDIO_PATH> are different
			// types, so at most one branch matches. If neither matches, the fields from an earlier
			// Start stay and are used below.
			if (obj is System.Tuple<Product, AUDIO_PATH, Option<GAME_OPTION_PRESET>> results)
			{
				Logger.D($"User is editting custom preset: {results.Item1}");

				EqChanged = true;
				HaloProduct = results.Item1 as RENNONOR.Core.Products.Halo.HaloProduct;
				AudioPath = results.Item2;
				CustomGameOptionEQToEdit = results.Item3;
                // IsUnsavedItem picks create-style state. An unsaved option gets an empty name and
                // the create title; a saved one gets its own name and the edit title.
                IsUserEdittingPreset = !CustomGameOptionEQToEdit.IsUnsavedItem;
                EQName = !CustomGameOptionEQToEdit.IsUnsavedItem ? CustomGameOptionEQToEdit.Name : string.Empty;
                CustomPresetScreenTitle = !CustomGameOptionEQToEdit.IsUnsavedItem ? TB_Localization.Localized.EditCustomPresetTitle : TB_Localization.Localized.CreateNewCustomPresetTitle;
			}
			else if (obj is System.Tuple<Product, AUDIO_PATH> device)
			{
				Logger.D("User creating a new custom preset");

				EqChanged = false;
				HaloProduct = device.Item1 as RENNONOR.Core.Products.Halo.HaloProduct;
				AudioPath = device.Item2;
				CustomGameOptionEQToEdit = null;
                IsUserEdittingPreset = false;
                EQName = string.Empty;
                CustomPresetScreenTitle = TB_Localization.Localized.CreateNewCustomPresetTitle;

				// Only the new-preset path forces BASIC game EQ mode. Editing an option leaves the
				// product's mode as it was.
				HaloProduct.GameEQMode = EQ_MODE.BASIC;
			}

			IsPreviewEnable = true;

			// Called before base.Start, so the advanced EQ is in place when the base starts with
			// the product.
			OnActiveAdvancedEQChanged(HaloProduct.ActiveGameAdvancedEQ);

			await base.Start(HaloProduct);
		}


		/// <summary>
		/// Always returns false. Passing true discards CurrentCustomEQ and false keeps it; both
		/// switch preview off and clear the name before navigating back.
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
		/// Built once on first access. The back button always aborts.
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
