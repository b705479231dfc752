using System;
using System.IO;
using System.Linq;
using DeviceHost;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using TalritecApi;
using VeldeRo.Models;
using Xamarin.Forms;
using Xunit;
using ZXing;
using ZXing.Net.Mobile.Forms;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VeldeRo.Tests
{
    /// <summary>
    /// The service stand-in on a loopback port with TestData.json, a settings file of its own,
    /// and the real App on the device stand-in, driven through its screen.
    /// </summary>
    public sealed class Harness : IDisposable
    {
        private readonly WebApplication _server;
        private readonly string _settingsFile = Path.Combine(Path.GetTempPath(), "veldero-" + Guid.NewGuid() + ".json");

        public Harness(bool withUrl = true, bool start = true)
        {
            Environment.SetEnvironmentVariable("VELDERO_SETTINGS_FILE", _settingsFile);
            _server = TalritecServer.Create(Path.Combine(AppContext.BaseDirectory, "TestData.json"), new[] { "--urls", "http://127.0.0.1:0" });
            _server.StartAsync().Wait();
            Url = _server.Urls.First();
            Store = _server.Services.GetRequiredService<Store>();
            AppConfig config = AppConfig.GetInstance();
            config.User = null;
            config.ScannerEvent = null;
            config.ScannerPerformance = null;
            config.ScannerTicketType = null;
            if (withUrl) config.TalritecAPIBaseUrl = Url;
            if (start) Start();
        }

        public string Url { get; }
        public Store Store { get; }
        public Host Host { get; private set; }

        /// <summary>
        /// Starts the app, as after a restart of the device.
        /// </summary>
        public void Start()
        {
            Host?.Dispose();
            Host = new Host().Start();
        }

        /// <summary>
        /// Runs the screen commands in turn and gives the screen after them.
        /// </summary>
        public string Do(params string[] commands)
        {
            foreach (string command in commands)
            {
                Host.Screen.Render();
                Host.Screen.Execute(command);
            }
            return Host.Screen.Render();
        }

        /// <summary>
        /// Shows a barcode to the camera for two frames before the UI thread runs what the first
        /// one posted, as a card held in front of it does.
        /// </summary>
        public string Hold(BarcodeFormat format, string text)
        {
            Host.Ui.Invoke(() =>
            {
                var view = ((Grid)((ContentPage)Host.VisiblePage).Content).Children.OfType<ZXingScannerView>().Single();
                Camera.Show(view, format, text);
                Camera.Show(view, format, text);
            });
            Host.Ui.WaitIdle();
            return Host.Screen.Render();
        }

        /// <summary>
        /// The service changes gate's password, so every later call of the signed-in app fails.
        /// </summary>
        public void ChangeGatePassword() =>
            Store.Array("Users").Single(u => Store.S(u, "UserName") == "gate")["Password"] = "changed";

        public string SignIn(string user = "gate", string password = "gate1") =>
            Do("type \"User Name\" " + user, "type Password " + password, "enter Password");

        /// <summary>
        /// Signs in, chooses the event and opens an admit menu item.
        /// </summary>
        public string Open(string menu, string eventCode = "EXH")
        {
            SignIn();
            return Do("tap edit_black", "pick " + eventCode, "tap \"" + menu + "\"");
        }

        public void Dispose()
        {
            Host?.Dispose();
            _server.StopAsync().Wait();
            File.Delete(_settingsFile);
        }
    }
}
