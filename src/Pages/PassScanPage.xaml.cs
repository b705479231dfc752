/*
 * Loads the XAML page, then limits its scanner view zxing to Code 39, Code 128, QR and Aztec, so
 * other symbologies are not decoded.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;
using ZXing.Mobile;

namespace VeldeRo.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PassScanPage : ContentPage
    {
        public PassScanPage()
        {
            InitializeComponent();
            zxing.Options = new MobileBarcodeScanningOptions
            {
                PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.CODE_39, BarcodeFormat.CODE_128, BarcodeFormat.QR_CODE, BarcodeFormat.AZTEC }
            };
        }
    }
}
