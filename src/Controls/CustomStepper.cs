/*
 * Shows a whole number between minus and plus buttons; each button only steps Value. The
 * property's coerce callback clamps anything below zero to 0 before it is stored, so the changed
 * callback that rewrites the label only ever sees the clamped number.
 */
using Xamarin.Forms;

namespace VeldeRo.Controls
{
    /// <summary>
    /// A whole-number stepper: minus, the value, plus. The value never goes below 0.
    /// </summary>
    public class CustomStepper : ContentView
    {
        /// <summary>
        /// At 0 a minus tap asks for -1, which is coerced back to 0. The stored value is unchanged,
        /// so no label update or binding write follows. There is no upper bound.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(int), typeof(CustomStepper), 0, BindingMode.TwoWay,
            coerceValue: (b, v) => (int)v < 0 ? 0 : v,
            propertyChanged: (b, o, n) => ((CustomStepper)b)._label.Text = n.ToString());
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(CustomStepper), 14.0,
            propertyChanged: (b, o, n) => ((CustomStepper)b).SetFontSize((double)n));

        private readonly Button _minus = new Button { Text = "-" };
        /// <summary>
        /// Starts at "0" to match the default Value, because the changed callback does not run for
        /// a default.
        /// </summary>
        private readonly Label _label = new Label { Text = "0", VerticalTextAlignment = TextAlignment.Center };
        private readonly Button _plus = new Button { Text = "+" };

        public CustomStepper()
        {
            _minus.Clicked += (s, e) => Value--;
            _plus.Clicked += (s, e) => Value++;
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { _minus, _label, _plus } };
        }

        public int Value { get => (int)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }

        /// <summary>
        /// The default size of 14 is never pushed here, since the changed callback runs only when
        /// FontSize is set.
        /// </summary>
        private void SetFontSize(double size)
        {
            _minus.FontSize = size;
            _label.FontSize = size;
            _plus.FontSize = size;
        }
    }
}
