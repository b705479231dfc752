/*
 * Binding converter that returns true when a collection's item count differs from the integer
 * passed as the parameter. A null value or a non-numeric parameter gives false, and converting
 * back is not supported.
 */
namespace VeldeRo
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Xamarin.Forms;

    public class ListCountNotConverter : IValueConverter
    {
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            bool returnVal = false;
            if (value != null && int.TryParse((string)parameter, out int compareVal))
            {
                // With parameter "0", an empty list gives false and a three-item list gives true.
                returnVal = !(((IEnumerable<object>)value).Count() == compareVal);
            }

            return returnVal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
