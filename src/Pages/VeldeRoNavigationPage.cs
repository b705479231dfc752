using FreshMvvm;
using Xamarin.Forms;

namespace VeldeRo.Pages
{
    /// <summary>
    /// The app's navigation container, found again by its name through SwitchOutRootNavigation.
    /// </summary>
    public class VeldeRoNavigationPage : FreshNavigationContainer
    {
        public VeldeRoNavigationPage(Page page, string name) : base(page, name)
        {
        }
    }
}
