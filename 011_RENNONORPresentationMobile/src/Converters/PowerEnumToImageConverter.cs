/*
 * Maps a BATTERY_LEVEL value to one of four battery image names for XAML bindings, and maps those
 * names back to levels. Convert falls back to the full-battery image, and ConvertBack matches
 * names exactly.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using RENNONOR.Core.Utilities;

namespace RENNONOR.Presentation.Mobile.Converters
{
    public class PowerEnumToImageConverter : IValueConverter
    {
        /// <summary>
        /// Returns a plain string name; targetType, parameter and culture are not used.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or non-enum values show the full-battery image.
            if (null == value)
            {
                return "ic_full_battery";
            }

            if (!(value is BATTERY_LEVEL batteryLevel))
            {
                return "ic_full_battery";
            }

            switch (batteryLevel)
            {
                case BATTERY_LEVEL.LOW:
                    return "ic_low_battery";
                case BATTERY_LEVEL.MID:
                    return "ic_mid_battery";
                case BATTERY_LEVEL.HIGH:
                    return "ic_high_battery";
                case BATTERY_LEVEL.FULL:
                // UKNOWN and any undeclared enum value also land here, so Convert followed by
                // ConvertBack turns UKNOWN into FULL.
                default:
                    return "ic_full_battery";
            }
        }

        /// <summary>
        /// An empty or null string maps to FULL. Any other unrecognised name maps to UKNOWN, so
        /// only these four image names survive a round trip.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-string value becomes null here and therefore maps to FULL.
            string source = value as string;

            if (string.IsNullOrEmpty(source))
            {
                return BATTERY_LEVEL.FULL;
            }

            // string.Equals is ordinal and case-sensitive, so "IC_LOW_BATTERY" yields UKNOWN.
            if (source.Equals("ic_low_battery"))
            {
                return BATTERY_LEVEL.LOW;
            }

            if (source.Equals("ic_mid_battery"))
            {
                return BATTERY_LEVEL.MID;
            }

            if (source.Equals("ic_high_battery"))
            {
                return BATTERY_LEVEL.HIGH;
            }

            if (source.Equals("ic_full_battery"))
            {
                return BATTERY_LEVEL.FULL;
            }

            return BATTERY_LEVEL.UKNOWN;
        }
    }
}
