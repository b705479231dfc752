namespace VeldeRo
{
    using System;

    using Xamarin.Forms;

    /// <summary>
    /// Binds an Entry's text to an int?: empty or non-numeric text gives null.
    /// </summary>
    public class StringToNullableIntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value?.ToString() ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (int.TryParse(value as string, out int number))
            {
                return number;
            }

            return null;
        }
    }
}
