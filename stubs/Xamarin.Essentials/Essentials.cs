// Stand-in for Xamarin.Essentials: the served package throws NotImplementedInReferenceAssembly
// off the device. Only the members the app calls.
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        /// <summary>
        /// The version of the program that hosts the app.
        /// </summary>
        public static Version Version => (Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly).GetName().Version;
    }

    public static class MainThread
    {
        public static Task InvokeOnMainThreadAsync(Action action) => Forms.Device.InvokeOnMainThreadAsync(action);

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask) => Forms.Device.InvokeOnMainThreadAsync(funcTask);
    }
}
