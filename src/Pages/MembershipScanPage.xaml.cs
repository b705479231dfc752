/*
 * Hosts a ZXing camera scanner that accepts only Code 39, Codabar and Code 128 barcodes, starting
 * the camera and decoding when the page appears and stopping both when it disappears. The
 * constructor adopts the scanner view named zxing in the page markup, then buildScanner, on
 * Android only, swaps in a freshly built view at index 0 of gridScanner. buildScanner runs again
 * on every appearance. StartScan and EndScan switch decoding only, leaving the camera preview
 * running.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Plugin.Settings;

using Xamarin.Forms.Xaml;
using ZXing;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;

namespace VeldeRo.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MembershipScanPage : ContentPage
    {

        ZXingScannerView scannerView;

        ZXingScannerView Zxing
        {
            get { return scannerView; }
            set
            {
                // Assigning the same instance raises no change notification.
                if (object.Equals(scannerView, value))
                    return;
                scannerView = value;
                OnPropertyChanged(nameof(Zxing));
            }
        }

        public MembershipScanPage()
        {
            InitializeComponent();
            // On platforms other than Android this markup view stays in use, because buildScanner
            // changes nothing there.
            this.Zxing = zxing;
            this.Zxing.Options = new MobileBarcodeScanningOptions
            {
                PossibleFormats = new List<BarcodeFormat> {
                    BarcodeFormat.CODE_39, BarcodeFormat.CODABAR, BarcodeFormat.CODE_128}
            };
            buildScanner();

        }
        void overlay_FlashButtonClicked(Button sender, EventArgs e)
        {
            if (Zxing != null)
                Zxing.IsTorchOn = !Zxing.IsTorchOn;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Android gets a new view here before scanning is switched on, so the flags below
            // apply to that new view.
            this.buildScanner();
            if (Zxing != null)
            {
                Zxing.IsScanning = true;
                Zxing.IsAnalyzing = true;
            }
            
        }

        protected override void OnDisappearing()
        {
            if (Zxing != null)
            {
                Zxing.IsScanning = false;
                Zxing.IsAnalyzing = false;
            }
            base.OnDisappearing();
        }
        public void StartScan()
        {
            if (Zxing != null)
                Zxing.IsAnalyzing = true;
        }

        public void EndScan()
        {
            if (Zxing != null)
                Zxing.IsAnalyzing = false;
        }

        private void buildScanner()
        {
            if (Device.OS == TargetPlatform.Android)
            {
                var options = new MobileBarcodeScanningOptions
                {
                    PossibleFormats = new List<BarcodeFormat> {
                        BarcodeFormat.CODE_39, BarcodeFormat.CODABAR, BarcodeFormat.CODE_128}


                };

                var scanner = new ZXingScannerView
                {

                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    AutomationId = "zxingScannerView"
                };
                // These paths resolve against the view's binding context, and Result is two-way so
                // a decoded value flows back to it.
                scanner.SetBinding(ZXingScannerView.IsScanningProperty, "IsScanning");
                scanner.SetBinding(ZXingScannerView.IsAnalyzingProperty, "IsAnalyzing");
                scanner.SetBinding(ZXingScannerView.ResultProperty, "Result", BindingMode.TwoWay);
                scanner.SetBinding(ZXingScannerView.IsTorchOnProperty, "IsTorchOn");
                scanner.SetBinding(ZXingScannerView.ScanResultCommandProperty, "ScanResultCommand");
                scanner.Options = options;
                this.Zxing = scanner;
                // Replacing slot 0 keeps repeated appearances from stacking scanners, and index 0
                // draws the camera beneath the grid's other children.
                if (this.gridScanner.Children.Count > 0 && this.gridScanner.Children[0] is ZXingScannerView)
                    this.gridScanner.Children[0] = scanner;
                else
                    this.gridScanner.Children.Insert(0, scanner);
            }

        }
    }
}
