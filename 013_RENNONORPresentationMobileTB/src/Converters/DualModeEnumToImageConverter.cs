/*
 * Maps a CONSOLE_TYPE value to an image resource name. PlayStation and Xbox each get their own
 * name, and null, a value of another type, or any other enum value give an empty string.
 * ConvertBack throws.
 */
using System;
using System.Globalization;
using RENNONOR.Presentation.Mobile.TB.ViewModel;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.TB.Converters
{
    public class DualModeEnumToImageConverter : IValueConverter
    {
        private string _playStation = "im_transmitter_ps";
        private string _xbox = "im_transmitter_xbox";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
             if (value == null)
                return String.Empty;

            // The cast expects CONSOLE_TYPE, not the DUAL_MODE the text converter reads, so a
            // binding must supply that type or it gets an empty string.
            var mode = value as CONSOLE_TYPE?;

            if (!mode.HasValue)
                return String.Empty;

            switch(mode)
            {
                case CONSOLE_TYPE.XBOX:
                    return _xbox;

                case CONSOLE_TYPE.PLAYSTATION:
                    return _playStation;
            }

            return String.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
