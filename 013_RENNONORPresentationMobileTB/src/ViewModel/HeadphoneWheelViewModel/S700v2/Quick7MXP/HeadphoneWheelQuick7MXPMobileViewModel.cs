using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheel.S700v2;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.HeadphoneWheelViewModel.S700v2.Quick7MXP
{
    public class HeadphoneWheelQuick7MXPMobileViewModel : HeadphoneWheelS700v2MobileViewModel
    {
        public HeadphoneWheelQuick7MXPMobileViewModel() : base()
        {
        }

        // The screen selects the function the headset has, as the S700v2 X screen does.
        public override System.Threading.Tasks.Task Start(Product product)
        {
            PresetMode = ((S700v2Product)product).RemappableEncoderFunction;
            return base.Start(product);
        }

        protected override void OnPresetModeChanged(DUAL_MODE mode, Option<S700V2_REMAPPABLE_ENCODER_FUNCTION> newOption)
        {
            S700v2Product.RemappableEncoderFunction = newOption.Type;
        }

        public override bool IsQuick7 => false;
        public override string ConsoleText => "XBOX";
    }
}
