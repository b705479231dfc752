namespace VeldeRo.Pages
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppSettingsPage : ContentPage
    {
        public AppSettingsPage()
        {
            // The XAML bindings expect a context that exposes TalritecAPIBaseUrl, the scan commands
            // and HasUrlText.
            this.InitializeComponent();
        }
    }
}
