// Stand-in for the camera barcode view (ZXing.Net.Mobile.Forms, not served here). The camera is
// the device: it hands the view a frame, which is decoded with the real ZXing.Net reader limited
// to Options.PossibleFormats; only while scanning and analysing is Result set and the command run.
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using ZXing;
using ZXing.Mobile;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanningOptions
    {
        public List<BarcodeFormat> PossibleFormats { get; set; } = new List<BarcodeFormat>();
    }
}

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingScannerView : View
    {
        public static readonly BindableProperty IsScanningProperty =
            BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(ZXingScannerView), false);
        public static readonly BindableProperty IsAnalyzingProperty =
            BindableProperty.Create(nameof(IsAnalyzing), typeof(bool), typeof(ZXingScannerView), true);
        public static readonly BindableProperty ResultProperty =
            BindableProperty.Create(nameof(Result), typeof(Result), typeof(ZXingScannerView), null, BindingMode.OneWayToSource);
        public static readonly BindableProperty IsTorchOnProperty =
            BindableProperty.Create(nameof(IsTorchOn), typeof(bool), typeof(ZXingScannerView), false);
        public static readonly BindableProperty ScanResultCommandProperty =
            BindableProperty.Create(nameof(ScanResultCommand), typeof(ICommand), typeof(ZXingScannerView));

        public bool IsScanning { get => (bool)GetValue(IsScanningProperty); set => SetValue(IsScanningProperty, value); }
        public bool IsAnalyzing { get => (bool)GetValue(IsAnalyzingProperty); set => SetValue(IsAnalyzingProperty, value); }
        public Result Result { get => (Result)GetValue(ResultProperty); set => SetValue(ResultProperty, value); }
        public bool IsTorchOn { get => (bool)GetValue(IsTorchOnProperty); set => SetValue(IsTorchOnProperty, value); }
        public ICommand ScanResultCommand { get => (ICommand)GetValue(ScanResultCommandProperty); set => SetValue(ScanResultCommandProperty, value); }

        public MobileBarcodeScanningOptions Options { get; set; } = new MobileBarcodeScanningOptions();

        /// <summary>
        /// A camera frame: raw luminance bytes, one a pixel. Returns the decoded result, or null
        /// when the view is not scanning, not analysing, or reads no barcode of its formats.
        /// </summary>
        public Result ProcessFrame(byte[] luminance, int width, int height)
        {
            if (!IsScanning || !IsAnalyzing)
                return null;
            var reader = new BarcodeReaderGeneric();
            reader.Options.TryHarder = true;
            if (Options?.PossibleFormats?.Count > 0)
                reader.Options.PossibleFormats = Options.PossibleFormats;
            Result result = reader.Decode(new RGBLuminanceSource(luminance, width, height, RGBLuminanceSource.BitmapFormat.Gray8));
            if (result == null)
                return null;
            Result = result;
            if (ScanResultCommand != null && ScanResultCommand.CanExecute(result))
                ScanResultCommand.Execute(result);
            return result;
        }
    }

    public delegate void FlashButtonClickedDelegate(Button sender, System.EventArgs e);

    public class ZXingDefaultOverlay : Grid
    {
        public event FlashButtonClickedDelegate FlashButtonClicked;

        public ZXingDefaultOverlay()
        {
            var flash = new Button { Text = "Flash", VerticalOptions = LayoutOptions.End };
            flash.Clicked += (s, e) => FlashButtonClicked?.Invoke(flash, e);
            Children.Add(flash);
        }
    }
}
