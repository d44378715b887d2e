/*
 * Backs the screen for creating a named custom LED color on a Viper product. Start stores the
 * product and clears the name. Each color picked through OnLEDColorChanged is remembered and
 * previewed on the device, and the name setter keeps IsValidLEDColor in step. Save checks the name
 * against the product's existing LED colors, then commits a CUSTOM LEDColor built from the last
 * picked color and goes back; back aborts the product's LED color creation transaction and goes
 * back.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using static RENNONOR.Core.Logger;
using Xamarin.Forms;
using RENNONOR.Core.Products.Viper;

using Xamarin.Forms.Xaml;
using RENNONOR.Core.Products;
using RENNONOR.Presentation.Mobile.ViewModel;
using RENNONOR.Core.Utilities;
using RENNONOR.Presentation.Mobile.Localization;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.CustomColorPreset.Viper
{
    public class CustomColorPresetViperMobileViewModel : MobileProductViewModel
    {
	    #region Fields
		protected ViperProduct ViperProduct { get; set; }
	    private string _ledColorName;
		private bool _isValidLEDColor;
	    /// <summary>
	    /// Holds the last color from OnLEDColorChanged. SaveClicked builds the saved color from its
	    /// R, G and B, each cast from double to float.
	    /// </summary>
	    private Color _selectedColor { get; set; }
		#endregion
		#region Constructors
		public CustomColorPresetViperMobileViewModel()
		{
		}
		#endregion
		#region Click methods
		private async Task SaveClicked()
		{
			// Empty or null names end here silently, since IsValidLEDColor is false for them.
			if (!IsValidLEDColor) { return; }

			try
			{
				// A repeated name is raised as RepeatedNameException so the catch below shows its
				// title and body as an alert. Nothing is committed and the screen stays open.
				// Other exceptions are not caught here.
				if (Core.Products.Utilities.IsNameRepeated(ViperProduct.AllLEDColors, LEDColorName))
				{
					RepeatedNameException exception = new RepeatedNameException();
					exception.Title = "Error";
					exception.Body = $"RepeatedName in LED Color Preset: {LEDColorName}.";
					throw exception;
				}
				var _ledColor = new LEDColor((float)_selectedColor.R, (float)_selectedColor.G, (float)_selectedColor.B);
				_ledColor.Name = LEDColorName;
				_ledColor.Type = LED_COLOR_TYPE.CUSTOM;
				ViperProduct.CommitLEDColorCreationTransaction(_ledColor);
				NavigateToPreviousScreen();
			}
			catch (RepeatedNameException e)
			{
				await MobileNavigation.DisplayAlertAsync(e.Title, e.Body, Localized.OK);
			}
		}

		public void OnLEDColorChanged(Xamarin.Forms.Color selectedLEDColor)
		{
			try
			{
				// Stored before the preview, so a failed preview, which is only logged, still
				// leaves the choice ready for saving.
				_selectedColor = selectedLEDColor;
				LEDColor color = new LEDColor((float)selectedLEDColor.R, (float)selectedLEDColor.G, (float)selectedLEDColor.B);
				ViperProduct.PreviewLEDColor(color);
			}
			catch (System.Exception ex)
			{
				E("OnLedColorChanged() caught exception: " + ex.StackTrace);
			}
		}

		private void BackClicked()
		{
			// Aborts the creation transaction on the product before leaving, so nothing from this
			// screen is committed.
			ViperProduct.AbortLEDColorCreationTransaction();
			NavigateToPreviousScreen();
		}

		private void ResetCustomLEDColor()
		{
			LEDColorName = string.Empty;
		}
		#endregion

		public override async Task Start(Product product)
		{
			ViperProduct = product as ViperProduct;
            // Clearing the name also sets IsValidLEDColor false, so save does nothing until a name
            // is typed.
            ResetCustomLEDColor();
            await base.Start(product);
		}

		#region Custom Properties

		public string LEDColorName
		{
			get { return _ledColorName; }
			set
			{
				_ledColorName = value;
				OnPropertyChanged(nameof(LEDColorName));
				// Runs on every set, even with an unchanged value: "" gives false and "Blue" gives
				// true.
				IsValidLEDColor = !string.IsNullOrEmpty(value);
			}
		}
		public bool IsValidLEDColor
		{
			get { return _isValidLEDColor; }
			set
			{
				_isValidLEDColor = value;
				OnPropertyChanged(nameof(IsValidLEDColor));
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
