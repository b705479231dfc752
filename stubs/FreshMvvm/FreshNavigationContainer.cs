// Stand-in for the FreshMvvm library: a navigation page that registers itself under its name,
// so SwitchOutRootNavigation can make it the app's MainPage.
using Xamarin.Forms;

namespace FreshMvvm
{
    public class FreshNavigationContainer : NavigationPage
    {
        public const string DefaultNavigationServiceName = "DefaultNavigationServiceName";

        public FreshNavigationContainer(Page page, string navigationPageName = DefaultNavigationServiceName)
            : base(page)
        {
            NavigationServiceName = navigationPageName;
            FreshIOC.Container.Register(this, navigationPageName);
        }

        public string NavigationServiceName { get; }
    }

    /// <summary>
    /// Only a type for the App.xaml style; the app never creates one.
    /// </summary>
    public class FreshTabbedFONavigationContainer : TabbedPage
    {
    }
}
