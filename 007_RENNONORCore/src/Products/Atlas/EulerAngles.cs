/*
 * Holds an orientation as heading, pitch and roll in degrees, built either from three angles
 * directly or from a quaternion's four components. Equality and the == operators compare all three
 * angles exactly.
 */
using System;

namespace RENNONOR.Core.Products.Atlas
{
    public class EulerAngles
    {
        public double Heading { get; set; }

        public double Pitch { get; set; }

        public double Roll { get; set; }

        /// <summary>
        /// Example, a 90 degree turn about Z with qZ = qW ≈ 0.7071: the first two terms give
        /// atan2(0, 1) = 0, and the last gives mult = 1 and adiv = 0, so Heading = atan2(1, 0) =
        /// 90. The X-axis term goes to Pitch and the Y-axis term to Roll, both negated.
        /// </summary>
        public EulerAngles(double qX, double qY, double qZ, double qW)
        {
            double mult = 2 * (qW * qX + qY * qZ);
            double adiv = 1 - 2 * (qX * qX + qY * qY);
            Pitch = -RadiansToDegrees(Math.Atan2(mult, adiv));

            mult = 2.0 * (qW * qY - qZ * qX);
            // Rounding can push mult just past ±1, where Asin would return NaN, so ±1 or beyond is
            // mapped to ∓90 degrees after the negation.
            if (Math.Abs(mult) >= 1)
                Roll = -RadiansToDegrees(Math.Sign(mult) * Math.PI / 2);
            else
                Roll = -RadiansToDegrees(Math.Asin(mult));

            mult = 2 * (qW * qZ + qX * qY);
            adiv = 1 - 2 * (qY * qY + qZ * qZ);
            Heading = RadiansToDegrees(Math.Atan2(mult, adiv));
        }

        public EulerAngles(double heading, double pitch, double roll)
        {
            Heading = heading;
            Pitch = pitch;
            Roll = roll;
        }

        private double RadiansToDegrees(double radians)
        {
            return (radians * 180 / Math.PI);
        }

        public override bool Equals(object another)
        {
            if (another is EulerAngles angles) return Heading == angles.Heading && Pitch == angles.Pitch && Roll == angles.Roll;
            return base.Equals(another);
        }

        public override int GetHashCode()
        {
            return (int)(Heading * 10 + Pitch * 100 + Roll * 1000);
        }

        public override string ToString()
        {
            return $"<{GetType().Name}>: Heading: {Heading:0.00}, Pitch: {Pitch:0.00}, Roll: {Roll:0.00}";
        }

        public static bool operator ==(EulerAngles lhs, EulerAngles rhs)
        {
            if (ReferenceEquals(lhs, null)) return ReferenceEquals(rhs, null);
            return lhs.Equals(rhs);
        }

        public static bool operator !=(EulerAngles lhs, EulerAngles rhs)
        {
            return !(lhs == rhs);
        }
    }
}
