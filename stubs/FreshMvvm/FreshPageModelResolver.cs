// Stand-in for the FreshMvvm library: finds the page for a page model by name
// (X.PageModels.FooPageModel -> X.Pages.FooPage) and joins the two.
using System;
using Xamarin.Forms;

namespace FreshMvvm
{
    public static class FreshPageModelResolver
    {
        public static Page ResolvePageModel<T>(object initData = null) where T : FreshBasePageModel
        {
            var pageModel = (FreshBasePageModel)Activator.CreateInstance(typeof(T), true);
            string pageName = typeof(T).FullName.Replace("PageModel", "Page");
            Type pageType = typeof(T).Assembly.GetType(pageName)
                ?? throw new InvalidOperationException(pageName + " not found");
            var page = (Page)Activator.CreateInstance(pageType);
            pageModel.WireEvents(page);
            pageModel.CurrentPage = page;
            pageModel.CoreMethods = new PageModelCoreMethods(page);
            pageModel.Init(initData);
            page.BindingContext = pageModel;
            return page;
        }
    }
}
