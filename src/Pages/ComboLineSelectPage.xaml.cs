/*
 * Code-behind for a Xamarin.Forms page whose content is declared in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldeRo.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComboLineSelectPage : ContentPage
    {
        public ComboLineSelectPage()
        {
            // Builds the XAML-declared controls; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
