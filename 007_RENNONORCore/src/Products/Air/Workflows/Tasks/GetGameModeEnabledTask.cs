/*
 * Reads whether gaming mode is on from an AirPearlProduct and publishes a GameModeEnabledSetting
 * under "setting". MP firmware finishes at once with no output. Otherwise a single gaming-mode
 * request is sent, and the reply's Enabled flag becomes the setting. ApplySettingTask writes the
 * same setting back with SetGamingModeOutgoingMessage.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS;
using RENNONOR.Core.Products.Air.Settings;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks
{
    public class GetGameModeEnabledTask : IOMessageTask
    {
        #region Overrides

        public override int MaxAttempts { get { return 1; } }

        protected override void StartExecution()
        {
            var product = (AirPearlProduct)FirstInputMatchingKey("product");
            if (product != null)
            {
                if (product.IsFirmwareMP)
                {
                    Logger.I("Firmware is MP. Skipping task.");
                    OnFinished();
                    return;
                }
                SendMessage(new GetGamingModeOutgoingMessage());
            }
            else
            {
                var error = new Error(GetType().Name, Error.CODE.INCONSISTENT_STATE, "'Product' input is null.");
                Logger.W($"error: {error}");
                OnFailed(error, true);
            }
        }

        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            Logger.D($"receivedMsg: {receivedMsg}");
            // Progress moves to 0.75 when the reply arrives, just before the task finishes.
            OnProgress(0.75f);
            var mesg = receivedMsg as GetGamingModeIncomingMessage;
            Output["setting"] = new GameModeEnabledSetting(mesg.Enabled);
            OnFinished();
        }

        #endregion
    }
}
