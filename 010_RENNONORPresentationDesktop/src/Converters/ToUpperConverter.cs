using System;
using System.Globalization;

using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.Converters
{
    /// <summary>
    /// Upper-cases a text. The XAML passes the text as ConverterParameter (a localized string) on
    /// a binding without a path, so the parameter wins over the bound value when it is given.
    /// </summary>
    public class ToUpperConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = parameter as string ?? value as string;

            return text?.ToUpper(culture ?? CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The original casing is not known any more, so the text is handed back as it is.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
