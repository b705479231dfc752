/*
 * Builds the page from compiled XAML and sends focus to the zip code entry once the last name
 * entry is completed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VeldeRo.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MembershipPage : ContentPage
    {
        public MembershipPage()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which assigns the named entry fields.
            entryLastName.Completed += (s, e) => entryZipCode.Focus();
        }
    }
}
