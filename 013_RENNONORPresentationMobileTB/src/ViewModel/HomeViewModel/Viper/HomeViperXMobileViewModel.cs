using System.Threading.Tasks;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Viper;
using Localized = RENNONOR.Presentation.Mobile.TB.TB_Localization.Localized;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HomeViewModel.Viper
{
    /// <summary>
    /// Home screen of the Xbox amplifier: its configuration switch toggles between PC and Xbox.
    /// </summary>
    public class HomeViperXMobileViewModel : HomeViperViewModel
    {
        protected ViperXProduct ViperXProduct { get; set; }

        public HomeViperXMobileViewModel()
        {
        }

        public override Task Start(Product product)
        {
            ViperXProduct = product as ViperXProduct;
            return base.Start(product);
        }

        protected override MCU_MODE PCMCUMode => MCU_MODE.VIPERX_PC;

        protected override MCU_MODE ConsoleMCUMode => MCU_MODE.VIPERX_XBOX;

        public override string GamePlatformTitle => Localized.PlatformXbox;

        public override string ConfigurationSwitchConsoleLabel => Localized.PlatformXbox;
    }
}
