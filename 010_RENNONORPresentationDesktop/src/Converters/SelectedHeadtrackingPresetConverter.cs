using System;
using System.Globalization;

using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.Converters
{
    /// <summary>
    /// True when the bound NX mode name (as HomeAtlasViewModel lists them, e.g. "Movie") is the
    /// one named OwnerPresetMode, so only that mode's head-tracking image is shown.
    /// </summary>
    public class SelectedHeadtrackingPresetConverter : IValueConverter
    {
        public string OwnerPresetMode { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString() == OwnerPresetMode;
        }

        /// <summary>
        /// A yes/no answer cannot give the mode back, so the binding keeps its current value.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
