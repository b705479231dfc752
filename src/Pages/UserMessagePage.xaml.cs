/*
 * Code-behind for a XAML-compiled content page whose constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldeRo.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserMessagePage : ContentPage
    {
        public UserMessagePage()
        {
            InitializeComponent();
        }
    }
}
