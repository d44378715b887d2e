/*
 * Holds a ten-band equalizer preset as nullable band values plus a path, name and index, and
 * offers lookups, comparison, clearing and copying over those bands. Band values live in two
 * places: the named band properties and a lazily built AllBands array. The index-based methods
 * read the array, while Equals, GetHashCode and ToString read the properties, so every writer in
 * the class updates both. A null band means an empty band: FirstValidBand skips it,
 * FirstDifferentBand can report it, and Equals treats it as unequal. Setting Index also sets
 * IndexPadding to five more.
 */
using System;
using System.Linq;
using RENNONOR.Core.Products.Halo.IOMessages.DIAG;
using RENNONOR.Core.Products.Halo.Settings.NBand;
using RENNONOR.Core.Utilities;
using Constants = RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

namespace RENNONOR.Core.Products.Halo
{
    public class AdvancedEQ
    {
        /// <summary>
        /// Named band values; null marks an empty band, and Equals, GetHashCode and ToString read
        /// only these properties.
        /// </summary>
        public float? Band31_5Hz { get; set; }
        public float? Band63Hz { get; set; }
        public float? Band125Hz { get; set; }
        public float? Band250Hz { get; set; }
        public float? Band500Hz { get; set; }
        public float? Band1kHz { get; set; }
        public float? Band2kHz { get; set; }
        public float? Band4kHz { get; set; }
        public float? Band8kHz { get; set; }
        public float? Band16kHz { get; set; }
        /// <summary>
        /// Cache behind AllBands; it stays null until AllBands is first read or a caller assigns an
        /// array.
        /// </summary>
        private float?[]? _allBands = null;
        public float?[]? AllBands
        {
            // Built once, on first read, from the band properties. Later writes to a band property
            // don't reach this array; SetBandValue, ClearBandValuesExcept and CopyAllBands write both.
            get => _allBands ??= new float?[10] { Band31_5Hz, Band63Hz, Band125Hz, Band250Hz, Band500Hz, Band1kHz, Band2kHz, Band4kHz, Band8kHz, Band16kHz };
            // An assigned array isn't copied back into the band properties, so Equals, GetHashCode
            // and ToString keep reading the old values, and an array of any length is accepted.
            set => _allBands = value;
        }
        public Constants.AUDIO_PATH Path { get; set; }
        public string? Name { get; set; }
        private byte? _index;
        /// <summary>
        /// Every write also sets IndexPadding to the index plus 5, so 3 gives 8, and null gives
        /// null; IndexPadding can still be overwritten on its own afterwards.
        /// </summary>
        public byte? Index {
            get => _index;
            set {
                _index = value;
                if (value.HasValue) {
                    IndexPadding = (byte?)(value + 5);
                }
                else {
                    IndexPadding = value;
                }
            }
        }
        public byte? IndexPadding { get; set; }
        /// <summary>
        /// Leaves Index and IndexPadding null; name defaults to null when omitted.
        /// </summary>
        public AdvancedEQ(float? band31_5Hz, float? band63Hz, float? band125Hz, float? band250Hz, float? band500Hz, float? band1kHz, float? band2kHz, float? band4kHz, float? band8kHz, float? band16kHz, Constants.AUDIO_PATH path, string name = null)
        {
            Band31_5Hz = band31_5Hz;
            Band63Hz = band63Hz;
            Band125Hz = band125Hz;
            Band250Hz = band250Hz;
            Band500Hz = band500Hz;
            Band1kHz = band1kHz;
            Band2kHz = band2kHz;
            Band4kHz = band4kHz;
            Band8kHz = band8kHz;
            Band16kHz = band16kHz;
            Path = path;
            Name = name;
        }
        /// <summary>
        /// Leaves every band, Index and IndexPadding null and Path at its enum default.
        /// </summary>
        public AdvancedEQ(string name)
        {
            Name = name;
        }
        public AdvancedEQ(float? band31_5Hz, float? band63Hz, float? band125Hz, float? band250Hz, float? band500Hz, float? band1kHz, float? band2kHz, float? band4kHz, float? band8kHz, float? band16kHz, string name, Constants.AUDIO_PATH path, byte index)
        {
            Band31_5Hz = band31_5Hz;
            Band63Hz = band63Hz;
            Band125Hz = band125Hz;
            Band250Hz = band250Hz;
            Band500Hz = band500Hz;
            Band1kHz = band1kHz;
            Band2kHz = band2kHz;
            Band4kHz = band4kHz;
            Band8kHz = band8kHz;
            Band16kHz = band16kHz;
            Name = name;
            Path = path;
            Index = index;
        }
        /// <summary>
        /// All bands stay null, so AllBandsHaveValues returns false and Equals returns false until
        /// every band is set.
        /// </summary>
        public AdvancedEQ(string name, Constants.AUDIO_PATH path, byte index)
        {
            Name = name;
            Path = path;
            Index = index;
        }
        public AdvancedEQ(float? band31_5Hz, float? band63Hz, float? band125Hz, float? band250Hz, float? band500Hz, float? band1kHz, float? band2kHz, float? band4kHz, float? band8kHz, float? band16kHz, Constants.AUDIO_PATH path, byte index)
        {
            Band31_5Hz = band31_5Hz;
            Band63Hz = band63Hz;
            Band125Hz = band125Hz;
            Band250Hz = band250Hz;
            Band500Hz = band500Hz;
            Band1kHz = band1kHz;
            Band2kHz = band2kHz;
            Band4kHz = band4kHz;
            Band8kHz = band8kHz;
            Band16kHz = band16kHz;
            Path = path;
            Index = index;
        }
        /// <summary>
        /// Leaves Name and all bands null.
        /// </summary>
        public AdvancedEQ(Constants.AUDIO_PATH path, byte index)
        {
            Path = path;
            Index = index;
        }
        /// <summary>
        /// Only the upper bound is checked: with ten bands, index 10 logs an error and returns
        /// null. An in-range empty band also returns null.
        /// </summary>
        public float? BandValueAtIndex(int index)
        {
            if (AllBands.Length - 1 < index)
            {
                Logger.E($"Band index out of range: {index}");
                return null;
            }
            return AllBands[index];
        }
        /// <summary>
        /// Same lookup for byte indexes, which can't be negative.
        /// </summary>
        public float? BandValueAtIndex(byte index)
        {
            if (AllBands.Length - 1 < index)
            {
                Logger.E($"Band index out of range: {index}");
                return null;
            }
            return AllBands[index];
        }
        /// <summary>
        /// Scans from the lowest band and returns the first non-null position and value; for bands
        /// null, null, 2.5, ... it returns (2, 2.5), and it returns null when every band is empty.
        /// </summary>
        public Tuple<byte, float>? FirstValidBand()
        {
            for (int i = 0; i < AllBands.Length; i++)
            {
                float? value = AllBands[i];
                if (value != null)
                {
                    return new Tuple<byte, float>((byte)i, (float)value);
                }
            }
            return null;
        }
        /// <summary>
        /// Compares the two AllBands arrays position by position; null is returned both for arrays
        /// of different length and for arrays with no difference. For this [0, 1, ...] against [0,
        /// 3, ...] the result is (1, 1).
        /// </summary>
        public Tuple<byte, float>? FirstDifferentBand(AdvancedEQ eq)
        {
            if (eq.AllBands.Length != AllBands.Length)
            {
                return null;
            }
            for (int i = 0; i < AllBands.Length; i++)
            {
                float? value = AllBands[i];
                float? eqValue = eq.AllBands[i];
                if (value != eqValue)
                {
                    // Reports this preset's value, or the other preset's where this band is
                    // empty.
                    return new Tuple<byte, float>((byte)i, (float)(value ?? eqValue));
                }
            }
            return null;
        }
        /// <summary>
        /// Does no comparison: it returns the given band's position and this preset's value there.
        /// Casting BandValueAtIndex's result to float throws InvalidOperationException when that
        /// band is empty or its index is past the end.
        /// </summary>
        public Tuple<byte, float>? FirstDifferentBand(NBands bandIndex)
        {
            return new Tuple<byte, float>((byte)bandIndex, (float)BandValueAtIndex((byte)bandIndex));
        }
        /// <summary>
        /// The named property is written first, so if AllBands isn't built yet its getter builds
        /// the array with the new value already in place. An index above 9 matches no case, and the
        /// array write then throws IndexOutOfRangeException with a ten-entry array.
        /// </summary>
        public void SetBandValue(byte index, float value)
        {
            switch (index)
            {
                case 0:
                    Band31_5Hz = value;
                    break;
                case 1:
                    Band63Hz = value;
                    break;
                case 2:
                    Band125Hz = value;
                    break;
                case 3:
                    Band250Hz = value;
                    break;
                case 4:
                    Band500Hz = value;
                    break;
                case 5:
                    Band1kHz = value;
                    break;
                case 6:
                    Band2kHz = value;
                    break;
                case 7:
                    Band4kHz = value;
                    break;
                case 8:
                    Band8kHz = value;
                    break;
                case 9:
                    Band16kHz = value;
                    break;
            }
            AllBands[index] = value;
        }
        /// <summary>
        /// Empties every band except the one at index, in both the array and the properties; an
        /// index of 10 or more empties all of them.
        /// </summary>
        public void ClearBandValuesExcept(byte index)
        {
            for (int i = 0; i < AllBands.Length; i++)
            {
                if (i != index)
                {
                    AllBands[i] = null;
                    switch (i)
                    {
                        case 0:
                            Band31_5Hz = null;
                            break;
                        case 1:
                            Band63Hz = null;
                            break;
                        case 2:
                            Band125Hz = null;
                            break;
                        case 3:
                            Band250Hz = null;
                            break;
                        case 4:
                            Band500Hz = null;
                            break;
                        case 5:
                            Band1kHz = null;
                            break;
                        case 6:
                            Band2kHz = null;
                            break;
                        case 7:
                            Band4kHz = null;
                            break;
                        case 8:
                            Band8kHz = null;
                            break;
                        case 9:
                            Band16kHz = null;
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Resets every band in both stores to NBandEQSetting.NormalizedBand(0) and clears Name;
        /// Path, Index and IndexPadding are kept.
        /// </summary>
        public void ClearAdvancedPreset()
        {
            for (int i = 0; i < AllBands.Length; i++)
            {
                AllBands[i] = NBandEQSetting.NormalizedBand(0);
            }
            Band31_5Hz = NBandEQSetting.NormalizedBand(0);
            Band63Hz = NBandEQSetting.NormalizedBand(0);
            Band125Hz = NBandEQSetting.NormalizedBand(0);
            Band250Hz = NBandEQSetting.NormalizedBand(0);
            Band500Hz = NBandEQSetting.NormalizedBand(0);
            Band1kHz = NBandEQSetting.NormalizedBand(0);
            Band2kHz = NBandEQSetting.NormalizedBand(0);
            Band4kHz = NBandEQSetting.NormalizedBand(0);
            Band8kHz = NBandEQSetting.NormalizedBand(0);
            Band16kHz = NBandEQSetting.NormalizedBand(0);
            Name = null;
        }
        /// <summary>
        /// The loop runs over the source array's length, so a source array longer than this one
        /// throws. The fixed reads of indices 0 to 9 need this array to hold at least ten entries.
        /// </summary>
        public void CopyAllBands(AdvancedEQ eq)
        {
            // Writes AllBands and the named band properties, which Equals, GetHashCode and
            // ToString read.
            for (int i = 0; i < eq.AllBands.Length; i++)
            {
                AllBands[i] = eq.AllBands[i];
            }
            Band31_5Hz = AllBands[0];
            Band63Hz = AllBands[1];
            Band125Hz = AllBands[2];
            Band250Hz = AllBands[3];
            Band500Hz = AllBands[4];
            Band1kHz = AllBands[5];
            Band2kHz = AllBands[6];
            Band4kHz = AllBands[7];
            Band8kHz = AllBands[8];
            Band16kHz = AllBands[9];
        }
        /// <summary>
        /// The copy takes the bands and Path but not Name or Index. It is therefore equal to the
        /// original under Equals only when the original's Name and Index are null and every band
        /// has a value.
        /// </summary>
        public AdvancedEQ MakeCopy()
        {
            return new AdvancedEQ(Band31_5Hz, Band63Hz, Band125Hz, Band250Hz, Band500Hz, Band1kHz, Band2kHz, Band4kHz, Band8kHz, Band16kHz, Path);
        }
        /// <summary>
        /// Reads AllBands, so an array assigned through the setter decides the answer, not the
        /// named properties.
        /// </summary>
        public bool AllBandsHaveValues()
        {
            return !AllBands.Any(band => band == null);
        }
        /// <summary>
        /// Name, Index and Path must match exactly. Each band must have a value on both sides and
        /// pass Utilities.Equal with 0.001f, so a preset with any empty band is never equal to
        /// anything, itself included.
        /// </summary>
        public override bool Equals(object another)
        {
            if (another == null)
            {
                return false;
            }
            else if (another is AdvancedEQ eq)
            {
                return Name == eq.Name && Index == eq.Index && Path == eq.Path
                    && Band16kHz.HasValue && eq.Band16kHz.HasValue && Core.Utilities.Utilities.Equal(Band16kHz.Value, eq.Band16kHz.Value, 0.001f)
                    && Band8kHz.HasValue && eq.Band8kHz.HasValue && Core.Utilities.Utilities.Equal(Band8kHz.Value, eq.Band8kHz.Value, 0.001f)
                    && Band4kHz.HasValue && eq.Band4kHz.HasValue && Core.Utilities.Utilities.Equal(Band4kHz.Value, eq.Band4kHz.Value, 0.001f)
                    && Band2kHz.HasValue && eq.Band2kHz.HasValue && Core.Utilities.Utilities.Equal(Band2kHz.Value, eq.Band2kHz.Value, 0.001f)
                    && Band1kHz.HasValue && eq.Band1kHz.HasValue && Core.Utilities.Utilities.Equal(Band1kHz.Value, eq.Band1kHz.Value, 0.001f)
                    && Band500Hz.HasValue && eq.Band500Hz.HasValue && Core.Utilities.Utilities.Equal(Band500Hz.Value, eq.Band500Hz.Value, 0.001f)
                    && Band250Hz.HasValue && eq.Band250Hz.HasValue && Core.Utilities.Utilities.Equal(Band250Hz.Value, eq.Band250Hz.Value, 0.001f)
                    && Band125Hz.HasValue && eq.Band125Hz.HasValue && Core.Utilities.Utilities.Equal(Band125Hz.Value, eq.Band125Hz.Value, 0.001f)
                    && Band63Hz.HasValue && eq.Band63Hz.HasValue && Core.Utilities.Utilities.Equal(Band63Hz.Value, eq.Band63Hz.Value, 0.001f)
                    && Band31_5Hz.HasValue && eq.Band31_5Hz.HasValue && Core.Utilities.Utilities.Equal(Band31_5Hz.Value, eq.Band31_5Hz.Value, 0.001f);
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Sums the ten bands, truncates the sum to int, then multiplies by 100, because the cast
        /// binds before the product: bands summing to 2.7 give 2 * 100 = 200. If any band is empty,
        /// the sum is null and .Value throws InvalidOperationException; the catch logs it and
        /// returns 0.
        /// </summary>
        public override int GetHashCode()
        {
            try
            {
                return (int)(Band16kHz + Band8kHz + Band4kHz + Band2kHz + Band1kHz + Band500Hz + Band250Hz + Band125Hz + Band63Hz + Band31_5Hz).Value * 100;
            }
            catch (Exception e)
            {
                Logger.E(e.Message);
            }
            return 0;
        }
        /// <summary>
        /// Prints the named band properties, not AllBands; a null band shows as empty text.
        /// </summary>
        public override string ToString()
        {
            return $"<{GetType().Name}>:\n" +
                $"Path: {Path}\n" +
                $"Name: {Name}\n" +
                $"Index: {Index}\n" +
                $"Band31_5Hz: {Band31_5Hz}\n" +
                $"Band63Hz: {Band63Hz}\n" +
                $"Band125Hz: {Band125Hz}\n" +
                $"Band250Hz: {Band250Hz}\n" +
                $"Band500Hz: {Band500Hz}\n" +
                $"Band1kHz: {Band1kHz}\n" +
                $"Band2kHz: {Band2kHz}\n" +
                $"Band4kHz: {Band4kHz}\n" +
                $"Band8kHz: {Band8kHz}\n" +
                $"Band16kHz: {Band16kHz}";
        }
        /// <summary>
        /// Uses 'is null' so the checks don't invoke this operator again. Two nulls are equal, and
        /// a non-null left side defers to Equals, which returns false for a null right side.
        /// </summary>
        public static bool operator ==(AdvancedEQ lhs, AdvancedEQ rhs)
        {
            if (lhs is null)
            {
                if (rhs is null)
                {
                    return true;
                }
                return false;
            }
            return lhs.Equals(rhs);
        }
        /// <summary>
        /// Defined through == so the two operators always give opposite answers.
        /// </summary>
        public static bool operator !=(AdvancedEQ lhs, AdvancedEQ rhs) => !(lhs == rhs);
    }
}
