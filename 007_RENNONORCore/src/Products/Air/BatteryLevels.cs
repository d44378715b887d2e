namespace RENNONOR.Core.Products.Air
{
    /// <summary>
    /// Battery levels of the two earbuds, each a fraction from 0 (empty) to 1 (full) despite the
    /// Percent in the names.
    /// </summary>
    public class BatteryLevels
    {
        public float LeftPercent { get; private set; }

        public float RightPercent { get; private set; }

        public BatteryLevels(float leftPercent, float rightPercent)
        {
            LeftPercent = leftPercent;
            RightPercent = rightPercent;
        }

        /// <summary>
        /// Two readings are equal when both buds hold the same level.
        /// </summary>
        public override bool Equals(object another)
        {
            var other = another as BatteryLevels;
            if (other is null)
            {
                return false;
            }
            return LeftPercent == other.LeftPercent && RightPercent == other.RightPercent;
        }

        public override int GetHashCode()
        {
            return (int)(LeftPercent * 100.0f) * 101 + (int)(RightPercent * 100.0f);
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: LeftPercent: {LeftPercent}, RightPercent: {RightPercent}";
        }

        public static bool operator ==(BatteryLevels lhs, BatteryLevels rhs) => lhs is null ? rhs is null : lhs.Equals(rhs);
        public static bool operator !=(BatteryLevels lhs, BatteryLevels rhs) => !(lhs == rhs);
    }
}
