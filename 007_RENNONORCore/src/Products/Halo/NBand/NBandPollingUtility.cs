/*
 * Holds a settable listener for advanced EQ settings and exposes Poll, which takes an audio path,
 * a new and a cached N-band EQ setting, and a broadcast flag.
 */
using RENNONOR.Core.Products.Halo.IOMessages;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Core.Products.Halo.Listeners;
using RENNONOR.Core.Products.Halo.Settings.NBand;

namespace RENNONOR.Core.Products.Halo.NBand
{
    public class NBandPollingUtility
    {
        public IHaloAdvancedEQSettingsListener AdvancedEQSettingsListener { set; get; }

        public void Poll(AUDIO_PATH path, NBandEQSetting newNBandEQSetting, NBandEQSetting cachedNBandEQSetting, bool broadcast)
        {
        }
    }
}
