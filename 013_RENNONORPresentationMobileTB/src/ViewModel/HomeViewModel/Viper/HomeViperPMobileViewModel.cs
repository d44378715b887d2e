using System.Threading.Tasks;
using Xamarin.Forms;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Viper;
using RENNONOR.Presentation.Mobile.TB.ViewModel.GamePresetViewModel.Viper;
using Localized = RENNONOR.Presentation.Mobile.TB.TB_Localization.Localized;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Viper
{
    /// <summary>
    /// Home screen of the PlayStation amplifier: it adds the surround mode, and its configuration
    /// switch toggles between PC and PlayStation.
    /// </summary>
    public class HomeViperPMobileViewModel : HomeViperViewModel
    {
        private string _surroundModeName = string.Empty;

        protected ViperPProduct ViperPProduct { get; set; }

        public HomeViperPMobileViewModel()
        {
        }

        public override Task Start(Product product)
        {
            ViperPProduct = product as ViperPProduct;
            return base.Start(product);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            if (ViperPProduct == null) return;

            // The surround mode may have been changed on its own screen while this one was hidden.
            SurroundModeName = Utilities.Utilities.LocalizedName(ViperPProduct.SurroundPresetMode);
        }

        protected override void SurroundPresetClicked()
        {
            Logger.T("");
            Device.BeginInvokeOnMainThread(async () =>
            {
                await MobileNavigation.NavigateToAsync<SurroundPresetViperMobileViewModel, Product>(ViperPProduct);
            });
        }

        protected override MCU_MODE PCMCUMode => MCU_MODE.VIPERP_PC;

        protected override MCU_MODE ConsoleMCUMode => MCU_MODE.VIPERP_PS4;

        public override string GamePlatformTitle => Localized.PlatformPlaystation;

        public override string ConfigurationSwitchConsoleLabel => Localized.PlatformPlaystation;

        public override bool IsPProduct => true;

        public override string SurroundModeName
        {
            get => _surroundModeName;
            set
            {
                _surroundModeName = value;
                OnPropertyChanged(nameof(SurroundModeName));
            }
        }
    }
}
