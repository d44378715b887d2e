using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Presentation.Desktop.Interfaces;

namespace RENNONOR.Presentation.Desktop.ViewModel.DashboardViewModel.Halo.HaloX
{
    /// <summary>
    /// Dashboard for the Halo X: chat boost and the game/chat mix are HaloXProduct settings.
    /// </summary>
    public class DashboardHaloXViewModel : DashboardHaloViewModel, ILifecycleObject
    {
        private HaloXProduct HaloXProduct { get; set; }

        public override void Start(Product product)
        {
            // Set before base.Start, which shows the product's values at once.
            HaloXProduct = product as HaloXProduct;
            base.Start(product);
        }

        protected override void ApplyChatBoostEnabled(bool enabled)
        {
            if (HaloXProduct == null)
                return;

            HaloXProduct.ChatBoostEnabled = enabled;
        }

        protected override void ApplyGameChatMixLevel(float level)
        {
            if (HaloXProduct == null)
                return;

            HaloXProduct.GameChatMixLevelSetting = level;
        }
    }
}
