/*
 * Builds the root UI by resolving the login page model into its page and wrapping it in a
 * navigation container set as MainPage; on resume, it re-runs the appearing logic of the page
 * model shown on top.
 */
using FreshMvvm;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VeldeRo.PageModels;
using VeldeRo.Pages;

namespace VeldeRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            try
            {
                Page mainPage = FreshPageModelResolver.ResolvePageModel<LoginPageModel>();
                // FreshNavigationContainer is a NavigationPage, so OnResume can reach the visible
                // page.
                this.MainPage = new FreshNavigationContainer(mainPage);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnStart()
        {

        }

        protected override void OnSleep()
        {

        }

        protected override void OnResume()
        {
            Page currentPage = this.MainPage;
            if (this.MainPage is NavigationPage)
            {
                // CurrentPage is the top of the navigation stack, the page the user sees.
                currentPage = ((NavigationPage)this.MainPage).CurrentPage;
                // Pages whose model isn't a VeldeRoBasePageModel are left as they are.
                if (currentPage.BindingContext is VeldeRoBasePageModel)
                    ((VeldeRoBasePageModel)currentPage.BindingContext).TriggerIsAppearing();
            }
        }
    }
}
