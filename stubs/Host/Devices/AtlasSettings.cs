// Stand-in: what a simulated Atlas headset (Dagger, Longbow) keeps on its DIAG side: the X2 configs the
// Atlas DIAG messages set (mic monitor, SHH) and what its events report (the transmitter's radio link to
// the headset, the headset's battery, the mic boom). Its Windows audio (volumes, mutes) is its
// USBAudioDevice. Public so a test can set the headset up and read back what the app wrote.
namespace RENNONOR.Host.Platform.Devices
{
    public class AtlasSettings
    {
        public readonly object SyncRoot = new object();

        /// <summary>
        /// X2 config 0x0D.
        /// </summary>
        public bool MicMonitorEnabled { get; set; }

        /// <summary>
        /// X2 config 0x0E.
        /// </summary>
        public bool SHHEnabled { get; set; }

        /// <summary>
        /// For a Longbow transmitter: whether its headset is on the air with it.
        /// </summary>
        public bool HeadsetLinked { get; set; }

        /// <summary>
        /// The headset's battery level, 0 (empty) to 5 (full).
        /// </summary>
        public byte BatteryLevel { get; set; } = 5;

        public bool MicBoomAttached { get; set; } = true;
    }
}
