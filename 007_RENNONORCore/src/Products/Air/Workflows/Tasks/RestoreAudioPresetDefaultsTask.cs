/*
 * Resets the audio preset to signature sound. The constructor seeds the 'setting' input with that
 * preset, and MessagesForSetting supplies the one message for the base class to apply.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products.Air.IOMessages.Audiowise.CS;
using RENNONOR.Core.Products.Air.Settings;
using RENNONOR.Core.Products.IOMessages;
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Products.Workflows.Tasks;

namespace RENNONOR.Core.Products.Air.Workflows.Tasks
{
    public class RestoreAudioPresetDefaultsTask : ApplyIOMessageSettingsTask
    {
        public RestoreAudioPresetDefaultsTask()
        {
            StaticInput["setting"] = new AudioPresetSetting(new AudioPreset(AUDIO_PRESET_MODE.SIGNATURE_SOUND));
        }

        protected override List<OutgoingIOMessage> MessagesForSetting(ProductSetting setting)
        {
            // The passed setting is ignored, and the message always names signature sound, so it
            // agrees with the seeded input.
            return new List<OutgoingIOMessage>() { new SetEQPresetOutgoingMessage(AUDIO_PRESET_MODE.SIGNATURE_SOUND) };
        }
    }
}
