/*
 * Edits the API base URL kept on the shared AppConfig singleton, typed in, passed in on
 * navigation, or read by a Zebra scanner. The URL property reads and writes the singleton
 * directly, so a new value is live at once and outlives this page model. On appearing, the page
 * subscribes to scanner events and, on Android, sets which barcode types to read; on disappearing,
 * it unsubscribes them. ScannerCommand starts a scan, and the result comes back through
 * ScannedDataCollected, which checks that it looks like a URL before storing it.
 */
using System;
using System.Text.RegularExpressions;
using FreshMvvm;
using VeldeRo.Interfaces;
using VeldeRo.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VeldeRo.PageModels
{
    class AppSettingsPageModel : FreshBasePageModel
    {
        public AppConfig AppConfig
        {
            get { return AppConfig.GetInstance(); }
        }

        /// <summary>
        /// Setting the same text again, compared ordinally, returns early and raises nothing.
        /// Otherwise it raises HasUrlText first, so both bound views refresh from the new value.
        /// </summary>
        public string TalritecAPIBaseUrl
        {
            get { return AppConfig.GetInstance().TalritecAPIBaseUrl; }
            set
            {
                if (string.Equals(TalritecAPIBaseUrl, value, StringComparison.Ordinal)) return;

                AppConfig.GetInstance().TalritecAPIBaseUrl = value;

                RaisePropertyChanged("HasUrlText");
                RaisePropertyChanged("TalritecAPIBaseUrl");
            }
        }

        public string VeldeRoVersion { get { return "VeldeRo v" + AppInfo.Version.ToString(); } }

        public string CameraScanButtonText {
            // HasZebraScanner is set to true by LoginPageModel when a scanner is found, so the
            // label depends on the enumeration run at login.
            get { return (AppConfig.HasZebraScanner) ? "Scan URL via Camera" : "Scan URL"; }
        }
        public bool HasUrlText { get { return TalritecAPIBaseUrl != ""; } }

        public AppSettingsPageModel()
        {
        }

        public override void Init(object initData)
        {
            base.Init(initData);
            // Only a non-empty string replaces the stored URL; other data, or none, keeps what
            // AppConfig already holds.
            if (initData is string url && url != "")
            {
                this.TalritecAPIBaseUrl = url;
            }
        }

        protected override void ViewIsAppearing(object sender, EventArgs e)
        {
            // Clearing the URL and then restoring it raises change notices twice, making bindings
            // re-read it. If the URL is already empty, both sets return early and nothing is
            // raised.
            var tmpUrl = this.TalritecAPIBaseUrl;
            this.TalritecAPIBaseUrl = "";
            this.TalritecAPIBaseUrl = tmpUrl;

            if (Device.RuntimePlatform == "Android")
            {
                // The same handlers are removed in ViewIsDisappearing. Without that, repeated
                // appearances could stack subscriptions on a scanner the container reuses.
                var scanner = FreshIOC.Container.Resolve<IScanner>();
                scanner.OnScanDataCollected += ScannedDataCollected;
                scanner.OnStatusChanged += ScannedStatusChanged;

                // Aztec codes are enabled and both UPC-E variants disabled before any scan starts.
                var scannerConfig = new ZebraScannerConfig();
                scannerConfig.IsAztec = true;
                scannerConfig.IsUPCE0 = false;
                scannerConfig.IsUPCE1 = false;
                scanner.SetConfig(scannerConfig);
            }
            else if (Device.RuntimePlatform == "UWP")
            {
                var scanner = FreshIOC.Container.Resolve<IScanner>();
                if (scanner != null)
                {
                    scanner.OnScanDataCollected += ScannedDataCollected;
                }
            }
        }

        protected override void ViewIsDisappearing(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == "Android")
            {
                var scanner = FreshIOC.Container.Resolve<IScanner>();
                if (scanner != null)
                {
                    scanner.OnScanDataCollected -= ScannedDataCollected;
                    scanner.OnStatusChanged -= ScannedStatusChanged;
                }
            }
            else if (Device.RuntimePlatform == "UWP")
            {
                var scanner = FreshIOC.Container.Resolve<IScanner>();
                if (scanner != null)
                {
                    scanner.OnScanDataCollected -= ScannedDataCollected;
                }
            }

            base.ViewIsDisappearing(sender, e);
        }

        public Command ScanCommand
        {
            get
            {
                // This opens the camera-based scan page instead of the hardware scanner.
                return new Command(async () =>
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        CoreMethods.PushPageModel<TalritecAPIURLScanPageModel>();
                    });
                });
            }
        }

        public Command ScannerCommand
        {
            get
            {
                // On platforms other than Android this does nothing; the scanned text arrives
                // later through ScannedDataCollected.
                return new Command(async () =>
                {
                    if (Device.RuntimePlatform == "Android")
                    {
                        var scanner = FreshIOC.Container.Resolve<IScanner>();
                        scanner.StartScan();
                    }
                });
            }
        }

        public Command SaveCommand
        {
            get
            {
                // The setter has already written the URL into AppConfig, so saving only pops the
                // page.
                return new Command(async () =>
                {
                    var userName = this.TalritecAPIBaseUrl;
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        CoreMethods.PopPageModel();
                    });
                });
            }
        }

        private void ScannedDataCollected(object sender, StatusEventArgs status)
        {
            try
            {
                // Line breaks that the scanner appends are stripped before matching, or the
                // anchored pattern would reject them.
                string scannedUrl = status.Data.Replace("\r", "").Replace("\n", "");

                // The pattern accepts an optional http or https scheme, a host with at least one
                // dot, and then URL characters to the end.
                Regex rx = new Regex(@"^(?:http(s)?:\/\/)?[\w.-]+(?:\.[\w\.-]+)+[\w\-\._~:/?#[\]@!\$&'\(\)\*\+,;=.]+$",
                  RegexOptions.Compiled | RegexOptions.IgnoreCase);

                if (rx.IsMatch(scannedUrl))
                {
                    this.TalritecAPIBaseUrl = scannedUrl;
                }
                else
                {
                    // A rejected scan is raised and caught just below, so every failure ends in
                    // the same alert.
                    throw new Exception("Scanned text is not a valid URL.");
                }
            }
            catch (Exception ex)
            {
                // The alert is sent to the main thread and not awaited, because the scanner event
                // may fire on another thread.
                _ = MainThread.InvokeOnMainThreadAsync(() =>
                {
                    CoreMethods.DisplayAlert("Error", ex.Message, "OK");
                });
            }
        }

        /// <summary>
        /// Subscribed on Android so status messages have a receiver; they are ignored.
        /// </summary>
        private void ScannedStatusChanged(object sender, string a_message)
        {
        }
    }
}
