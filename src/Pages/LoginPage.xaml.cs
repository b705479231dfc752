using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldeRo.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();

            // Enter on the user name moves to the password, whose Completed signs in.
            entryUserName.Completed += (s, e) => entryPassword.Focus();
        }
    }
}
