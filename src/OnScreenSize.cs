namespace VeldeRo
{
    using System;

    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Picks a value by the device's screen size class, for example
    /// {local:OnScreenSize DefaultSize=12, Medium=20, ExtraLarge=30}. A class with no value set
    /// takes DefaultSize.
    /// </summary>
    public class OnScreenSize : IMarkupExtension
    {
        public object DefaultSize { get; set; }
        public object ExtraSmall { get; set; }
        public object Small { get; set; }
        public object Medium { get; set; }
        public object Large { get; set; }
        public object ExtraLarge { get; set; }

        /// <summary>
        /// The class of the screen's shorter side in scaled units: under 320, 360, 414, 600, and
        /// anything larger.
        /// </summary>
        public static eScreenSizes GetScreenSize()
        {
            Size size = Device.Info.ScaledScreenSize;
            double side = Math.Min(size.Width, size.Height);
            if (side <= 0) return eScreenSizes.NotSet;
            if (side < 320) return eScreenSizes.ExtraSmall;
            if (side < 360) return eScreenSizes.Small;
            if (side < 414) return eScreenSizes.Medium;
            if (side < 600) return eScreenSizes.Large;
            return eScreenSizes.ExtraLarge;
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            object value;
            switch (GetScreenSize())
            {
                case eScreenSizes.ExtraSmall: value = ExtraSmall; break;
                case eScreenSizes.Small: value = Small; break;
                case eScreenSizes.Medium: value = Medium; break;
                case eScreenSizes.Large: value = Large; break;
                case eScreenSizes.ExtraLarge: value = ExtraLarge; break;
                default: value = null; break;
            }
            value = value ?? DefaultSize;

            // The XAML gives text; convert it to the type of the property being set.
            var target = serviceProvider?.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            if (value is string text && target?.TargetProperty is BindableProperty property && property.ReturnType == typeof(double))
            {
                return double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
            }

            return value;
        }
    }
}
