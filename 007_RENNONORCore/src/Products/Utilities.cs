/*
 * Holds the firmware release-note model and static helpers shared across products. ReleaseNotes
 * and ReleaseNoteRow flatten their text fields into newline-separated strings. The Utilities
 * helpers append byte arrays to lists and map Viper mode enums to their upper-case names. They
 * also check whether a name is already used by a preset or LED color, render numeric arrays as
 * bracketed text, and parse or classify four-part versions. The Viper name check relies on the
 * mode-to-name mapping here, so a built-in preset's name is its mapped mode name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Products.Viper;

namespace RENNONOR.Core.Products
{
    /// <summary>
    /// Release notes for one product: a free-text note, optional structured rows and an error text,
    /// all joined by ToString.
    /// </summary>
    public class ReleaseNotes
    {
        /// <summary>
        /// A single shared static instance with product id 0, an empty note and error, and no rows.
        /// Its setters are public, so a change made through this field is seen by every user of it.
        /// </summary>
        public static ReleaseNotes FWLaunchReleaseNote = new ReleaseNotes()
        {
            ProductId = 0,
            ReleaseTextNote = string.Empty,
            Error = string.Empty,
        };
        public int ProductId { get; set; }
        public string ReleaseTextNote { get; set; }
        public List<ReleaseNoteRow> ReleaseNoteRows { get; set; }
        public string Error { get; set; }

        /// <summary>
        /// Joins the id, the note, each row and the error with newlines. A null row list is
        /// skipped, and the error comes last with no trailing newline, so id 5, note "a", no rows
        /// and an empty error give "5\na\n".
        /// </summary>
        public override string ToString()
        {
            var str = new System.Text.StringBuilder();
            str.Append(ProductId);
            str.Append("\n");
            str.Append(ReleaseTextNote);
            str.Append("\n");
            if (ReleaseNoteRows != null)
            {
                foreach (var row in ReleaseNoteRows)
                {
                    // Each row gets its newline here, because ReleaseNoteRow.ToString puts none
                    // after its last part.
                    str.Append(row.ToString());
                    str.Append("\n");
                }
            }
            str.Append(Error);

            return str.ToString();
        }
    }

    /// <summary>
    /// One line of release notes, with an optional link and the link's display name.
    /// </summary>
    public class ReleaseNoteRow
    {
        public string ReleaseTextRow { get; set; }
        public string ReleaseLink { get; set; }
        public string ReleaseLinkName { get; set; }

        /// <summary>
        /// Emits only the non-empty parts, in the order text, link, link name. Every part except
        /// the name is followed by a newline, so a row with text "Fix", no link and name "Notes"
        /// gives "Fix\nNotes".
        /// </summary>
        public override string ToString()
        {
            var str = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(ReleaseTextRow))
            {
                str.Append(ReleaseTextRow);
                str.Append("\n");
            }
            if (!string.IsNullOrEmpty(ReleaseLink))
            {
                str.Append(ReleaseLink);
                str.Append("\n");
            }
            if (!string.IsNullOrEmpty(ReleaseLinkName))
            {
                str.Append(ReleaseLinkName);
            }

            return str.ToString();
        }
    }

    public static partial class Utilities
    {
        /// <summary>
        /// Adds each byte of newBytes to the end of existingList in array order; an empty array
        /// leaves the list unchanged.
        /// </summary>
        public static void Appended(List<byte> existingList, byte[] newBytes)
        {
            uint count = 0;
            while (count < newBytes.Length)
            {
                byte newByte = newBytes[count];
                existingList.Add(newByte);
                count++;
            }
        }

        /// <summary>
        /// Maps each listed audio preset mode to its upper-case name, for example BASS_BOOST to
        /// "BASS_BOOST"; any value without a case returns null.
        /// </summary>
        public static string String(this AUDIO_PRESET_MODE mode)
        {
            switch (mode)
            {
                case AUDIO_PRESET_MODE.SIGNATURE_SOUND:
                    return "SIGNATURE_SOUND";
                case AUDIO_PRESET_MODE.BASS_BOOST:
                    return "BASS_BOOST";
                case AUDIO_PRESET_MODE.BASS_AND_TREBLE_BOOST:
                    return "BASS_AND_TREBLE_BOOST";
                case AUDIO_PRESET_MODE.VOCAL_BOOST:
                    return "VOCAL_BOOST";
                case AUDIO_PRESET_MODE.CUSTOM_EQ:
                    return "CUSTOM_EQ";
                default:
                    break;

            }
            return null;
        }

        /// <summary>
        /// Same mapping for surround modes; a value outside the four cases gives null.
        /// </summary>
        public static string String(this SURROUND_PRESET_MODE mode)
        {
            switch (mode)
            {
                case SURROUND_PRESET_MODE.GAME:
                    return "GAME";
                case SURROUND_PRESET_MODE.MOVIE:
                    return "MOVIE";
                case SURROUND_PRESET_MODE.MUSIC:
                    return "MUSIC";
                case SURROUND_PRESET_MODE.STEREO:
                    return "STEREO";
                default:
                    break;

            }
            return null;
        }

        /// <summary>
        /// Same mapping for LED modes; a value outside the three cases gives null.
        /// </summary>
        public static string String(this LED_MODE mode)
        {
            switch (mode)
            {
                case LED_MODE.NORMAL:
                    return "NORMAL";
                case LED_MODE.STEALTH:
                    return "STEALTH";
                case LED_MODE.AUDIO_METERING:
                    return "AUDIO_METERING";
                default:
                    break;

            }
            return null;
        }

        /// <summary>
        /// Same mapping for MCU modes; a value outside the four cases gives null.
        /// </summary>
        public static string String(this MCU_MODE mode)
        {
            switch (mode)
            {
                case MCU_MODE.VIPERX_PC:
                    return "VIPERX_PC";
                case MCU_MODE.VIPERX_XBOX:
                    return "VIPERX_XBOX";
                case MCU_MODE.VIPERP_PS4:
                    return "VIPERP_PS4";
                case MCU_MODE.VIPERP_PC:
                    return "VIPERP_PC";
                default:
                    break;

            }
            return null;
        }

        /// <summary>
        /// Reports whether name is already taken in a list of Viper audio presets. A custom-EQ
        /// preset is compared only by its custom EQ name. Any other preset is compared by its mode
        /// name from String(), so "VOCAL_BOOST" counts as taken when a vocal-boost preset is in the
        /// list.
        /// </summary>
        public static bool IsNameRepeated(this List<RENNONOR.Core.Products.Viper.AudioPreset> allGamePresets, string name)
        {
            if (!allGamePresets.Any())
            {
                return false;
            }

            foreach (var preset in allGamePresets)
            {
                // The continue skips the mode-name test for custom presets, so a custom preset
                // never matches "CUSTOM_EQ" unless its EQ is named exactly that.
                if (preset.Mode == AUDIO_PRESET_MODE.CUSTOM_EQ)
                {
                    if (preset.CustomEQ.Name == name)
                    {
                        return true;
                    }
                    else { continue; }
                }
                if (preset.Mode.String() == name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same check for S700v2 game presets, except built-in presets are compared by the enum's
        /// own ToString name rather than a mapping.
        /// </summary>
        public static bool IsNameRepeated(this List<RENNONOR.Core.Products.S700v2.GamePreset> allGamePresets, string name)
        {
            if (!allGamePresets.Any())
            {
                return false;
            }

            foreach (var preset in allGamePresets)
            {
                if (preset.Mode == S700v2.GAME_PRESET_MODE.CUSTOM)
                {
                    if (preset.CustomEQ.Name == name)
                    {
                        return true;
                    }
                    else { continue; }
                }
                if (preset.Mode.ToString() == name)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Compares only each LED color's Name; string == is an ordinal, case-sensitive comparison,
        /// so "Red" and "red" are different names.
        /// </summary>
        public static bool IsNameRepeated(this List<LEDColor> allLEDColors, string name)
        {
            if (!allLEDColors.Any())
            {
                return false;
            }

            foreach (var color in allLEDColors)
            {
                if (color.Name == name)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Renders a byte array as a bracketed, comma-separated list; {1, 2, 3} gives "[1, 2, 3]".
        /// The first element opens the bracket, middle elements add ", " and the last one closes
        /// it. An empty array yields an empty string.
        /// </summary>
        public static string StringList(this byte[] arr)
        {
            string str = "";
            for (int i = 0; i < arr.Length; i++)
            {
                if (i == 0)
                {
                    str += string.Format("[{0}, ", arr[i]);
                }
                else if (i != arr.Length - 1)
                {
                    str += string.Format("{0}, ", arr[i]);
                }
                else
                {
                    str += string.Format("{0}]", arr[i]);
                }
            }
            return str;
        }

        /// <summary>
        /// Same rendering for ushort arrays.
        /// </summary>
        public static string StringList(this ushort[] arr)
        {
            string str = "";
            for (int i = 0; i < arr.Length; i++)
            {
                if (i == 0)
                {
                    str += string.Format("[{0}, ", arr[i]);
                }
                else if (i != arr.Length - 1)
                {
                    str += string.Format("{0}, ", arr[i]);
                }
                else
                {
                    str += string.Format("{0}]", arr[i]);
                }
            }
            return str;
        }

        /// <summary>
        /// True when a Halo firmware version is an MP (mass production) release. Nothing in the
        /// Halo code gives the MP version numbers, so the rule is the one the Core already applies
        /// to MP firmware (GetMCUVersionTask): a zero major number with any other field nonzero.
        /// An all-zero version is invalid, and a null (unknown) version is not an MP release.
        /// </summary>
        public static bool IsHaloMPRelease(this Version version)
        {
            if (version == null)
            {
                return false;
            }

            return version.Major == 0 && (version.Minor != 0 || version.Release != 0 || version.Optional != 0);
        }

        public static Version ParseStringVersion(this string versionString){
            Version version = new Version();
            var split = versionString.Split('.');
            version.MajorVersion = int.Parse(split[0]);
            version.MinorVersion = int.Parse(split[1]);
            version.ReleaseVersion = int.Parse(split[2]);
            version.OptionalVersion = int.Parse(split[3]);
            return version;
        }
    }
}
