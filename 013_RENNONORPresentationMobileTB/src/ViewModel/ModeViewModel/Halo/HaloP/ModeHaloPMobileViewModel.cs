using System.Collections.Generic;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.Halo.HaloP
{
    using Constants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

    public class ModeHaloPMobileViewModel : ModeHaloMobileViewModel
    {
        protected HaloPRXProduct HaloPProduct { get; set; }

        public ModeHaloPMobileViewModel ()
        {
        }

        public override void OnAppearing ()
        {
            base.OnAppearing ();
        }

        public override void OnDisappearing ()
        {
            base.OnDisappearing ();
        }

        public override async Task Start (Product product)
        {
            HaloPProduct = product as HaloPRXProduct;
            if (HaloPProduct.TXState == Constants.TX_STATE.TX_STATE_POWERED_PC) {
                ConsoleCommand (false);
            } else {
                PCCommand (false);
            }
            await base.Start (product);
        }

        protected override void ConsoleCommand (bool refreshList)
        {
            PresetMode = HaloPProduct.ConsoleModeRemappableButtonFunction;
            DualMode = DUAL_MODE.PLAYSTATION;
            base.ConsoleCommand (refreshList);
        }

        protected override void PCCommand (bool refreshList)
        {
            PresetMode = HaloPProduct.PCModeRemappableButtonFunction;
            base.PCCommand (refreshList);
        }

        protected override void OnPresetModeChanged (DUAL_MODE mode, Option<Constants.REMAPPABLE_BUTTON_FUNCTION> newOption)
        {
            if (mode == DUAL_MODE.PLAYSTATION) {
                HaloPProduct.ConsoleModeRemappableButtonFunction = newOption.Type;
            } else {
                HaloPProduct.PCModeRemappableButtonFunction = newOption.Type;
            }
        }

        protected override List<Constants.REMAPPABLE_BUTTON_FUNCTION> AllRemappableButtonFunctions ()
        {
            return DualMode == DUAL_MODE.PLAYSTATION ? HaloPProduct.AllConsoleModeRemappableButtonFunctions : HaloPProduct.AllPCModeRemappableButtonFunctions;
        }

        public override string ConsoleText {
            get { return Localized.PlatformPlaystation; }
        }

        public override bool IsHaloX {
            get { return false; }
        }
    }
}
