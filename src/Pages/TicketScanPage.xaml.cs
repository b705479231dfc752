/*
 * Loads the XAML page, then restricts its scanner view zxing to Aztec, Data Matrix and Code 39, so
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
    public partial class TicketScanPage : ContentPage
    {
        public TicketScanPage()
        {
            InitializeComponent();
            zxing.Options = new MobileBarcodeScanningOptions
            {
                PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.AZTEC, BarcodeFormat.DATA_MATRIX, BarcodeFormat.CODE_39 }
            };
        }
    }
}
