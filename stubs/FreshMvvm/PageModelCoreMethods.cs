// Stand-in for the FreshMvvm library: navigation and alerts for a page model, on the navigation
// of the page it is bound to.
using System.Threading.Tasks;
using Xamarin.Forms;

namespace FreshMvvm
{
    public interface IPageModelCoreMethods
    {
        Task PushPageModel<T>(object data = null) where T : FreshBasePageModel;
        Task PopPageModel();
        Task PopToRoot(bool animate);
        Task DisplayAlert(string title, string message, string cancel);
        void SwitchOutRootNavigation(string navigationServiceName);
    }

    public class PageModelCoreMethods : IPageModelCoreMethods
    {
        private readonly Page _page;

        public PageModelCoreMethods(Page page)
        {
            _page = page;
        }

        public Task PushPageModel<T>(object data = null) where T : FreshBasePageModel
        {
            // Pushes straight onto the bound page's own Navigation; FreshMvvm's method goes
            // through the navigation service registered under the page model's current service
            // name.
            return _page.Navigation.PushAsync(FreshPageModelResolver.ResolvePageModel<T>(data));
        }

        public Task PopPageModel()
        {
            return _page.Navigation.PopAsync();
        }

        public Task PopToRoot(bool animate)
        {
            return _page.Navigation.PopToRootAsync(animate);
        }

        public Task DisplayAlert(string title, string message, string cancel)
        {
            return _page.DisplayAlert(title, message, cancel);
        }

        public void SwitchOutRootNavigation(string navigationServiceName)
        {
            Application.Current.MainPage = FreshIOC.Container.Resolve<FreshNavigationContainer>(navigationServiceName);
        }
    }
}
