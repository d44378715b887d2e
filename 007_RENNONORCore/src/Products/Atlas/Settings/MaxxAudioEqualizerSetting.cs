/*
 * Holds a ten-band equalizer as normalized values and converts each band to and from a serialized
 * scale that runs from -18 to 18. The constructor that takes serialized values normalizes each one
 * before building the equalizer. The Serialized_* properties convert back on every read. Equality
 * and hashing both use the converted values, so two settings are compared in serialized units.
 */
using RENNONOR.Core.Products.Settings;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas.Settings
{
    class MaxxAudioEqualizerSetting : ProductSetting
    {
        /// <summary>
        /// Lower bound of the serialized scale; its magnitude is also the factor for negative
        /// bands, so changing it changes how negative values map.
        /// </summary>
        public double MinBand
        {
            get { return -18.0; }
        }

        public double MaxBand
        {
            get { return 18.0; }
        }

        /// <summary>
        /// Only normalized bands are stored; serialized values are never cached and are recomputed
        /// from this equalizer.
        /// </summary>
        public MaxxAudioEqualizer Equalizer { get; private set; }

        /// <summary>
        /// Each Serialized_* getter converts one band on every read; Serialized holds the mapping.
        /// </summary>
        public double Serialized_31_5M
        {
            get { return Serialized(Equalizer.Band_31_5M); }
        }

        public double Serialized_63M
        {
            get { return Serialized(Equalizer.Band_63M); }
        }

        public double Serialized_125M
        {
            get { return Serialized(Equalizer.Band_125M); }
        }

        public double Serialized_250M
        {
            get { return Serialized(Equalizer.Band_250M); }
        }

        public double Serialized_500M
        {
            get { return Serialized(Equalizer.Band_500M); }
        }

        public double Serialized_1K
        {
            get { return Serialized(Equalizer.Band_1K); }
        }

        public double Serialized_2K
        {
            get { return Serialized(Equalizer.Band_2K); }
        }

        public double Serialized_4K
        {
            get { return Serialized(Equalizer.Band_4K); }
        }

        public double Serialized_8K
        {
            get { return Serialized(Equalizer.Band_8K); }
        }

        public double Serialized_16K
        {
            get { return Serialized(Equalizer.Band_16K); }
        }

        /// <summary>
        /// Arguments go in band order from 31.5 to 16K. Each is divided down to a normalized value,
        /// so 9 becomes 0.5 and -9 becomes -0.5. Nothing is clamped here, so 36 becomes 2.0.
        /// </summary>
        public MaxxAudioEqualizerSetting(double serialized_31_5M, double serialized_63M, double serialized_125M, double serialized_250M, double serialized_500M, double serialized_1K, double serialized_2K, double serialized_4K, double serialized_8K, double serialized_16K)
        {
            Equalizer = new MaxxAudioEqualizer(Deserialized(serialized_31_5M), Deserialized(serialized_63M), Deserialized(serialized_125M), Deserialized(serialized_250M), Deserialized(serialized_500M), Deserialized(serialized_1K), Deserialized(serialized_2K), Deserialized(serialized_4K), Deserialized(serialized_8K), Deserialized(serialized_16K));
        }

        public MaxxAudioEqualizerSetting(MaxxAudioEqualizer equalizer)
        {
            Equalizer = equalizer;
        }

        /// <summary>
        /// Positive bands are scaled by MaxBand and negative ones by the magnitude of MinBand, then
        /// passed to Utilities.Clamp with the same bounds. For example, 0.5 gives 9 and -0.25 gives
        /// -4.5; exactly zero returns 0 without scaling.
        /// </summary>
        private double Serialized(float normalizedBand)
        {
            if (normalizedBand > 0.0)
            {
                return RENNONOR.Core.Utilities.Utilities.Clamp(normalizedBand * MaxBand, MinBand, MaxBand);
            }
            else if (normalizedBand < 0.0)
            {
                return RENNONOR.Core.Utilities.Utilities.Clamp(normalizedBand * -MinBand, MinBand, MaxBand);
            }

            return 0;
        }

        /// <summary>
        /// Inverse of Serialized but without clamping: positive values are divided by MaxBand and
        /// negative ones by the magnitude of MinBand, so -18 maps to -1.0 and zero maps to 0.
        /// </summary>
        private float Deserialized(double serializedBand)
        {
            if (serializedBand > 0.0)
            {
                return (float)(serializedBand / MaxBand);
            }
            else if (serializedBand < 0.0)
            {
                return (float)(serializedBand / -MinBand);
            }

            return 0.0f;
        }

        public override bool Equals(object another)
        {
            MaxxAudioEqualizerSetting anotherMaxxAudioEqualizerSetting = another as MaxxAudioEqualizerSetting;
            // A null argument or a non-equalizer setting is unequal; subclasses such as
            // MicEqualizerSetting pass this cast.
            if (anotherMaxxAudioEqualizerSetting == null)
            {
                return false;
            }
            // All ten bands must match, each compared in serialized units through Utilities.Equal
            // with 0.001; the first mismatch ends the check.
            return RENNONOR.Core.Utilities.Utilities.Equal(this.Serialized_31_5M, anotherMaxxAudioEqualizerSetting.Serialized_31_5M, 0.001) && RENNONOR.Core.Utilities.Utilities.Equal(this.Serialized_63M, anotherMaxxAudioEqualizerSetting.Serialized_63M, 0.001) && RENNONOR.Core.Utilities.Utilities.Equal(this.Serialized_125M, anotherMaxxAudioEqualizerSetting.Serialized_125M, 0.001) && RENNONOR.Core.Utilities.Utilities.Equal(this.Serialized_250M, anotherMaxxAudioEqualizerSetting.Serialized_250M, 0.001) && RENNONOR.Core.Utilities.Utilities.Equal(this.Serialized_500M, anotherMaxxAudioEqualizerSetting.Serialized_500M, 0.001) && RENNONOR.Core.Utilities.Utilities.Equal(this.Serialized_1K, anotherMaxxAudioEqualizerSetting.Serialized_1K, 0.001) && RENNONOR.Core.Utilities.Utilities.Equal(this.Serialized_2K, anotherMaxxAudioEqualizerSetting.Serialized_2K, 0.001) && RENNONOR.Core.Utilities.Utilities.Equal(this.Serialized_4K, anotherMaxxAudioEqualizerSetting.Serialized_4K, 0.001) && RENNONOR.Core.Utilities.Utilities.Equal(this.Serialized_8K, anotherMaxxAudioEqualizerSetting.Serialized_8K, 0.001) && RENNONOR.Core.Utilities.Utilities.Equal(this.Serialized_16K, anotherMaxxAudioEqualizerSetting.Serialized_16K, 0.001);
        }

        /// <summary>
        /// Sums the dB bands and truncates the sum to an int, so settings with the same bands hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // For example, bands of 9 and -9 with the rest at 0 hash to 0, and bands of 0.4 and
            // 0.3 sum to 0.7, which also truncates to 0.
            return (int)(Serialized_31_5M + Serialized_63M + Serialized_125M + Serialized_250M + Serialized_500M + Serialized_1K + Serialized_2K + Serialized_4K + Serialized_8K + Serialized_16K);
        }

        public override string ToString()
        {
            return string.Format("<{0}>: Serialized_31_5M: {1}, Serialized_63M: {2}, Serialized_125M: {3}, Serialized_250M: {4}, Serialized_500M: {5}, Serialized_1K: {6}, Serialized_2K: {7}, Serialized_4K: {8}, Serialized_8K: {9}, Serialized_16K: {10},", this.GetType().Name, Serialized_31_5M, Serialized_63M, Serialized_125M, Serialized_250M, Serialized_500M, Serialized_1K, Serialized_2K, Serialized_4K, Serialized_8K, Serialized_16K);
        }
    }
}
