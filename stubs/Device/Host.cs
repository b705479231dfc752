// Stand-in for the Android device that hosts the app: sets up the platform, registers the Zebra
// scanner, creates the real App, shows alerts and sends Appearing / Disappearing as the visible
// page changes. Commands (the screen's) are run on its UI thread.
using System;
using System.Collections.Generic;
using System.Linq;
using FreshMvvm;
using VeldeRo;
using VeldeRo.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DeviceHost
{
    public class Host : IDisposable
    {
        private Page _visible;

        public UiThread Ui { get; } = new UiThread();
        public ZebraScanner Scanner { get; }
        public App App { get; private set; }
        public List<AlertArguments> Alerts { get; } = new List<AlertArguments>();
        public List<string> Errors { get; } = new List<string>();
        public Screen Screen { get; }

        public Host()
        {
            Device.PlatformServices = new HostPlatform(Ui);
            Device.Info = new HostDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, HostSystemResources>();
            Scanner = new ZebraScanner(Ui);
            FreshIOC.Container.Register<IScanner>(Scanner);
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, args) => Alerts.Add(args));
            Ui.AfterEach += FollowVisiblePage;
            Ui.Failed += e => Errors.Add(e.GetBaseException().Message);
            Screen = new Screen(this);
        }

        /// <summary>
        /// Starts the app as the device does, and shows its first page.
        /// </summary>
        public Host Start()
        {
            Ui.Invoke(() =>
            {
                App = new App();
                App.SendStart();
                FollowVisiblePage();
            });
            Ui.WaitIdle();
            return this;
        }

        public Page VisiblePage
        {
            get
            {
                Page page = Application.Current?.MainPage;
                while (page is NavigationPage navigation && navigation.CurrentPage != null)
                    page = navigation.CurrentPage;
                return page;
            }
        }

        /// <summary>
        /// On a device, Xamarin.Forms renderers raise Appearing and Disappearing; here this method
        /// sends them, at start and after each UI work item that completes without throwing, and
        /// repeats at most ten times while the visible page keeps changing, as when an Appearing
        /// handler navigates.
        /// </summary>
        private void FollowVisiblePage()
        {
            for (int i = 0; i < 10 && Application.Current?.MainPage != null; i++)
            {
                Page root = Application.Current.MainPage;
                root.IsPlatformEnabled = true;
                foreach (Page page in root.Navigation.NavigationStack)
                    page.IsPlatformEnabled = true;
                Page visible = VisiblePage;
                if (visible == _visible)
                    return;
                Page old = _visible;
                _visible = visible;
                old?.SendDisappearing();
                visible?.SendAppearing();
            }
        }

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
        }
    }
}
