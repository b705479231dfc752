/*
 * Maps a boolean binding value to a vertical layout option: FillAndExpand when it equals the
 * boolean parsed from the string parameter, otherwise Start. Converting back is not supported.
 */
namespace VeldeRo
{
    using System;

    using Xamarin.Forms;

    public class BoolToVertOptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            LayoutOptions option = LayoutOptions.Start;

            if (value != null && parameter != null)
            {
                bool val = (bool)value;

                // For example, value true with parameter "True" gives FillAndExpand, while a
                // mismatch or an unparsable parameter keeps Start.
                if (bool.TryParse((string)parameter, out bool parseParam) && val == parseParam)
                {
                    option = LayoutOptions.FillAndExpand;
                }
            }

            return option;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
