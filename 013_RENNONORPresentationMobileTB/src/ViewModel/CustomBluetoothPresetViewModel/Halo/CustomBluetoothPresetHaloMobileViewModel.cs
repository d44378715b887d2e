/*
 * Drives the screen for creating or editing a custom Bluetooth EQ preset on a Halo product, on top
 * of the shared custom-preset base view model. Start reads the navigation tuple to choose between
 * editing a given option and creating a new one, and sets the name, title and flags to match. It
 * then turns preview on, feeds the product's active Bluetooth advanced EQ to the base, and hands
 * the product to the base Start. The three commands pass the back, save and reset buttons to
 * BackCommand and to the base SaveCommand and ResetCommand.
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

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.CustomBluetoothPresetViewModel.Halo
{
    public class CustomBluetoothPresetHaloMobileViewModel : RENNONOR.Presentation.Mobile.TB.ViewModel.CustomPresetViewModel.Halo.BaseCustomPresetViewModel
    {
	    /// <summary>
	    /// Holds the option handed in on the edit path of Start. The create path sets it to null,
	    /// so it is non-null only when a three-item tuple arrived.
	    /// </summary>
	    protected Option<BLUETOOTH_OPTION_PRESET> CustomBluetoothOptionEQToEdit { get; set; }

        #region ICommands

        private ICommand _backClickedCommand;
        private ICommand _saveClickedCommand;
        private ICommand _resetClickedCommand;

		#endregion
		#region Constructors
		public CustomBluetoothPresetHaloMobileViewModel()
		{
		}
		#endregion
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
            // A three-item tuple means an option was chosen, and its IsUnsavedItem flag decides
            // edit versus create. Example: a saved option named X gives IsUserEdittingPreset true,
            // EQName X and the edit title. An unsaved option gives false, an empty name and the
            // create title, while EqChanged is still true.
            if (obj is System.Tuple<Product, AUDIO_PATH, Option<BLUETOOTH_OPTION_PRESET>> results)
			{
				Logger.D($"User is editting custom preset: {results.Item1}");

				EqChanged = true;
				// The as cast gives null when the product is not a HaloProduct.
				HaloProduct = results.Item1 as RENNONOR.Core.Products.Halo.HaloProduct;
				AudioPath = results.Item2;
				CustomBluetoothOptionEQToEdit = results.Item3;
                IsUserEdittingPreset = !CustomBluetoothOptionEQToEdit.IsUnsavedItem;
                EQName = !CustomBluetoothOptionEQToEdit.IsUnsavedItem ? CustomBluetoothOptionEQToEdit.Name : string.Empty;
                CustomPresetScreenTitle = !CustomBluetoothOptionEQToEdit.IsUnsavedItem ? TB_Localization.Localized.EditCustomPresetTitle : TB_Localization.Localized.CreateNewCustomPresetTitle;
			}
			else if (obj is System.Tuple<Product, AUDIO_PATH> device)
			{
				Logger.D("User creating a new custom preset");

				// A two-item tuple means a fresh preset with no option, so EqChanged starts false.
				EqChanged = false;
				HaloProduct = device.Item1 as RENNONOR.Core.Products.Halo.HaloProduct;
				AudioPath = device.Item2;
				CustomBluetoothOptionEQToEdit = null;
                IsUserEdittingPreset = false;
                EQName = string.Empty;
                CustomPresetScreenTitle = TB_Localization.Localized.CreateNewCustomPresetTitle;
			}

			IsPreviewEnable = true;

			// Runs after either branch and reads HaloProduct as just assigned. If obj matched
			// neither tuple, the product from an earlier Start is used.
			OnActiveAdvancedEQChanged(HaloProduct.ActiveBluetoothAdvancedEQ);

			await base.Start(HaloProduct);
		}


		/// <summary>
		/// Always returns false. With abortTransation true it drops CurrentCustomEQ first. Either
		/// way preview is switched off and the name cleared before navigating back.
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
        /// Each command is built on first read and cached in its field, so bindings get the same
        /// instance every time. Back passes true, so the edit is dropped.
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
