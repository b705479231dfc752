/*
 * Turns the color names "red", "green" and "gray" into the matching colorRed, colorGreen and
 * colorGray entries of the application's resource dictionary. Any other string, or a value that is
 * not a string, yields null, and converting back is not supported.
 */
namespace VeldeRo
{
    using System;
    using System.Linq;

    using Xamarin.Forms;

    public class StringToColorConverter : IValueConverter
    {
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            object returnedColor = null;
            if (value is string colorName)
            {
                // Names are matched exactly and case-sensitively, so "Red" falls through and
                // returns null.
                switch (colorName)
                {
                    case "red":
                        // When the key is missing, FirstOrDefault gives a default key/value pair,
                        // so the result is a null Value rather than an exception.
                        returnedColor = Application.Current.Resources.FirstOrDefault(r => r.Key == "colorRed").Value;
                        break;
                    case "green":
                        returnedColor = Application.Current.Resources.FirstOrDefault(r => r.Key == "colorGreen").Value;
                        break;
                    case "gray":
                        returnedColor = Application.Current.Resources.FirstOrDefault(r => r.Key == "colorGray").Value;
                        break;
                }
            }

            return returnedColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
