/*
 * Extension methods that turn S700v2 game preset modes and remappable encoder and button functions
 * into uppercase string keys. Any enum value without a listed case yields null, so callers must
 * handle a missing key.
 */
using System;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.S700v2 {
    /// <summary>
    /// Because this class is named Utilities, code in this namespace reaches the shared helpers
    /// through RENNONOR.Core.Utilities.Utilities.
    /// </summary>
    public static class Utilities {
        public static string String(this GAME_PRESET_MODE mode) {
            switch (mode) {
                // SIGNATURE_SOUND is the one case whose key, NATURAL, differs from its enum name.
                case GAME_PRESET_MODE.SIGNATURE_SOUND: return "NATURAL";
                case GAME_PRESET_MODE.BASS_BOOST: return "BASS_BOOST";
                case GAME_PRESET_MODE.BASS_AND_TREBLE_BOOST: return "BASS_AND_TREBLE_BOOST";
                case GAME_PRESET_MODE.VOCAL_BOOST: return "VOCAL_BOOST";
                case GAME_PRESET_MODE.CUSTOM: return "CUSTOM";
            }
            return null;
        }

        public static string String(this S700V2_REMAPPABLE_ENCODER_FUNCTION mode) {
            switch (mode) {
                case S700V2_REMAPPABLE_ENCODER_FUNCTION.MIC_MONITOR_LEVEL: return "MIC_MONITOR_LEVEL";
                case S700V2_REMAPPABLE_ENCODER_FUNCTION.SSH_LEVEL: return "SSH_LEVEL";
                case S700V2_REMAPPABLE_ENCODER_FUNCTION.BT_LEVEL: return "BT_LEVEL";
                case S700V2_REMAPPABLE_ENCODER_FUNCTION.CHAT_LEVEL: return "CHAT_LEVEL";
            }
            return null;
        }

        public static string String(this S700V2_REMAPPABLE_BUTTON_FUNCTION mode) {
            switch (mode) {
                case S700V2_REMAPPABLE_BUTTON_FUNCTION.SSH_ENABLED_TOGGLE: return "SSH_ENABLED_TOGGLE";
                case S700V2_REMAPPABLE_BUTTON_FUNCTION.GAME_PRESET_CYCLE: return "GAME_PRESET_CYCLE";
                case S700V2_REMAPPABLE_BUTTON_FUNCTION.MIC_NOISE_GATE_ENABLED_TOGGLE: return "MIC_NOISE_GATE_ENABLED_TOGGLE";
                case S700V2_REMAPPABLE_BUTTON_FUNCTION.CHAT_BOOST_ENABLED_TOGGLE: return "CHAT_BOOST_ENABLED_TOGGLE";
            }
            return null;
        }

    }
}
