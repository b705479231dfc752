/*
 * Loads the XAML page and sets its scanner view zxing to read QR codes only; the assignment must
 * follow InitializeComponent, which creates that view.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;
using ZXing.Mobile;

namespace VeldeRo.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TalritecAPIURLScanPage : ContentPage
    {
        public TalritecAPIURLScanPage()
        {
            InitializeComponent();
            zxing.Options = new MobileBarcodeScanningOptions
            {
                PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.QR_CODE }
            };
        }
    }
}
