/*
 * A binding converter that gives true for any non-null value and false for null, so a view can be
 * shown or enabled only once something is bound.
 */
namespace VeldeRo
{
    using System;

    using Xamarin.Forms;

    public class IsNotNullConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
