using System;
using System.Globalization;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.Converters
{
    /// <summary>
    /// Negates a bool in both directions, e.g. to show a view while a flag is false. A value that
    /// is not a bool converts to true, as an unset flag counts as false.
    /// </summary>
    public class InvertBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool flag && flag);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool flag && flag);
        }
    }
}
