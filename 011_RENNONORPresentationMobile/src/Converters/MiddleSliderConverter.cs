using System;
using System.Globalization;
using Xamarin.Forms;

namespace RENNONOR.Presentation.Mobile.Converters
{
    /// <summary>
    /// Whether a dot of a slider centred at the middle is lit for the slider's value: a left dot
    /// (LeftRight -1) while the value is below MaxValue, a right dot (LeftRight 1) while it is above.
    /// The answer is "true" or "false" as a T (a string or a bool), as the dot's trigger compares it.
    /// </summary>
    public class MiddleSliderConverter<T> : IValueConverter
    {
        public double MaxValue { get; set; }
        public int LeftRight { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double position = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            bool lit = LeftRight < 0 ? position < MaxValue : position > MaxValue;
            return System.Convert.ChangeType(lit ? "true" : "false", typeof(T), CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
