/*
 * Builds each redeem-list row in code: three white labels bound to RowLine1, RowLine2 and RowLine3
 * are stacked beside a check box, and the row's background is bound to RowColor through
 * StringToColorConverter. The check box binds two ways to IsRedeem and takes its enabled state
 * from RowState. Every change of the box runs CheckedCommand with the row's binding context, so
 * the page learns which row was ticked or cleared.
 */
using Xamarin.Forms;

namespace VeldeRo.Cells
{
    /// <summary>
    /// A row of the redeem list: the ticket's row lines on its row colour, and a check box for
    /// choosing it, off for rows that cannot be chosen (RowState "D").
    /// </summary>
    public class TicketRowCell : ViewCell
    {
        /// <summary>
        /// Bindable so the list's item template can bind it to the page's command. With no command
        /// set, ticking the box still updates IsRedeem through the binding and nothing else
        /// happens.
        /// </summary>
        public static readonly BindableProperty CheckedCommandProperty =
            BindableProperty.Create(nameof(CheckedCommand), typeof(Command), typeof(TicketRowCell));

        public Command CheckedCommand
        {
            get => (Command)GetValue(CheckedCommandProperty);
            set => SetValue(CheckedCommandProperty, value);
        }

        public TicketRowCell()
        {
            var colors = new StringToColorConverter();
            var checkBox = new CheckBox { VerticalOptions = LayoutOptions.Center };
            checkBox.SetBinding(CheckBox.IsCheckedProperty, "IsRedeem", BindingMode.TwoWay);
            checkBox.SetBinding(VisualElement.IsEnabledProperty, "RowState", converter: new RowStateToEnabledConverter());
            // CheckedChanged fires on any change of IsChecked, including one made by the binding
            // when a recycled cell gets a new row, so the command can run without a tap as well as
            // after one.
            checkBox.CheckedChanged += (s, e) => CheckedCommand?.Execute(BindingContext);

            var lines = new StackLayout { HorizontalOptions = LayoutOptions.FillAndExpand };
            foreach (string path in new[] { "RowLine1", "RowLine2", "RowLine3" })
            {
                var label = new Label { TextColor = Color.White };
                label.SetBinding(Label.TextProperty, path);
                lines.Children.Add(label);
            }

            var row = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = 10, Children = { lines, checkBox } };
            row.SetBinding(VisualElement.BackgroundColorProperty, "RowColor", converter: colors);
            View = row;
        }

        private class RowStateToEnabledConverter : IValueConverter
        {
            public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Compares the constant to the value, so a null state or any other value, string
                // or not, gives true and leaves the box enabled.
                return !"D".Equals(value);
            }

            public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new System.NotImplementedException();
            }
        }
    }
}
