/*
 * Holds a three-band EQ setting (high, mid, low) with an optional name and a one-byte key.
 * Json.NET builds instances through the five-argument constructor. Identity goes by NameKey,
 * except when both sides have key 0x00; then the three gains are compared within 0.001, and the
 * hash is taken from the gains as well.
 */
using Newtonsoft.Json;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Core.Products
{
    public class CustomEQ
    {
        public float High { get; set; }
        public float Mid { get; set; }
        public float Low { get; set; }
        public string Name { get; set; }
        public byte NameKey { get; set; }

        public CustomEQ(float high, float mid, float low, string name = null)
        {
            High = high;
            Mid = mid;
            Low = low;
            Name = name;
            // This constructor never leaves the key at 0x00. Two objects built this way therefore
            // compare by key alone and are equal whatever their gains.
            NameKey = 0x05;
        }

        [JsonConstructor]
        public CustomEQ(float high, float mid, float low, string name, byte nameKey)
        {
            High = high;
            Mid = mid;
            Low = low;
            Name = name;
            NameKey = nameKey;
        }

        public CustomEQ(byte nameKey)
        {
            // High, Mid and Low stay at 0 and Name stays null, so only the key defines this
            // instance.
            NameKey = nameKey;
        }

        public override bool Equals(object another)
        {
            if (!(another is CustomEQ other))
            {
                return false;
            }
            
            // Gains are compared only when both keys are 0x00. With keys 0x00 and 0x05, the code
            // falls through to 0 == 5 and returns false, even if the gains match.
            if (NameKey == 0x00 && other.NameKey == 0x00)
            {
                return Core.Utilities.Utilities.Equal(High, ((CustomEQ)another).High, 0.001f) && Core.Utilities.Utilities.Equal(Mid, ((CustomEQ)another).Mid, 0.001f) &&
                       Core.Utilities.Utilities.Equal(Low, ((CustomEQ)another).Low, 0.001f);
            }
            return NameKey == other.NameKey;
        }

        public override int GetHashCode()
        {
            if (NameKey != 0x00)
            {
                return NameKey;
            }
            // For example, 1.2 + 0.5 + 0.3 = 2.0, which casts to 2 and gives 200. A nonzero key is
            // returned as the hash itself, matching the key-only equality above.
            return (int)(High + Mid + Low) * 100;
        }

        public override string ToString()
        {
            return string.Format("<{0}>: High: {1}, Mid: {2}, Low: {3}, Name: {4}, NameKey: 0x{5:X2}", GetType().Name, High, Mid, Low, Name, NameKey);
        }
    }
}
