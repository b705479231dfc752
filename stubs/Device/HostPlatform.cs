// Stand-in for the Android device: the Xamarin.Forms platform services (RuntimePlatform
// "Android", the UI thread, animations that finish at once), the screen's size and the system
// resources.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DeviceHost
{
    public class HostPlatform : IPlatformServices
    {
        private readonly UiThread _ui;

        public HostPlatform(UiThread ui)
        {
            _ui = ui;
        }

        public bool IsInvokeRequired => !_ui.IsCurrent;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => _ui.Enqueue(action);
        public Ticker CreateTicker() => new InstantTicker(_ui);
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "");
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: case NamedSize.Caption: return 12;
                case NamedSize.Medium: case NamedSize.Subtitle: return 16;
                case NamedSize.Large: case NamedSize.Title: return 22;
                case NamedSize.Header: return 24;
                default: return 14;
            }
        }

        /// <summary>
        /// Always Color.Default here; on Android, known names give system colours.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;
        /// <summary>
        /// The cancellation token is ignored here, while Android's version passes it to the
        /// download.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri);
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) { }
        public void QuitApplication() { }
        /// <summary>
        /// Every view measures 100 by 20 whatever the constraints, unlike Android, which measures
        /// the native control.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => _ui.Enqueue(() => { if (!callback()) timer.Dispose(); }), null, interval, interval);
        }
    }

    /// <summary>
    /// Animations run to their end as soon as they start.
    /// </summary>
    public class InstantTicker : Ticker
    {
        private readonly UiThread _ui;

        public InstantTicker(UiThread ui)
        {
            _ui = ui;
        }

        protected override void EnableTimer() => _ui.Enqueue(SendFinish);
        protected override void DisableTimer() { }
    }

    public class HostDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    public class HostSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
