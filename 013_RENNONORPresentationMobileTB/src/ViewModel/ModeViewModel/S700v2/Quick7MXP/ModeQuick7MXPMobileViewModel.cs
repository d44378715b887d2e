using System;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;
using RENNONOR.Core.Products.S700v2.IOMessages.DIAG;
using RENNONOR.Presentation.Mobile.TB.ViewModel.Mode.S700v2;

namespace RENNONOR.Presentation.Mobile.TB.ViewModel.ModeViewModel.S700v2.Quick7MXP
{
    public class ModeQuick7MXPMobileViewModel : ModeS700v2MobileViewModel
    {
        public ModeQuick7MXPMobileViewModel()
        {

        }

        /// <summary>
        /// There is a single stored function here, so the mode argument is ignored.
        /// </summary>
        // The screen selects the function the headset has, as the S700v2 X screen does.
        public override System.Threading.Tasks.Task Start(Product product)
        {
            PresetMode = ((S700v2Product)product).RemappableButtonFunction;
            return base.Start(product);
        }

        protected override void OnPresetModeChanged(DUAL_MODE mode, Option<S700V2_REMAPPABLE_BUTTON_FUNCTION> newOption)
        {
            S700v2Product.RemappableButtonFunction = newOption.Type;
        }

        /// <summary>
        /// Reports false so the view treats this model as not Quick7.
        /// </summary>
        public override bool IsQuick7
        {
            get
            {
                return false;
            }
        }

        public override string ConsoleText { get => "XBOX"; }
    }
}
