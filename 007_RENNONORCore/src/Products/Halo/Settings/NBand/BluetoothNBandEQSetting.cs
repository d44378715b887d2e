using System.Collections.Generic;

namespace RENNONOR.Core.Products.Halo.Settings.NBand
{
    /// <summary>
    /// N-band EQ of the Bluetooth audio path: the live curve and the presets saved on the headset.
    /// </summary>
    public class BluetoothNBandEQSetting : NBandEQSetting
    {
        public BluetoothNBandEQSetting(AdvancedEQ active, Dictionary<int, AdvancedEQ> saved) : base(active, saved)
        {
        }

        /// <summary>
        /// A read-back of the live curve only; Saved stays null.
        /// </summary>
        public BluetoothNBandEQSetting(AdvancedEQ active)
        {
            Active = active;
        }

        /// <summary>
        /// Active and Saved stay null until the caller assigns them.
        /// </summary>
        public BluetoothNBandEQSetting()
        {
        }
    }
}
