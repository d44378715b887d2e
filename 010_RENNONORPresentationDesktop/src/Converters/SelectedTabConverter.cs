/*
 * Maps a bound tab value to one of three configured state strings: DisabledState when the value's
 * text or the string parameter is "Disabled", else SelectedState when the value's text equals
 * OwnerTab, otherwise UnSelectedState. T is not used by the conversion; all comparisons are on
 * ToString output.
 */
using System;
using System.Globalization;

using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.Converters
{
    public class SelectedTabConverter<T> : IValueConverter
    {
        private const string DISABLED_STATE_NAME = "Disabled";

        /// <summary>
        /// Compared with the bound value's ToString, so it must match the enum member name, for
        /// example "Dashboard".
        /// </summary>
        public string OwnerTab { get; set; }

        public string SelectedState { get; set; }
        public string UnSelectedState { get; set; }
        public string DisabledState { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is used before any null check, so it must be non-null.
            if (value.ToString() == DISABLED_STATE_NAME)
            {
                return DisabledState;
            }

            // A "Disabled" parameter forces the disabled state whichever tab is selected.
            if (parameter != null && parameter is string && (string)parameter == DISABLED_STATE_NAME)
            {
                return DisabledState;
            }

            return value.ToString() == OwnerTab ? SelectedState : UnSelectedState;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value.ToString() == DISABLED_STATE_NAME)
            {
                return DisabledState;
            }

            if (parameter != null && parameter is string && (string)parameter == DISABLED_STATE_NAME)
            {
                return DisabledState;
            }

            return value.ToString() != OwnerTab ? SelectedState : UnSelectedState;
        }
    }
}
