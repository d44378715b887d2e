/*
 * Picks a battery icon file name from a charge fraction where 1 means full, testing thresholds
 * from the top down so that the first match wins.
 */
using System;
using System.Globalization;

using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.Converters
{
    public class PowerToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null shows the empty icon, as does text that fails float parsing below.
            if (value == null) return "ic_no_battery.svg";
            if (float.TryParse(value.ToString(), out float result))
            {
                if (result >= 1)
                    return "ic_full_battery.svg";
                // 0.75 passes here and gets the full-mid icon, while 0.74 falls through to mid;
                // 0.25 gives low and 0.01 super-low.
                if (result > 0.74)
                    return "ic_full_mid_battery.svg";
                if (result > 0.49)
                    return "ic_mid_battery.svg";
                if (result > 0.24)
                    return "ic_low_battery.svg";
                if (result > 0)
                    return "ic_super_low_battery.svg";
                if (result == 0)
                    return "ic_no_battery.svg";
            }
            // Negative values pass no test and end here with the empty icon.
            return "ic_no_battery.svg";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return "ic_no_battery.svg";
        }
    }
}
