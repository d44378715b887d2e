/*
 * Turns a bound list into a height of 28 per row, sized to the number of entries. Only an
 * ObservableCollection of string or of Option<byte> is measured; null or any other type gives 0.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;

using RENNONOR.Core.Products;

using Xamarin.Forms;

namespace RENNONOR.Presentation.Desktop.Converters
{
	public class NumberOfRowsToHeightConverter : IValueConverter
	{
        #region Properties & Data Members

        /// <summary>
        /// Height given to each row; the result grows linearly with it.
        /// </summary>
        private const int ROW_Height = 28;

        #endregion Properties & Data Members

        #region Methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return 0;
                }

                if (value is ObservableCollection<string>)
                {
                    // Three items give 3 × 28 = 84.
                    return ((ObservableCollection<string>)value).Count * ROW_Height;
                }

                if (value is ObservableCollection<Option<byte>>)
                {
                    return ((ObservableCollection<Option<byte>>)value).Count * ROW_Height;
                }

            }
            catch(Exception e)
            {
                // Any error yields a zero height instead of propagating into the binding.
                return 0;
            }

            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Only string collections are handled here; other input gives 0.
                if (value == null || !(value is ObservableCollection<string>))
                {
                    return 0;
                }

                return ((ObservableCollection<string>)value).Count / ROW_Height;
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        #endregion
    }
}
