/*
 * Binds an EQ_MODE to a bool for Xamarin.Forms bindings: Convert yields true only for PRESETS, and
 * ConvertBack turns true into PRESETS and false into OFF.
 */
using System;
using System.Globalization;

using static RENNONOR.Core.Products.Halo.IOMessages.DIAG.Constants;

using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.Converters
{
	public class EQModeToBoolObjectConverter : IValueConverter
	{
        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, or a value of any other type, reads as false instead of throwing.
            if (value == null || !(value is EQ_MODE))
                return false;

            if (Enum.TryParse(value.ToString(), out EQ_MODE eq))
            {
                return eq == EQ_MODE.PRESETS;
            }
            return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || !(value is bool))
            {
                // Anything that is not a bool, null included, goes back as OFF, so a two-way
                // binding only ever writes OFF or PRESETS.
                return EQ_MODE.OFF;
            }

            if (bool.TryParse(value.ToString(), out bool result))
            {
                return result ? EQ_MODE.PRESETS : EQ_MODE.OFF;
            }

            return EQ_MODE.OFF;
        }

        #endregion
    }
}
