using System;
using System.Globalization;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.Converters
{
    /// <summary>
    /// Convert needs a boxed bool. ConvertBack needs a T and maps anything not equal to TrueObject
    /// to false.
    /// </summary>
    public class BoolToObjectConverter<T> : IValueConverter
    {
        public T TrueObject { get; set; }
        public T FalseObject { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? TrueObject : FalseObject;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = (T)value;
            return result.Equals(TrueObject);
        }
    }
}
