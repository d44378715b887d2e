/*
 * Adapts the Halo wheel view model to a HaloPRXProduct, whose console side is PlayStation. Start
 * reads the product's TX state to pick console or PC mode, and the command overrides load that
 * mode's stored encoder function into PresetMode before the base class builds the list. Choices
 * made in the base class come back through OnPresetModeChanged and are stored in the matching
 * product slot. AllRemappableEncoderFunctions gives the base class the list for the current
 * DualMode.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloP;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.Halo.HaloP
{
    public class HeadphoneWheelHaloPMobileViewModel : HeadphoneWheelHaloMobileViewModel
    {
        protected HaloPRXProduct HaloPProduct { get; set; }

        public HeadphoneWheelHaloPMobileViewModel() : base()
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

        public async override Task Start(RENNONOR.Core.Products.Product product)
        {
            // Any product that is not a HaloPRXProduct leaves this null, and the TXState read
            // below throws.
            HaloPProduct = product as HaloPRXProduct;
            if (HaloPProduct.TXState == TX_STATE.BASE_3DAUDIO_ONLY)
            {
                // refreshList is false because HaloProduct is still null here, so
                // SetPresetModeList would return early; the awaited base Start sets it and builds
                // the list.
                ConsoleCommand(false);
            }
            else
            {
                PCCommand(false);
            }
            await base.Start(product);
        }

        protected override void ConsoleCommand(bool refreshList)
        {
            // PresetMode and DualMode are set before the base call, so a refresh loads the
            // PlayStation list and marks the stored function.
            PresetMode = HaloPProduct.ConsoleModeRemappableEncoderFunction;
            DualMode = DUAL_MODE.PLAYSTATION;

            base.ConsoleCommand(refreshList);
        }

        protected override void PCCommand(bool refreshList)
        {
            PresetMode = HaloPProduct.PCModeRemappableEncoderFunction;

            base.PCCommand(refreshList);
        }

        protected override void OnPresetModeChanged(DUAL_MODE mode, Option<REMAPPABLE_ENCODER_FUNCTION> newOption)
        {
            // PLAYSTATION selects the console slot; any other mode, including PC, writes the PC
            // slot.
            if (mode == DUAL_MODE.PLAYSTATION)
            {
                HaloPProduct.ConsoleModeRemappableEncoderFunction = newOption.Type;
            }
            else
            {
                HaloPProduct.PCModeRemappableEncoderFunction = newOption.Type;
            }
        }

        protected override List<REMAPPABLE_ENCODER_FUNCTION> AllRemappableEncoderFunctions()
        {
            if (DualMode == DUAL_MODE.PLAYSTATION)
            {
                return HaloPProduct.AllConsoleModeRemappableEncoderFunctions;
            }
            else
            {
                return HaloPProduct.AllPCModeRemappableEncoderFunctions;
            }
        }

        public override string ConsoleText => Localized.PlatformPlaystation;

        public override bool IsHaloX => false;
    }
}
