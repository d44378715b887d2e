using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Products.Halo;
using RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand;
using RENNONOR.Core.Products.Halo.Settings.NBand;

namespace RENNONOR.Core.Products
{
    /// <summary>
    /// The Halo n-band helpers of <see cref="Utilities"/>, kept apart from Utilities.cs because
    /// they need the Halo n-band messages.
    /// </summary>
    public static partial class Utilities
    {
        /// <summary>
        /// Turns the saved-preset replies, keyed by preset index, into the presets they describe,
        /// under the same keys.
        /// </summary>
        public static Dictionary<int, AdvancedEQ> TransformIntoAdvancedEQ(Dictionary<int, GetNBandEQPresetIncomingMessage> presetMessages)
        {
            return presetMessages.ToDictionary(pair => pair.Key, pair => NBandEQSetting.Equalizer(pair.Value));
        }
    }
}
