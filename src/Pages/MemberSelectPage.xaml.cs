/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldeRo.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MemberSelectPage : ContentPage
    {
        public MemberSelectPage()
        {
            // Builds the controls defined in the XAML.
            InitializeComponent();
        }
    }
}
