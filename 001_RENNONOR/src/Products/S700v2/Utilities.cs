/*
 * Extension methods that turn S700v2 enum values into fixed uppercase strings, with one switch per
 * enum. Any value without a case returns null, so callers must handle null for unlisted members.
 */
using System;
using RENNONOR.Utilities;

namespace RENNONOR.Products.S700v2 {
    public static class Utilities {
        public static string String(this GAME_PRESET_MODE mode) {
            switch(mode) {
                // SIGNATURE_SOUND is the only case here whose string differs from its enum name;
                // it is written as NATURAL.
                case GAME_PRESET_MODE.SIGNATURE_SOUND:
                    return "NATURAL";
                case GAME_PRESET_MODE.BASS_BOOST:
                    return "BASS_BOOST";
                case GAME_PRESET_MODE.BASS_AND_TREBLE_BOOST:
                    return "BASS_AND_TREBLE_BOOST";
                case GAME_PRESET_MODE.VOCAL_BOOST:
                    return "VOCAL_BOOST";
                case GAME_PRESET_MODE.CUSTOM:
                    return "CUSTOM";
                default:
                    return null;
            }
        }

        /// <summary>
        /// CHAT_LEVEL, which S700v2XProduct puts at the front of its encoder list, has a string
        /// here too, so that assignment can be named.
        /// </summary>
        public static string String(this REMAPPABLE_ENCODER_FUNCTION mode) {
            switch(mode) {
                case REMAPPABLE_ENCODER_FUNCTION.MIC_MONITOR_LEVEL:
                    return "MIC_MONITOR_LEVEL";
                case REMAPPABLE_ENCODER_FUNCTION.SSH_LEVEL:
                    return "SSH_LEVEL";
                case REMAPPABLE_ENCODER_FUNCTION.BT_LEVEL:
                    return "BT_LEVEL";
                case REMAPPABLE_ENCODER_FUNCTION.CHAT_LEVEL:
                    return "CHAT_LEVEL";
                default:
                    return null;
            }
        }

        /// <summary>
        /// CHAT_BOOST_ENABLED_TOGGLE is the entry S700v2XProduct appends to its button list; every
        /// other value yields null.
        /// </summary>
        public static string String(this REMAPPABLE_BUTTON_FUNCTION mode) {
            switch(mode) {
                case REMAPPABLE_BUTTON_FUNCTION.SSH_ENABLED_TOGGLE:
                    return "SSH_ENABLED_TOGGLE";
                case REMAPPABLE_BUTTON_FUNCTION.GAME_PRESET_CYCLE:
                    return "GAME_PRESET_CYCLE";
                case REMAPPABLE_BUTTON_FUNCTION.MIC_NOISE_GATE_ENABLED_TOGGLE:
                    return "MIC_NOISE_GATE_ENABLED_TOGGLE";
                case REMAPPABLE_BUTTON_FUNCTION.CHAT_BOOST_ENABLED_TOGGLE:
                    return "CHAT_BOOST_ENABLED_TOGGLE";
                default:
                    return null;
            }
        }
    }
}
