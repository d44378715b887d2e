using Newtonsoft.Json.Linq;
using RENNONOR.Core.Network;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Halo.HaloP;
using RENNONOR.Core.Products.Halo.HaloX;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Workflows.Tasks;
using System;
using Xamarin.Forms;

namespace RENNONOR.Core.Products.Halo.Workflows.Tasks
{
    /// <summary>
    /// Reads the running firmware version. It retries once on macOS and reports an unresponsive
    /// receiver for transmitter products.
    /// </summary>
    public class GetRunningFWVersionsTask : Products.Workflows.Tasks.GetDIAGRunningFWVersionTask
    {
        private int _currentTaskAttempt = 0;
        private int _maxAttempts = 2;
        protected override Type GetFWVersionOutgoingMessageType => typeof(GetFWVersionOutgoingMessage);

        protected override void OnMessageFailed(OutgoingIOMessage sentMsg, Error err)
        {
            // This counter is shared by every message in the task and is never reset, so the macOS
            // retry happens only once per task.
            _currentTaskAttempt += 1;

            // This is a hack to quiet an apparent macOS bug with GET_FW_VERSION_MSG always failing after
            // attempting to reconnect, but then the app disconnects because this was the last task in the workflow
            if (Device.RuntimePlatform == Device.macOS && _currentTaskAttempt < _maxAttempts)
            {
                SendMessage(sentMsg);

                return;
            }

            if (Product is HaloPTXProduct || Product is HaloXTXProduct)
            {
                //Best effort.  This may be a TX connecting to a disconnected RX.
                Logger.E($"It may be TX trying to communicate with unpair RX\n" +
                    $"sentMsg: {sentMsg.GetType().Name}, error: {err}");
                // The terminal failure carries a receiver-not-responding code instead of the raw
                // IO error, so callers can tell the case apart.
                OnFailed(new Error($"{GetType().Name}", Error.CODE.HALO_RX_NOT_RESPONDING, $"Halo RX is not responding to {GetType().Name}"), true);
            }
            else
                base.OnMessageFailed(sentMsg, err);
        }
    }
}
