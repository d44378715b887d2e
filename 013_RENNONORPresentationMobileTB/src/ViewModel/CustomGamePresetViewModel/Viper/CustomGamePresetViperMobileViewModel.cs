/*
 * Lets the user build and name a new custom game EQ on a Viper product. Start resets treble, mid
 * and bass to 0.5, previews that once and clears the name. After that every slider change previews
 * the three current values on the product as an AudioPreset. Save refuses an empty or repeated
 * name, then commits the preset with its name and goes back; back aborts the product's game preset
 * creation transaction and goes back.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using static RENNONOR.Core.Logger;
using Xamarin.Forms;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Core.Products;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Presentation.Mobile.Localization;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.CustomGamePresetViewModel.Viper
{
    public class CustomGamePresetViperMobileViewModel : MobileProductViewModel
	{
		#region Fields
		protected ViperProduct ViperProduct { get; set; }
		private float _trebleValue;
		private float _midValue;
		private float _bassValue;
		private string _eqName;
		private bool _isValidEQ;
		#endregion
		#region Constructors
		public CustomGamePresetViperMobileViewModel()
		{
		}
		#endregion
		#region Click methods
		private async Task SaveClicked()
		{
			// Empty or null names stop here silently, because the EQName setter keeps IsValidEQ
			// false for them.
			if (!IsValidEQ) { return; }

			try
			{
				// A clash with any existing game preset name becomes a RepeatedNameException,
				// shown as an alert below. The preset is not committed and the screen stays. Other
				// exceptions pass through uncaught.
				if (Core.Products.Utilities.IsNameRepeated(ViperProduct.AllGamePresets, EQName))
				{
					RepeatedNameException exception = new RepeatedNameException();
					exception.Title = "Error";
					exception.Body = $"RepeatedName in AudioPreset: {EQName}.";
					throw exception;
				}
				var gp = new AudioPreset(new CustomEQ(TrebleValue, MidValue, BassValue));
				gp.CustomEQ.Name = EQName;
				// A new EQ: the product saves it under a key of its own (a key marks one already saved).
				gp.CustomEQ.NameKey = 0;
				ViperProduct.CommitCustomEQGamePresetCreationTransaction(gp);
				NavigateToPreviousScreen();
			}
			catch (RepeatedNameException e)
			{
				await MobileNavigation.DisplayAlertAsync(e.Title, e.Body, Localized.OK);
			}
		}

		private void PreviewCustomEQGamePreset()
		{
			try
			{
				// Built afresh from the current slider values on each call. The name is left
				// unset, since only the saved preset gets one.
				var gp = new AudioPreset(new CustomEQ(TrebleValue, MidValue, BassValue));
				ViperProduct.PreviewCustomEQGamePreset(gp);
			}
			catch (System.Exception ex)
			{
				E("PreviewCustomEQGamePreset() caught exception: " + ex.StackTrace);
			}
		}

		/// <summary>
		/// Writes the fields directly so the three setters don't each fire a preview. One
		/// PreviewCustomEQGamePreset then sends the 0.5/0.5/0.5 mix, and clearing the name makes
		/// IsValidEQ false.
		/// </summary>
		private void ResetCustomEQ()
		{
			_bassValue = 0.5f;
			_midValue = 0.5f;
			_trebleValue = 0.5f;
			OnPropertyChanged(nameof(BassValue));
			OnPropertyChanged(nameof(MidValue));
			OnPropertyChanged(nameof(TrebleValue));

			PreviewCustomEQGamePreset();
			EQName = string.Empty;
		}

		private void BackClicked()
		{
			ViperProduct.AbortCustomEQGamePresetCreationTransaction();
			NavigateToPreviousScreen();
		}
		#endregion

		public override async Task Start(Product product)
		{
			ViperProduct = product as ViperProduct;
			ResetCustomEQ();
			await base.Start(product);
		}
		#region Custom Properties
		public float TrebleValue
		{
			get { return _trebleValue; }
			set
			{
				// The same value returns early, so rebinding an unchanged slider sends no preview.
				if (_trebleValue == value) { return; }

				_trebleValue = value;
				OnPropertyChanged(nameof(TrebleValue));
				PreviewCustomEQGamePreset();
			}
		}
		public float MidValue
		{
			get { return _midValue; }
			set
			{
				if (_midValue == value) { return; }

				_midValue = value;
				OnPropertyChanged(nameof(MidValue));
				PreviewCustomEQGamePreset();
			}
		}
		public float BassValue
		{
			get { return _bassValue; }
			set
			{
				if (_bassValue == value) { return; }

				_bassValue = value;
				OnPropertyChanged(nameof(BassValue));
				PreviewCustomEQGamePreset();
			}
		}
		public string EQName
		{
			get { return _eqName; }
			set
			{
				_eqName = value;
				OnPropertyChanged(nameof(EQName));
				// Recomputed on every set: "" or null gives false and "Mine" gives true.
				IsValidEQ = !string.IsNullOrEmpty(value);
			}
		}
		public bool IsValidEQ
		{
			get { return _isValidEQ; }
			set
			{
				_isValidEQ = value;
				OnPropertyChanged(nameof(IsValidEQ));
			}
		}
		#endregion
		#region ICommands
		private ICommand _saveClickedCommand;
        public ICommand SaveClickedCommand => _saveClickedCommand ?? (_saveClickedCommand = new Command(async () =>
                                                               {
                                                                   await SaveClicked();
                                                               }));

        private ICommand _backClickedCommand;
        public ICommand BackClickedCommand => _backClickedCommand ?? (_backClickedCommand = new Command(() =>
                                                                          {
                                                                              BackClicked();
                                                                          }));
        #endregion
    }
}
