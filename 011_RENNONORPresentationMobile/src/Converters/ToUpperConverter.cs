using System;
using System.Globalization;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.Converters
{
    /// <summary>
    /// Upper-cases a text for titles and buttons. The XAML passes the text as ConverterParameter
    /// (usually a Localized string) and binds the converter to the whole binding context, so the
    /// parameter wins; without one, the bound value's text is used.
    /// </summary>
    public class ToUpperConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = parameter as string ?? (value as string);
            return text?.ToUpper(culture ?? CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The original casing is lost, so the converter only works one way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("ToUpperConverter converts one way only.");
        }
    }
}
