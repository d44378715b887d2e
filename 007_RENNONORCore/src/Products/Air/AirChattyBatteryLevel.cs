namespace RENNONOR.Core.Products.Air
{
    /// <summary>
    /// Battery level of the single AirChatty unit, a fraction from 0 (empty) to 1 (full).
    /// </summary>
    public class AirChattyBatteryLevel
    {
        public float Percent { get; private set; }

        public AirChattyBatteryLevel(float percent)
        {
            Percent = percent;
        }

        public override bool Equals(object another)
        {
            var other = another as AirChattyBatteryLevel;
            if (other is null)
            {
                return false;
            }
            return Percent == other.Percent;
        }

        public override int GetHashCode()
        {
            return (int)(Percent * 100.0f);
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Percent: {Percent}";
        }

        public static bool operator ==(AirChattyBatteryLevel lhs, AirChattyBatteryLevel rhs) => lhs is null ? rhs is null : lhs.Equals(rhs);
        public static bool operator !=(AirChattyBatteryLevel lhs, AirChattyBatteryLevel rhs) => !(lhs == rhs);
    }
}
