/*
 * Turns a DUAL_MODE value into a localized platform name for display. Null, a value of another
 * type, and an enum value with no case below all give an empty string. Converting back is not
 * supported and throws.
 */
using System;
using System.Globalization;
using RENNONOR.Presentation.Mobile.TB.ViewModel;
using RENNONOR.Presentation.Mobile.TB.TB_Localization;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.Converters
{
    public class DualModeEnumToConsoleTextConverter : IValueConverter
    {
        public DualModeEnumToConsoleTextConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return String.Empty;

            // The nullable `as` cast gives null for a value that is not a DUAL_MODE, so such input
            // ends in the empty string and does not throw.
            var mode = value as DUAL_MODE?;

            if (!mode.HasValue)
                return String.Empty;

            switch (mode)
            {
                case DUAL_MODE.PLAYSTATION:
                    return Localized.PlatformPlaystation;
                case DUAL_MODE.PC:
                    return Localized.PC;
                case DUAL_MODE.XBOX:
                    return Localized.PlatformXbox;

            }

            return String.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
