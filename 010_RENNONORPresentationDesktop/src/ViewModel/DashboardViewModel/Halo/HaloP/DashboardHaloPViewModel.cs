using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Presentation.Desktop.Interfaces;

namespace RENNONOR.Presentation.Desktop.ViewModel.DashboardViewModel.Halo.HaloP
{
    /// <summary>
    /// Dashboard for the Halo P: chat boost and the game/chat mix exist from the MR1 firmware on;
    /// on an MP release the product drops the writes.
    /// </summary>
    public class DashboardHaloPViewModel : DashboardHaloViewModel, ILifecycleObject
    {
        private HaloPProduct HaloPProduct { get; set; }

        public override void Start(Product product)
        {
            HaloPProduct = product as HaloPProduct;
            base.Start(product);
        }

        protected override void ApplyChatBoostEnabled(bool enabled)
        {
            if (HaloPProduct == null)
                return;

            HaloPProduct.ChatBoostEnabled = enabled;
        }

        protected override void ApplyGameChatMixLevel(float level)
        {
            if (HaloPProduct == null)
                return;

            HaloPProduct.GameChatMixLevelSetting = level;
        }
    }
}
