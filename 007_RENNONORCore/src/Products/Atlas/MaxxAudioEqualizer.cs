/*
 * Holds ten equalizer band gains as floats, set through the constructor and changeable afterwards.
 * Equals compares every band within a tolerance, GetHashCode sums the bands, and ToString lists
 * them for logging.
 */
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products.Atlas
{
    /// <summary>
    /// Only Equals is overridden, not == or !=, so the operators still compare references: two
    /// equalizers with the same bands are Equals but not ==.
    /// </summary>
    public class MaxxAudioEqualizer
    {
        public float Band_31_5M { get; set; }

        public float Band_63M { get; set; }

        public float Band_125M { get; set; }

        public float Band_250M { get; set; }

        public float Band_500M { get; set; }

        public float Band_1K { get; set; }

        public float Band_2K { get; set; }

        public float Band_4K { get; set; }

        public float Band_8K { get; set; }

        public float Band_16K { get; set; }

        /// <summary>
        /// Arguments go in the same order as the properties, from Band_31_5M up to Band_16K, and
        /// nothing is clamped or checked.
        /// </summary>
        public MaxxAudioEqualizer(float band_31_5M, float band_63M, float band_125M, float band_250M, float band_500M, float band_1K, float band_2K, float band_4K, float band_8K, float band_16K)
        {
            Band_31_5M = band_31_5M;
            Band_63M = band_63M;
            Band_125M = band_125M;
            Band_250M = band_250M;
            Band_500M = band_500M;
            Band_1K = band_1K;
            Band_2K = band_2K;
            Band_4K = band_4K;
            Band_8K = band_8K;
            Band_16K = band_16K;
        }

        public override bool Equals(object another)
        {
            // A null or any other type gives false. Each band must then match its counterpart
            // within 0.001 as judged by Utilities.Equal, and the && chain stops at the first band
            // that differs.
            if (!(another is MaxxAudioEqualizer e)) return false;

            return Core.Utilities.Utilities.Equal(Band_31_5M, e.Band_31_5M, 0.001f) &&
                Core.Utilities.Utilities.Equal(Band_63M, e.Band_63M, 0.001f) &&
                Core.Utilities.Utilities.Equal(Band_125M, e.Band_125M, 0.001f) &&
                Core.Utilities.Utilities.Equal(Band_250M, e.Band_250M, 0.001f) &&
                Core.Utilities.Utilities.Equal(Band_500M, e.Band_500M, 0.001f) &&
                Core.Utilities.Utilities.Equal(Band_1K, e.Band_1K, 0.001f) &&
                Core.Utilities.Utilities.Equal(Band_2K, e.Band_2K, 0.001f) &&
                Core.Utilities.Utilities.Equal(Band_4K, e.Band_4K, 0.001f) &&
                Core.Utilities.Utilities.Equal(Band_8K, e.Band_8K, 0.001f) &&
                Core.Utilities.Utilities.Equal(Band_16K, e.Band_16K, 0.001f);
        }

        public override int GetHashCode()
        {
            // Sum of the bands truncated to int, so equalizers with the same band gains hash alike.
            return (int)(Band_31_5M + Band_63M + Band_125M + Band_250M + Band_500M + Band_1K + Band_2K + Band_4K + Band_8K + Band_16K);
        }

        public override string ToString()
        {
            // Bands print without rounding, and the text ends with a trailing comma.
            return $"<{GetType().Name}>: Band_31_5M: {Band_31_5M}, Band_63M: {Band_63M}, Band_125M: {Band_125M}, Band_250M: {Band_250M}, Band_500M: {Band_500M}, Band_1K: {Band_1K}, Band_2K: {Band_2K}, Band_4K: {Band_4K}, Band_8K: {Band_8K}, Band_16K: {Band_16K},";
        }
    }
}
