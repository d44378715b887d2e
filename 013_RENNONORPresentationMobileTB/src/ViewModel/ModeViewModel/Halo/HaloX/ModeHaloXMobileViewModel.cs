using System;
using System.Collections.Generic;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.Halo.HaloX
{
    using Constants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

    public class ModeHaloXMobileViewModel : ModeHaloMobileViewModel
    {
        protected HaloXRXProduct HaloXProduct { get; set; }

        public ModeHaloXMobileViewModel ()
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

        public override async System.Threading.Tasks.Task Start (Product product)
        {
            HaloXProduct = product as HaloXRXProduct;
            if (HaloXProduct.TXState == Constants.TX_STATE.TX_STATE_POWERED_PC) {
                ConsoleCommand (false);
            } else {
                PCCommand (false);
            }
            await base.Start (product);
        }

        protected override void ConsoleCommand (bool refreshList)
        {
            PresetMode = HaloXProduct.ConsoleModeRemappableButtonFunction;
            DualMode = DUAL_MODE.XBOX;
            base.ConsoleCommand (refreshList);
        }

        protected override void PCCommand (bool refreshList)
        {
            PresetMode = HaloXProduct.PCModeRemappableButtonFunction;
            base.PCCommand (refreshList);
        }

        protected override void OnPresetModeChanged (DUAL_MODE mode, Option<Constants.REMAPPABLE_BUTTON_FUNCTION> newOption)
        {
            if (mode == DUAL_MODE.XBOX) {
                HaloXProduct.ConsoleModeRemappableButtonFunction = newOption.Type;
            } else {
                HaloXProduct.PCModeRemappableButtonFunction = newOption.Type;
            }
        }

        protected override List<Constants.REMAPPABLE_BUTTON_FUNCTION> AllRemappableButtonFunctions ()
        {
            return DualMode == DUAL_MODE.XBOX ? HaloXProduct.AllConsoleModeRemappableButtonFunctions : HaloXProduct.AllPCModeRemappableButtonFunctions;
        }

        public override string ConsoleText {
            get { return Localized.PlatformXbox; }
        }

        public override bool IsHaloX {
            get { return true; }
        }
    }
}
