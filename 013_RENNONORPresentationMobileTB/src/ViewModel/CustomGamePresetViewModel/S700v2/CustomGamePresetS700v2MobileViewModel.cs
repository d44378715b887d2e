/*
 * Edits the custom game EQ preset of an S700v2 product with three sliders. Start opens a creation
 * transaction on the product, loads the slider values from the product's first CUSTOM game preset,
 * then runs the base Start. Each slider change is previewed on the product unless it matches that
 * stored preset. Save commits a new GamePreset from the three values and back aborts the
 * transaction; both leave the screen.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using static RENNONOR.Core.Logger;
using Xamarin.Forms;
using static System.Linq.Enumerable;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products;
using RENNONOR.Presentation.Mobile.ViewModel;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.CustomGamePresetViewModel.S700v2
{
    public class CustomGamePresetS700v2MobileViewModel : MobileProductViewModel
    {
	    #region Fields
		protected S700v2Product s700v2Product { get; set; }
		/// <summary>
		/// Holds the CUSTOM preset found by ResetCustomEQ. The setters compare against its
		/// CustomEQ, so values equal to the stored ones are not previewed.
		/// </summary>
		protected GamePreset currentCustomEQ;
		private float _gameTrebleBoostValue;
		private float _gameBassBoostValue;
		private float _gameDialogLevelValue;
		#endregion

		#region Constructors
		public CustomGamePresetS700v2MobileViewModel()
		{
		}
		#endregion

		#region Custom Commands
		private ICommand _saveClickedCommand;
        public ICommand SaveClickedCommand => _saveClickedCommand ?? (_saveClickedCommand = new Command(() =>
                                                                {
                                                                    SaveClicked();
                                                                }));

        private ICommand _backClickedCommand;
        public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command(() =>
                                                                          {
                                                                              BackClicked();
                                                                          }));

        
		#endregion

		#region Click Methods
		private void SaveClicked()
		{
			try
			{
				// Any exception from building or committing is logged and the navigation is
				// skipped, so the screen stays open.
				var gp = new GamePreset(new CustomEQ(GameTrebleBoostValue, GameDialogLevelValue, GameBassBoostValue));
				s700v2Product.CommitCustomEQGamePresetCreationTransaction(gp);
				NavigateToPreviousScreen();
			}
			catch (System.Exception ex)
			{
				E($"CustomEQ error: Save Game Preset: {ex}");
			}
		}

		private void PreviewCustomEQGamePreset()
		{
			try
			{
				var gp = new GamePreset(new CustomEQ(GameTrebleBoostValue, GameDialogLevelValue, GameBassBoostValue));
				s700v2Product.PreviewCustomEQGamePreset(gp);
			}
			catch (System.Exception ex)
			{
				E("PreviewCustomEQGamePreset() caught exception: " + ex.StackTrace);
			}
		}


		private void ResetCustomEQ()
		{
			try
			{
				// FirstOrDefault gives null when no preset is CUSTOM. Reading CustomEQ then
				// throws, the catch logs it, and the sliders keep their values.
				currentCustomEQ = s700v2Product.AllGamePresets.FirstOrDefault(
					(p) => 
						(p.Mode == GAME_PRESET_MODE.CUSTOM));

				// currentCustomEQ is set first, so each setter finds its new value equal to the
				// stored one and skips the preview. Example: stored High 0.4 sets
				// GameTrebleBoostValue to 0.4 with only a property change.
				GameTrebleBoostValue = currentCustomEQ.CustomEQ.High;
				GameBassBoostValue = currentCustomEQ.CustomEQ.Low;
				GameDialogLevelValue = currentCustomEQ.CustomEQ.Mid;
			}
			catch (System.Exception ex)
			{
				E("PreviewCustomEQGamePreset() caught exception: " + ex.StackTrace);
			}
		}


		private void BackClicked()
		{
            // Aborts the transaction that Start opened, so no slider change is committed.
            s700v2Product.AbortCustomEQGamePresetCreationTransaction();
            NavigateToPreviousScreen();
		}


		#endregion

		public override async Task Start(Product product)
		{
			s700v2Product = product as S700v2Product;
		    // The transaction opens before the values load, and the previews and the commit or
		    // abort in SaveClicked and BackClicked all follow it.
		    s700v2Product.StartCustomEQGamePresetCreationTransaction();
			ResetCustomEQ();
			await base.Start(product);
		}


		#region Custom Properties
		public float GameTrebleBoostValue
		{
			get { return _gameTrebleBoostValue; }
			set
			{
				if (_gameTrebleBoostValue == value) { return; }

				_gameTrebleBoostValue = value;
				OnPropertyChanged(nameof(GameTrebleBoostValue));

				// Example: stored High 0.3. Setting 0.6 previews all three current values, while
				// setting 0.3 raises the change but sends no preview.
				if (currentCustomEQ.CustomEQ.High == value) { return; }

				PreviewCustomEQGamePreset();
			}
		}
		

		public float GameBassBoostValue
		{
			get { return _gameBassBoostValue; }
			set
			{
				if (_gameBassBoostValue == value) { return; }

				_gameBassBoostValue = value;
				OnPropertyChanged(nameof(GameBassBoostValue));

				if (currentCustomEQ.CustomEQ.Low == value) { return; }

				PreviewCustomEQGamePreset();
			}
		}


		public float GameDialogLevelValue
		{
			get { return _gameDialogLevelValue; }
			set
			{
				if (_gameDialogLevelValue == value) { return; }

				_gameDialogLevelValue = value;
				OnPropertyChanged(nameof(GameDialogLevelValue));

				if (currentCustomEQ.CustomEQ.Mid == value) { return; }

				PreviewCustomEQGamePreset();
			}
		}

		#endregion
	}
}
