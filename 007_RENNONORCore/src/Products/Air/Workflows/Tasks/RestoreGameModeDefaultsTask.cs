/*
 * Turns game mode off as its default. The constructor seeds the 'setting' input with a disabled
 * GameModeEnabledSetting, and MessagesForSetting sends one gaming-mode message with false.
 */
using System.Collections.Generic;
using System.Threading;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS;
using RENNONOR.Core.Products.Air.Settings;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks
{
    public class RestoreGameModeDefaultsTask : ApplyIOMessageSettingsTask
    {
        public RestoreGameModeDefaultsTask()
        {
            StaticInput["setting"] = new GameModeEnabledSetting(false);
        }

        protected override List<OutgoingIOMessage> MessagesForSetting(ProductSetting setting)
        {
            // The setting argument is ignored, so the outgoing value is always false.
            return new List<OutgoingIOMessage>() {
                new SetGamingModeOutgoingMessage(false)
            };
        }

        protected override void OnResponseReceived(IncomingIOMessage receivedMsg, OutgoingIOMessage sentMsg)
        {
            // Blocks the calling thread for 250 ms after each response before the base class
            // handles it.
            Thread.Sleep(250);
            base.OnResponseReceived(receivedMsg, sentMsg);
        }
    }

}
