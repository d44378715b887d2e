using System;
using System.Globalization;

using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.Converters
{
    /// <summary>
    /// True when the bound text is null, empty or only white space, e.g. to keep a dialog's OK
    /// button disabled until a name has been typed.
    /// </summary>
    public class StringIsNullOrWhiteSpaceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.IsNullOrWhiteSpace(value as string);
        }

        /// <summary>
        /// A yes/no answer cannot give the text back, so the binding keeps its current value.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
