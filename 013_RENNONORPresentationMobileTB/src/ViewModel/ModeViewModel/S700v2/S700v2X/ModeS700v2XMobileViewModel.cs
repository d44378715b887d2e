using System;
using System.Threading.Tasks;
using RENNONOR.Core;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Mode.S700v2;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.S700v2.S700v2X
{
    public class ModeS700v2XMobileViewModel : ModeS700v2MobileViewModel
    {
        protected S700v2XProduct S700v2XProduct { get; set; }

        public ModeS700v2XMobileViewModel() : base()
        {
        }

        public override async Task Start(Product product)
        {
            S700v2XProduct = product as S700v2XProduct;
            DualMode = DUAL_MODE.XBOX;
            PresetMode = S700v2XProduct.RemappableButtonFunction;

            if (PresetModeList.Count == 0)
            {
                SetPresetModeList();
            }

            await base.Start(product);
        }

        protected override void OnPresetModeChanged(DUAL_MODE mode, Option<S700V2_REMAPPABLE_BUTTON_FUNCTION> newOption)
        {
            S700v2Product.RemappableButtonFunction = newOption.Type;
        }
    }
}
