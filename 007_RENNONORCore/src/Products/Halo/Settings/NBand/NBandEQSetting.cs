/*
 * Models an N-band equalizer setting made of the active preset, a dictionary of saved presets
 * keyed by slot, and the origin of the values. Static helpers build AdvancedEQ objects from
 * incoming device messages or raw byte arrays, converting each of the ten band bytes from the
 * 0–100 serialized scale to the -9..9 UI scale, and SerializedBand converts back. Preset matching
 * compares only the ten band values. That matching is used by lookup, by active-name resolution
 * and by equality, so names never affect whether two presets match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNONOR.Core.Analytics;
using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;
using RENNONOR.Core.Products.Halo.IOMessages.DIAGNBand;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Halo.Settings.NBand
{
    public abstract class NBandEQSetting : ProductSetting, IAnalyticSetting
    {
        public enum EQ_ORIGIN
        {
            LOAD,
            POLL,
            APPLY_PREVIEW,
            APPLY_RESTORE,
            APPLY_SAVE,
            APPLY_SELECT,
            APPLY_DELETE,
            READBACK_PREVIEW,
            READBACK_RESTORE,
            READBACK_SAVE,
            READBACK_DELETE,
            PADDING
        };

        /// <summary>
        /// Band values exist on three scales: a serialized byte 0–100 with 50 as flat, a normalized
        /// -1..1, and the UI range -9..9 with 0 as flat.
        /// </summary>
        public const byte MIN_SERIALIZED_BAND_VALUE = 0;
        public const byte MID_SERIALIZED_BAND_VALUE = 50;
        public const byte MAX_SERIALIZED_BAND_VALUE = 100;

        public const float MIN_NORMALIZED_BAND_VALUE = -1f;
        public const float MID_NORMALIZED_BAND_VALUE = 0f;
        public const float MAX_NORMALIZED_BAND_VALUE = 1f;

        public const float MIN_UI_BAND_VALUE = -9;
        public const float MID_UI_BAND_VALUE = 0;
        public const float MAX_UI_BAND_VALUE = 9;

        public EQ_ORIGIN EQOrigin { get; set; }
        public AdvancedEQ Active { get; set; }
        /// <summary>
        /// Saved presets keyed by slot; the equality check reads keys 0 to 8 directly, so those
        /// keys must exist in both dictionaries being compared.
        /// </summary>
        public Dictionary<int, AdvancedEQ> Saved { get; set; }

        /// <summary>
        /// EQOrigin is not assigned here, so it keeps its default, LOAD, the first enum member;
        /// only the three-argument constructor sets it.
        /// </summary>
        public NBandEQSetting(AdvancedEQ active, Dictionary<int, AdvancedEQ> stored)
        {
            Active = active;
            Saved = stored;
        }

        public NBandEQSetting(AdvancedEQ active, Dictionary<int, AdvancedEQ> stored, EQ_ORIGIN origin)
        {
            Active = active;
            Saved = stored;
            EQOrigin = origin;
        }

        /// <summary>
        /// Leaves Active and Saved null, so Saved must be assigned before the LINQ-based lookups
        /// below, which throw ArgumentNullException on a null source.
        /// </summary>
        public NBandEQSetting()
        {
        }

        /// <summary>
        /// Returns the stored instance, not the argument, of the first saved preset whose ten bands
        /// match; with no match FirstOrDefault yields a default pair whose Value is null, so this
        /// returns null.
        /// </summary>
        public AdvancedEQ GetAdvancedPreset(AdvancedEQ advancedPreset)
        {
            var match = Saved.FirstOrDefault(preset => ArePresetsEquals(preset.Value, advancedPreset));
            if (match.Value != null)
                return match.Value;
            return null;
        }

        /// <summary>
        /// Finds the saved slot whose bands match Active and returns its key cast to a byte
        /// together with that preset's name; with no match the key is null and the name is empty.
        /// </summary>
        public Tuple<byte?, string> GetActivePresetName()
        {
            var match = Saved.FirstOrDefault(preset => ArePresetsEquals(preset.Value, Active));
            if (match.Value != null)
                return new Tuple<byte?, string>((byte)match.Key, match.Value.Name);
            return new Tuple<byte?, string>(null, string.Empty);
        }

        /// <summary>
        /// Counts only slots whose preset has a non-empty name, so unnamed slots count as empty.
        /// </summary>
        public int GetSavedValidEQCount()
        {
            return Saved.Where(eq => !string.IsNullOrEmpty(eq.Value.Name)).Count();
        }

        public bool IsNameRepeated(string presetName)
        {
            // Matching is case-insensitive through ToLower on both sides, and unnamed slots are
            // skipped, so an empty presetName never matches.
            return Saved.Any(eq => !string.IsNullOrEmpty(eq.Value.Name) && eq.Value.Name.ToLower() == presetName.ToLower());
        }

        public override bool Equals(object another)
        {
            if (another == null) 
                return false;

            NBandEQSetting other = another as NBandEQSetting;
            if (other != null)
            {
                // Saved is compared slot by slot on band values, while Active is compared with
                // AdvancedEQ's own == operator.
                var areNabndEQSettingsEquals = AreNBandEQSettingsEquals(Saved, other.Saved);
                var activItemIsEquals = Active == other.Active;
                return areNabndEQSettingsEquals && activItemIsEquals;
            }
            // Objects that are not an NBandEQSetting fall back to the base class comparison.
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            // Sums the hash of the dictionary and of the active preset, using 0 for each one that
            // is null.
            var savedHashCode = Saved == null ? 0 : Saved.GetHashCode();
            var activeHashCode = Active == null ? 0 : Active.GetHashCode();
            return savedHashCode + activeHashCode;
        }

        public override string ToString()
        {
            return "<" + GetType().Name + ">:\n" +
                    string.Format("Active: {0}\n", Active) +
                    string.Format("Saved: {0}", Saved);
        }

        public static bool operator ==(NBandEQSetting lhs, NBandEQSetting rhs)
        {
            // Casting to object keeps these null checks from re-entering this overloaded operator,
            // which would recurse without end.
            if ((object)lhs == null)
            {
                if ((object)rhs == null)
                {
                    return true;
                }
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(NBandEQSetting lhs, NBandEQSetting rhs)
        {
            return !(lhs == rhs);
        }

        private bool AreNBandEQSettingsEquals(Dictionary<int, AdvancedEQ> settings1, Dictionary<int, AdvancedEQ> settings2)
        {
            // Two null dictionaries also count as unequal, so settings whose Saved is null never
            // compare equal.
            if(settings1 == null)
                return false;

            if (settings2 == null)
                return false;

            if (settings1.Count != settings2.Count)
                return false;

            // Only keys 0 to 8 are compared, and a missing key makes the indexer throw
            // KeyNotFoundException. A slot that is null in both dictionaries is skipped.
            for (int i = 0; i < 9; i++)
            {
                if ((object)settings1[i] != null
                    || (object)settings2[i] != null)
                {
                    if (!ArePresetsEquals(settings1[i], settings2[i]))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public string AnalyticLogValue => $"Live: {Active}, Saved: {Saved}";

        /// <summary>
        /// Derived settings can override this to stop the analytic value being broadcast.
        /// </summary>
        public virtual bool BroadcastAnalyticValue => true;

        // Generate a new equalizer object from the received event.
        public static AdvancedEQ Equalizer(GetNBandEQPresetIncomingMessage msg)
        {
            // Length > 9 requires at least ten band bytes; values[0] to values[9] go to AdvancedEQ
            // in that order, any extra bytes are ignored, and an empty name becomes null.
            if (msg.Values != null && msg.Values.Length > 9)
                return new AdvancedEQ(NormalizedBand(msg.Values[0]),
                                NormalizedBand(msg.Values[1]),
                                NormalizedBand(msg.Values[2]),
                                NormalizedBand(msg.Values[3]),
                                NormalizedBand(msg.Values[4]),
                                NormalizedBand(msg.Values[5]),
                                NormalizedBand(msg.Values[6]),
                                NormalizedBand(msg.Values[7]),
                                NormalizedBand(msg.Values[8]),
                                NormalizedBand(msg.Values[9]),
                                string.IsNullOrEmpty(msg.Name) ? null : msg.Name,
                                msg.Path,
                                msg.Index);
            // With no array or fewer than ten bytes, only the name, path and index are set and no
            // band values are given.
            return new AdvancedEQ(msg.Name == "" ? null : msg.Name,
                            msg.Path,
                            msg.Index);
        }

        public static AdvancedEQ Equalizer(GetActiveNBandEQValuesIncomingMessage msg)
        {
            // Same band handling as the preset message, but this message carries no name, so none
            // is passed.
            if (msg.Values != null && msg.Values.Length > 9)
                return new AdvancedEQ(NormalizedBand(msg.Values[0]),
                                NormalizedBand(msg.Values[1]),
                                NormalizedBand(msg.Values[2]),
                                NormalizedBand(msg.Values[3]),
                                NormalizedBand(msg.Values[4]),
                                NormalizedBand(msg.Values[5]),
                                NormalizedBand(msg.Values[6]),
                                NormalizedBand(msg.Values[7]),
                                NormalizedBand(msg.Values[8]),
                                NormalizedBand(msg.Values[9]),
                                msg.Path,
                                msg.Index);
            return new AdvancedEQ(msg.Path, msg.Index);
        }

        public static AdvancedEQ Equalizer(byte[] values, AUDIO_PATH audioPath)
        {
            // Raw bytes carry no slot, so the index is 0. Unlike the message overloads, this
            // returns null instead of a band-less preset when there are fewer than ten bytes.
            if (values != null && values.Length > 9)
                return new AdvancedEQ(NormalizedBand(values[0]),
                                    NormalizedBand(values[1]),
                                    NormalizedBand(values[2]),
                                    NormalizedBand(values[3]),
                                    NormalizedBand(values[4]),
                                    NormalizedBand(values[5]),
                                    NormalizedBand(values[6]),
                                    NormalizedBand(values[7]),
                                    NormalizedBand(values[8]),
                                    NormalizedBand(values[9]),
                                    audioPath,
                                    0);
            return null;
        }

        /// <summary>
        /// Maps a serialized byte to the UI scale. Null gives flat 0, and 0, 50 and 100 map exactly
        /// to -9, 0 and 9. Values in between use v * 18 / 100 - 9, so 75 gives 4.5 and 25 gives
        /// -4.5. Bytes above 100 throw.
        /// </summary>
        public static float NormalizedBand(byte? serializedValue)
        {
            if (serializedValue != null)
            {
                if (serializedValue == MIN_SERIALIZED_BAND_VALUE)
                    return MIN_UI_BAND_VALUE;

                if (serializedValue == MAX_SERIALIZED_BAND_VALUE)
                    return MAX_UI_BAND_VALUE;

                if (serializedValue == MID_SERIALIZED_BAND_VALUE)
                    return MID_UI_BAND_VALUE;

                // Both interior branches use the same linear formula; they differ only in
                // excluding the end points and midpoint already handled above.
                if (serializedValue > MID_SERIALIZED_BAND_VALUE && serializedValue < MAX_SERIALIZED_BAND_VALUE)
                    return (float)serializedValue * (MAX_UI_BAND_VALUE - MIN_UI_BAND_VALUE) / MAX_SERIALIZED_BAND_VALUE + MIN_UI_BAND_VALUE;

                if (serializedValue > MIN_SERIALIZED_BAND_VALUE && serializedValue < MID_SERIALIZED_BAND_VALUE)
                    return (float)serializedValue * (MAX_UI_BAND_VALUE - MIN_UI_BAND_VALUE) / MAX_SERIALIZED_BAND_VALUE + MIN_UI_BAND_VALUE;

                throw new ArgumentOutOfRangeException("Serialized band value " + serializedValue + " " +
                                                        "out of range: [" + MIN_SERIALIZED_BAND_VALUE + ", " + MAX_SERIALIZED_BAND_VALUE + "]");
            }
            return MID_UI_BAND_VALUE;
        }

        /// <summary>
        /// Inverse of NormalizedBand for values in -9..9. A positive v maps to (v / 9 / 2 + 0.5) *
        /// 100, so 4.5 gives 75. A negative v maps to (0.5 - |v| / 9 / 2) * 100, so -4.5 gives 25.
        /// Convert.ToByte rounds the float result to a whole byte.
        /// </summary>
        public static byte? SerializedBand(float? normalizedValue)
        {
            // Capture the case where the user has not yet manipulated a slider.
            if (normalizedValue != null)
            {
                if (normalizedValue == MIN_UI_BAND_VALUE)
                    return Convert.ToByte(MIN_SERIALIZED_BAND_VALUE);

                if (normalizedValue == MAX_UI_BAND_VALUE)
                    return Convert.ToByte(MAX_SERIALIZED_BAND_VALUE);

                if (normalizedValue == MID_UI_BAND_VALUE)
                    return Convert.ToByte(MID_SERIALIZED_BAND_VALUE);

                if (normalizedValue > MID_UI_BAND_VALUE && normalizedValue < MAX_UI_BAND_VALUE)
                    return Convert.ToByte(((normalizedValue / MAX_UI_BAND_VALUE) / 2 + 0.5F) * MAX_SERIALIZED_BAND_VALUE);

                if (normalizedValue > MIN_UI_BAND_VALUE && normalizedValue < MID_UI_BAND_VALUE)
                    return Convert.ToByte((0.5F - (Math.Abs((float)normalizedValue) / MAX_UI_BAND_VALUE) / 2) * MAX_SERIALIZED_BAND_VALUE);

                // Values outside -9..9 end here, and so does NaN, because every comparison above
                // is false for it.
                throw new ArgumentOutOfRangeException("Serialized band value " + normalizedValue + " " +
                                                        "out of range: [" + MIN_SERIALIZED_BAND_VALUE + ", " + MAX_SERIALIZED_BAND_VALUE + "]");
            }
            // An untouched slider serializes as the flat midpoint 50.
            return Convert.ToByte(MID_SERIALIZED_BAND_VALUE);
        }

        /// <summary>
        /// Maps the UI range -9..9 onto 0..1: -9 gives 0, 0 gives 0.5, 9 gives 1 and 4.5 gives
        /// 0.75. Values outside the range, or NaN, throw.
        /// </summary>
        public static float NormalizeUISliders(float value)
        {
            if (value == MIN_UI_BAND_VALUE)
                return MIN_NORMALIZED_BAND_VALUE / 2f + 0.5f;

            if (value == MID_UI_BAND_VALUE)
                return 0.5f;

            if (value == MAX_UI_BAND_VALUE)
                return MAX_NORMALIZED_BAND_VALUE / 2f + 0.5f;

            if (value > MID_UI_BAND_VALUE && value < MAX_UI_BAND_VALUE)
                return value / MAX_UI_BAND_VALUE / 2 + 0.5F;

            if (value > MIN_UI_BAND_VALUE && value < MID_UI_BAND_VALUE)
                return (0.5F - (Math.Abs((float)value) / MAX_UI_BAND_VALUE) / 2);

            throw new ArgumentOutOfRangeException("Serialized band value " + value + " " +
                                                    "out of range: [" + MIN_UI_BAND_VALUE + ", " + MAX_UI_BAND_VALUE + "]");

        }

        /// <summary>
        /// Compares only the ten band values with exact float equality; the name and any other
        /// members are not compared, so presets with different names but the same curve count as
        /// equal.
        /// </summary>
        public static bool ArePresetsEquals(AdvancedEQ eq1, AdvancedEQ eq2)
        {
            if (eq1.Band16kHz == eq2.Band16kHz
                && eq1.Band8kHz == eq2.Band8kHz
                && eq1.Band4kHz == eq2.Band4kHz
                && eq1.Band2kHz == eq2.Band2kHz
                && eq1.Band1kHz == eq2.Band1kHz
                && eq1.Band500Hz == eq2.Band500Hz
                && eq1.Band250Hz == eq2.Band250Hz
                && eq1.Band125Hz == eq2.Band125Hz
                && eq1.Band63Hz == eq2.Band63Hz
                && eq1.Band31_5Hz == eq2.Band31_5Hz)
            {
                return true;
            }
            return false;
        }

        public static bool ArePresetsNotEquals(AdvancedEQ eq1, AdvancedEQ eq2)
        {
            return !ArePresetsEquals(eq1, eq2);
        }
    }
}
