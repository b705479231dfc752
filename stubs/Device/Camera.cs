// Stand-in for the Android device: its camera. A barcode held up to it is drawn with the
// ZXing.Net writer into a frame that the visible scanner view gets to decode.
using System;
using ZXing;
using ZXing.Common;
using ZXing.Net.Mobile.Forms;

namespace DeviceHost
{
    public static class Camera
    {
        public static Result Show(ZXingScannerView view, BarcodeFormat format, string text)
        {
            bool square = format == BarcodeFormat.QR_CODE || format == BarcodeFormat.AZTEC || format == BarcodeFormat.DATA_MATRIX;
            var writer = new BarcodeWriterPixelData
            {
                Format = format,
                Options = new EncodingOptions { Width = square ? 300 : 600, Height = square ? 300 : 150, Margin = 10 }
            };
            var pixels = writer.Write(text);
            var luminance = new byte[pixels.Width * pixels.Height];
            for (int i = 0; i < luminance.Length; i++)
                luminance[i] = (byte)((pixels.Pixels[i * 4] + pixels.Pixels[i * 4 + 1] + pixels.Pixels[i * 4 + 2]) / 3);
            return view.ProcessFrame(luminance, pixels.Width, pixels.Height);
        }
    }
}
