/*
 * Gates the shared release-notes task by product type and firmware. An exact AirChattyProduct
 * always runs the base behaviour. Any other product is cast to AirPearlProduct: it finishes at
 * once when its firmware is MP and runs the base behaviour otherwise. A missing product fails
 * terminally.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Air.Settings;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks
{
    public class GetFWReleaseNotesTask : Products.Workflows.Tasks.GetFWReleaseNotesTask
    {
        #region Overrides

        protected override void StartExecution()
        {
            var product = (Product)FirstInputMatchingKey("product");
            if (product != null)
            {
                // This is an exact type comparison, so a subclass of AirChattyProduct falls
                // through to the AirPearlProduct cast.
                if (product.GetType() == typeof(AirChattyProduct))
                {
                    base.StartExecution();
                }
                else if (((AirPearlProduct)product).IsFirmwareMP)
                {
                    Logger.I("Firmware is MP. Skipping task.");
                    OnFinished();
                }
                else
                {
                    base.StartExecution();
                }
            }
            else
            {
                var error = new Error(GetType().Name, Error.CODE.INCONSISTENT_STATE, "'Product' input is null.");
                Logger.W($"error: {error}");
                OnFailed(error, true);
            }           
        }
        #endregion
    }
}
