/*
 * A Xamarin.Forms footer view that exposes three string bindable properties (version, client code
 * and cashier), each starting empty and bound one-way. The constructor loads the XAML, fills
 * Version from the installed app's version through Xamarin.Essentials, and makes the control its
 * own content's binding context.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace VeldeRo.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FooterControl : ContentView
    {
        public static readonly BindableProperty VersionProperty = BindableProperty.Create(nameof(Version), typeof(string), typeof(FooterControl), string.Empty, BindingMode.OneWay);
        public static readonly BindableProperty ClientCodeProperty = BindableProperty.Create(nameof(ClientCode), typeof(string), typeof(FooterControl), string.Empty, BindingMode.OneWay);
        public static readonly BindableProperty CashierProperty = BindableProperty.Create(nameof(Cashier), typeof(string), typeof(FooterControl), string.Empty, BindingMode.OneWay);

        public string Version
        {
            get => (string) GetValue(VersionProperty);
            set
            {
                // Ordinal comparison skips the store and the change notice when the text is
                // identical, so assigning "A1" twice notifies only once; bindings write through
                // SetValue directly and never reach this check.
                if (string.Equals(Version, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(VersionProperty, value);
                OnPropertyChanged();
            }
        }

        public string ClientCode
        {
            get => (string) GetValue(ClientCodeProperty);
            set
            {
                if (string.Equals(ClientCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(ClientCodeProperty, value);
                OnPropertyChanged();
            }
        }

        public string Cashier
        {
            get => (string) GetValue(CashierProperty);
            set
            {
                if (string.Equals(Cashier, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetValue(CashierProperty, value);
                OnPropertyChanged();
            }
        }

        public FooterControl()
        {
            // Builds Content from the XAML, so it must run before Content's binding context is set
            // below.
            InitializeComponent();

            // Set after InitializeComponent; an app version of 1.4.2 shows as "VeldeRo v1.4.2".
            Version = $"VeldeRo v{AppInfo.Version}";
            // Only the inner content binds to this control, which leaves the control's own
            // BindingContext free for the hosting page's bindings on ClientCode and Cashier.
            Content.BindingContext = this;
        }
    }
}
