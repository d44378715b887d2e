/*
 * Holds one battery reading: a charge level and whether it is charging. Equality, hashing and the
 * == and != operators look only at the charge level.
 */
namespace RENNONOR.Core.Products
{
    public class BatteryInfo
    {
        public float PercentFull { get; private set; }

        public float PercentEmpty
        {
            get
            {
                // This is only the remaining fraction if PercentFull is on a 0 to 1 scale. For
                // example, 0.25 gives 0.75, while a value of 25 would give -24.
                return 1 - PercentFull;
            }
        }

        public bool IsCharging { get; private set; }

        public BatteryInfo(float percent, bool isCharging)
        {
            PercentFull = percent;
            IsCharging = isCharging;
        }

        public override bool Equals(object another)
        {
            // IsCharging is not compared, and the floats are compared exactly. So a reading of
            // (0.5, charging) equals a reading of (0.5, not charging).
            return another is BatteryInfo && PercentFull == ((BatteryInfo)another).PercentFull;
        }

        public override int GetHashCode()
        {
            // The cast happens before the multiply, so every value from 0 up to just under 1
            // hashes to 0. For example, 0.75 becomes 0, then 0 * 100 = 0. Equal PercentFull values
            // still always give equal hashes.
            return (int)PercentFull * 100;
        }

        public override string ToString()
        {
            return string.Format("<{0}>: PercentFull: {1}, IsCharging: {2}", GetType().Name, PercentFull, IsCharging);
        }
        
        public static bool operator ==(BatteryInfo lhs, BatteryInfo rhs)
        {
            // null == null is true, and null on the left against an instance is false. A null on
            // the right goes to Equals, where the `is` test fails and gives false.
            if (ReferenceEquals(lhs, null))
            {
                return ReferenceEquals(rhs, null);
            }
            return lhs.Equals(rhs);
        }
        
        public static bool operator !=(BatteryInfo lhs, BatteryInfo rhs)
        {
            return !(lhs == rhs);
        }
    }
}
