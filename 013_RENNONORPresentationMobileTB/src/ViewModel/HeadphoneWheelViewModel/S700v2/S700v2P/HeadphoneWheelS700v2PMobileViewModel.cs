using System.Threading.Tasks;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheel.S700v2;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.S700v2.S700v2P
{
    public class HeadphoneWheelS700v2PMobileViewModel : HeadphoneWheelS700v2MobileViewModel
    {
         protected S700v2PProduct S700v2PProduct { get; set; }
        public HeadphoneWheelS700v2PMobileViewModel() : base()
        {
        }

        public override async Task Start(Product product)
        {
            S700v2PProduct = product as S700v2PProduct;
            DualMode = DUAL_MODE.PLAYSTATION;
            PresetMode = S700v2PProduct.RemappableEncoderFunction;

            if (PresetModeList.Count == 0)
            {
                SetPresetModeList();
            }

            await base.Start(product);
        }

        protected override void OnPresetModeChanged(DUAL_MODE mode, Option<S700V2_REMAPPABLE_ENCODER_FUNCTION> newOption)
        {
                S700v2Product.RemappableEncoderFunction = newOption.Type;
        }
    }
}
