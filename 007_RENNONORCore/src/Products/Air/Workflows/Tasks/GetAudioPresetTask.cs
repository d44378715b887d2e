/*
 * Reads the current EQ preset from an AirPearlProduct and publishes it as an AudioPresetSetting. A
 * product flagged IsFirmwareMP finishes at once without asking the device and without output.
 * Otherwise one preset request is sent, and the reply's mode is wrapped in an AudioPreset.
 */
using RENNONOR.Core.Platform;
using RENNONOR.Core.Products.Workflows.Tasks;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS;
using RENNONOR.Core.Products.Air.Settings;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks
{
    public class GetAudioPresetTask : IOMessageTask
    {
        #region Overrides

        public override int MaxAttempts { get { return 1; } }

        protected override void StartExecution()
        {
            var product = (AirPearlProduct)FirstInputMatchingKey("product");
            if (product != null)
            {
                // The flag is written by GetMCUVersionTask from the reported version. When it is
                // true, this task succeeds with no setting in Output.
                if (product.IsFirmwareMP)
                {
                    Logger.I("Firmware is MP. Skipping task.");
                    OnFinished();
                    return;
                }
                SendMessage(new GetEQPresetOutgoingMessage());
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
            OnProgress(0.75f);
            var setting = new AudioPresetSetting(new AudioPreset((receivedMsg as GetEQPresetIncomingMessage).Mode));
            // The same object is stored under two keys: "audioPresetSetting" and the generic
            // "setting" that the other get tasks also use.
            Output["audioPresetSetting"] = setting;
            Output["setting"] = setting;
            OnFinished();
        }
        #endregion
    }
}
