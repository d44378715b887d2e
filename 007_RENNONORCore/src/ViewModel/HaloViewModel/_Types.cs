namespace RENNONOR.Core.ViewModel.HaloViewModel
{
    public class Types
    {
        /// <summary>
        /// Mic options presets
        /// </summary>
        public enum MIC_OPTION_PRESET : byte
        {
            /// <summary>
            /// Values are implicit and follow declaration order, so adding or reordering members
            /// shifts every value after them.
            /// </summary>
            SIGNATURE_SOUND,            // = 0,
            FULL,                       // = 1,
            CLARITY,                    // = 2,
            SMOOTH,                     // = 3,
            UNSAVED,					// = 4,
            /// <summary>
            /// MIC_1 to MIC_10 take values 5 to 14, ten slots to match PresetsLimit.
            /// </summary>
            MIC_1,                      // = 5,
            MIC_2,                      // = 6,
            MIC_3,                      // = 7,
            MIC_4,                      // = 8,
            MIC_5,                      // = 9,
            MIC_6,                      // = 10,
            MIC_7,                      // = 11,
            MIC_8,                      // = 12,
            MIC_9,                      // = 13,
            MIC_10,                     // 14
            TITLE,				        // = 15,	// not valid for MIC preset requests
            NBANDS,                     // = 16,	// not valid for MIC preset requests
            CUSTOM = UNSAVED            // = 4, the desktop's name for the unsaved slot
        }

        /// <summary>
        /// Game preset
        /// </summary>
        public enum GAME_OPTION_PRESET : byte
        {
            /// <summary>
            /// Unlike the mic enum, CUSTOM is value 4 here, and UNSAVED comes last at 17.
            /// </summary>
            SIGNATURE_SOUND,		    // = 0,
            BASS_BOOST,				    // = 1,
            BASS_AND_TREBLE_BOOST,	    // = 2,
            VOCAL_BOOST,			    // = 3,
            CUSTOM,			            // = 4,
            GAME_1,                     // = 5,
            GAME_2,                     // = 6,
            GAME_3,                     // = 7,
            GAME_4,                     // = 8,
            GAME_5,                     // = 9,
            GAME_6,                     // = 10,
            GAME_7,                     // = 11,
            GAME_8,                     // = 12,
            GAME_9,                     // = 13,
            GAME_10,                    // = 14,
            TITLE,					    // = 15,	// not valid for GAME preset requests
            NBANDS,					    // = 16,	// not valid for GAME preset requests
            /// <summary>
            /// UNSAVED sits after NBANDS, so it is not counted among the bands.
            /// </summary>
            UNSAVED                     // = 17
        }

        /// <summary>
        /// Bluetooth preset
        /// </summary>
        public enum BLUETOOTH_OPTION_PRESET : byte
        {
            /// <summary>
            /// Same layout as the mic presets: UNSAVED is 4 and the numbered slots are 5 to 14.
            /// </summary>
            SIGNATURE_SOUND,		    // = 0,
            BASS_BOOST,				    // = 1,
            BASS_AND_TREBLE_BOOST,	    // = 2,
            VOCAL_BOOST,			    // = 3,
            UNSAVED,                    // = 4
            BLUETOOTH_1,                // = 5,
            BLUETOOTH_2,                // = 6,
            BLUETOOTH_3,                // = 7,
            BLUETOOTH_4,                // = 8,
            BLUETOOTH_5,                // = 9,
            BLUETOOTH_6,                // = 10,
            BLUETOOTH_7,                // = 11,
            BLUETOOTH_8,                // = 12,
            BLUETOOTH_9,                // = 13,
            BLUETOOTH_10,               // = 14,
            TITLE,				        // = 15,	// not valid for BLUETOOTH preset requests
            NBANDS                      // = 16,	// not valid for BLUETOOTH preset requests
        }

        /// <summary>
        /// Auto shut off time
        /// </summary>
        public enum AUTO_SHUTOFF_TIME : byte
        {
            /// <summary>
            /// The values are minutes, set explicitly, so they must stay as they are even if
            /// members are reordered.
            /// </summary>
            OFF = 0,		// Must match the defines in the Gauss iOS project
            FIVE_MINUTES = 5,		// Must match the defines in the Gauss iOS project
            TEN_MINUTES = 10,	// Must match the defines in the Gauss iOS project
            TWENTY_MINUTES = 20,	// Must match the defines in the Gauss iOS project
            THIRTY_MINUTES = 30	// Must match the defines in the Gauss iOS project
        }
    }

    /// <summary>
    /// This class shares its simple name with ViewModel.Utilities.Utilities, so a call site must
    /// qualify it when both namespaces are imported.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// A public static field that is not readonly, so any code can change the limit at runtime.
        /// </summary>
        public static int PresetsLimit = 10;  // the MX10 device only uses 10 configurable presets
    }
}
