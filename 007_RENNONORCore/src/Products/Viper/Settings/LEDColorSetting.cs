/*
 * Wraps an LEDColor, either passed in or built from a name key, and derives byte channels by
 * scaling each colour component by MaxChannel (255) and rounding with Convert.ToByte. Hashing uses
 * those derived channels, and the analytics text is the colour's own string form.
 */
using System;

using RENNONOR.Core.Analytics;
using RENNONOR.Core.Products.Settings;

namespace RENNONOR.Core.Products.Viper.Settings
{
    /// <summary>
    /// Equality compares the Color key and channel values, so two settings holding equal colours in
    /// separate objects are equal.
    /// </summary>
    public class LEDColorSetting : ProductSetting, IAnalyticSetting
    {
        public virtual byte MinChannel { get { return 0; } }

        public virtual byte MaxChannel { get { return 255; } }

        /// <summary>
        /// These read Color on every call, so they need a non-null Color. Convert.ToByte throws
        /// OverflowException when a scaled component falls outside the byte range.
        /// </summary>
        public byte SerializedR { get { return Convert.ToByte(Color.R * MaxChannel); } }

        public byte SerializedG { get { return Convert.ToByte(Color.G * MaxChannel); } }

        public byte SerializedB { get { return Convert.ToByte(Color.B * MaxChannel); } }

        public LEDColor Color { get; private set; }

        public LEDColorSetting( byte nameKey )
        {
            Color = new LEDColor(nameKey);
        }

        public LEDColorSetting(LEDColor color)
        {
            Color = color;
        }

        /// <summary>
        /// This class has no == overload, so == between two LEDColorSetting variables compares
        /// references; only Equals applies this value check.
        /// </summary>
        public override bool Equals(object another)
        {
            if (another is LEDColorSetting)
            {
                LEDColor other = ((LEDColorSetting)another).Color;
                // Two null colours are equal; one null and one set colour are not.
                if (Color == null || other == null)
                    return Color == other;
                return Color.NameKey == other.NameKey && Color.R == other.R && Color.G == other.G && Color.B == other.B;
            }
            else return base.Equals(another);
        }

        /// <summary>
        /// Summing the channels keeps equal settings on equal hashes, but different colours can
        /// collide: channels 255,0,0 and 0,255,0 both give 255.
        /// </summary>
        public override int GetHashCode()
        {
            return SerializedR + SerializedG + SerializedB;
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Color: {Color}";
        }

        public string AnalyticLogValue
        {
            get
            {
                // A null Color is logged as the fixed text "000000" instead of throwing.
                if (Color != null)
                    return Color.ToString();

                return "000000";
            }
        }

        public virtual bool BroadcastAnalyticValue
        {
            get
            {
                return true;
            }
        }
    }
}
