// Stand-in: the settings a simulated Audiowise product keeps (a pair of AirPearl/SYN Buds earbuds, which
// share them, or one AirChatty unit): what the real earbuds store and report over the CS service (battery
// levels, tap functions, EQ preset, game mode, secondary advertising) and over the OTA service (battery
// voltage). Public so a test can set the earbuds up and read back what the app wrote; this is the
// stand-in's API, not the product's.
using System.Linq;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Air;

namespace RENNONOR.Host.Platform.Devices
{
    public class AirSettings
    {
        /// <summary>
        /// Tap slots: five of the left earbud, then five of the right (BUTTON_PRESS_INDEX).
        /// </summary>
        public const int BUTTON_SLOT_COUNT = 10;

        readonly object _lock = new object();
        byte _leftBatteryPercent = 80;
        byte _rightBatteryPercent = 75;
        ushort _batteryMillivolts = 3950;
        byte[] _buttonFunctions;
        AUDIO_PRESET_MODE _audioPreset;
        bool _gameModeEnabled;
        bool _secondaryAdvertisingEnabled;

        public AirSettings()
        {
            RestoreDefaults();
        }

        public byte LeftBatteryPercent
        {
            get { lock (_lock) return _leftBatteryPercent; }
            set { lock (_lock) _leftBatteryPercent = value; }
        }

        public byte RightBatteryPercent
        {
            get { lock (_lock) return _rightBatteryPercent; }
            set { lock (_lock) _rightBatteryPercent = value; }
        }

        /// <summary>
        /// What the OTA service reports as the primary unit's battery voltage.
        /// </summary>
        public ushort BatteryMillivolts
        {
            get { lock (_lock) return _batteryMillivolts; }
            set { lock (_lock) _batteryMillivolts = value; }
        }

        /// <summary>
        /// The function byte of each tap slot (a copy).
        /// </summary>
        public byte[] ButtonFunctionBytes
        {
            get { lock (_lock) return (byte[])_buttonFunctions.Clone(); }
            set { lock (_lock) _buttonFunctions = (byte[])value.Clone(); }
        }

        public ButtonFunctions ButtonFunctions
        {
            get
            {
                var f = ButtonFunctionBytes.Select(b => (BUTTON_FUNCTION)b).ToArray();
                return new ButtonFunctions(f[0], f[1], f[2], f[3], f[4], f[5], f[6], f[7], f[8], f[9]);
            }
            set
            {
                ButtonFunctionBytes = new[]
                {
                    (byte)value.LeftSinglePress, (byte)value.LeftDoublePress, (byte)value.LeftTripplePress, (byte)value.LeftHold2Seconds, (byte)value.LeftDoublePressThenLongHold,
                    (byte)value.RightSinglePress, (byte)value.RightDoublePress, (byte)value.RightTripplePress, (byte)value.RightHold2Seconds, (byte)value.RightDoublePressThenLongHold,
                };
            }
        }

        public AUDIO_PRESET_MODE AudioPreset
        {
            get { lock (_lock) return _audioPreset; }
            set { lock (_lock) _audioPreset = value; }
        }

        public bool GameModeEnabled
        {
            get { lock (_lock) return _gameModeEnabled; }
            set { lock (_lock) _gameModeEnabled = value; }
        }

        /// <summary>
        /// Whether the primary earbud lets the secondary one advertise (for the firmware update).
        /// </summary>
        public bool SecondaryAdvertisingEnabled
        {
            get { lock (_lock) return _secondaryAdvertisingEnabled; }
            set { lock (_lock) _secondaryAdvertisingEnabled = value; }
        }

        /// <summary>
        /// Factory settings: the default tap functions, the signature sound preset, game mode off.
        /// </summary>
        public void RestoreDefaults()
        {
            ButtonFunctions = ButtonFunctions.DefaultButtonFunctions();
            AudioPreset = AUDIO_PRESET_MODE.SIGNATURE_SOUND;
            GameModeEnabled = false;
            SecondaryAdvertisingEnabled = false;
        }

        public override string ToString()
        {
            return $"battery L {LeftBatteryPercent}% R {RightBatteryPercent}% ({BatteryMillivolts} mV), preset {AudioPreset}, game mode {GameModeEnabled}, taps {string.Join(",", ButtonFunctionBytes)}";
        }
    }
}
