/*
 * Builds the page from its compiled XAML and does nothing else.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldeRo.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketsPage : ContentPage
    {
        public TicketsPage()
        {
            InitializeComponent();
        }
    }
}
