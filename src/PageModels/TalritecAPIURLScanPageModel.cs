/*
 * Lets the user scan a code with the camera and save its text as the API base URL. The view writes
 * each decoded barcode into Result and then runs ScanResultCommand. That command pauses decoding
 * through IsAnalyzing and checks the text against a URL-shaped pattern. On a match it stores the
 * text in AppConfig and pops the page; otherwise it shows an alert and resumes decoding.
 * FlashCommand only flips IsTorchOn. Each read of either command property builds a new Command.
 */
using System;
using Xamarin.Forms;
using FreshMvvm;
using VeldeRo.Models;
using ZXing;
using VeldeRo.Cells;
using Xamarin.Essentials;
using System.Text.RegularExpressions;

namespace VeldeRo.PageModels
{
    internal class TalritecAPIURLScanPageModel : FreshBasePageModel
    { 
        /// <summary>
        /// Last decoded barcode; it stays null until the view delivers a result.
        /// </summary>
        private Result _result;

        public Result Result
        {
            get { return _result; }
            set
            {
                if (Object.Equals(_result, value))
                {
                    return;
                }

                _result = value;
                RaisePropertyChanged("Result");
            }
        }

        /// <summary>
        /// Starts true so frames are decoded as soon as the page shows; ScanResultCommand is the
        /// only code here that lowers it.
        /// </summary>
        private bool _isAnalyzing = true;
        public bool IsAnalyzing { get { return _isAnalyzing; } set { if (_isAnalyzing == value) return; if (!Object.Equals(_isAnalyzing, value)) { _isAnalyzing = value; RaisePropertyChanged("IsAnalyzing"); } } }

        private bool _isScanning = true;
        public bool IsScanning { get { return _isScanning; } set { if (_isScanning == value) return; if (!Object.Equals(_isScanning, value)) { _isScanning = value; RaisePropertyChanged("IsScanning"); } } }

        private bool _isTorchOn;
        /// <summary>
        /// FlashCommand is raised alongside IsTorchOn, so a binding on the command re-reads the
        /// property and receives a fresh Command instance.
        /// </summary>
        public bool IsTorchOn { get { return _isTorchOn; } set { if (_isTorchOn == value) return; if (!Object.Equals(_isTorchOn, value)) { _isTorchOn = value; RaisePropertyChanged("FlashCommand"); RaisePropertyChanged("IsTorchOn"); } } }

        public TalritecAPIURLScanPageModel()
        {
        }

        public override void Init(object initData)
        {
            base.Init(initData);
        }

        public Command FlashCommand
        {
            get
            {
                return new Command(() =>
                {
                    IsTorchOn = !IsTorchOn;
                });
            }
        }

        public Command ScanResultCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Running on the main thread serialises the check and reset of IsAnalyzing
                    // across results that arrive close together.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // A result from a frame read before analysis was paused is dropped, so
                        // one code pops one page.
                        if (!IsAnalyzing) return;
                        //Stop any active scanning while page remains open
                        try
                        {
                            IsAnalyzing = false;

                            // If Result is still null here, the exception reaches the catch, which
                            // shows its message and turns analysis back on.
                            string scannedText = Result.Text;

                            // Case-insensitive: an optional http or https scheme, a host made of
                            // word characters, dots or hyphens, at least one dot segment, then one
                            // or more URL characters. "host" fails for lack of a dot; "a.bc"
                            // passes, while "a.b" fails because the tail needs a further
                            // character.
                            var regexURLMatch = new Regex(@"^(?:http(s)?:\/\/)?[\w.-]+(?:\.[\w\.-]+)+[\w\-\._~:/?#[\]@!\$&'\(\)\*\+,;=.]+$", RegexOptions.Compiled | RegexOptions.IgnoreCase);

                            if (regexURLMatch.IsMatch(scannedText))
                            {
                                // The whole scanned text, including any scheme, becomes the base
                                // URL.
                                AppConfig.GetInstance().TalritecAPIBaseUrl = scannedText;
                                await MainThread.InvokeOnMainThreadAsync(() => CoreMethods.PopPageModel());
                                
                            }

                            else
                            {
                                await MainThread.InvokeOnMainThreadAsync(() => this.CoreMethods.DisplayAlert("Invalid URL", "Scanned text is not a valid URL.", "OK"));
                            }

                            // Analysis resumes after an invalid code; after an exception the
                            // catch resumes it.
                            IsAnalyzing = true;
                        }
                        catch (Exception ex)
                        {
                            await MainThread.InvokeOnMainThreadAsync(() => this.CoreMethods.DisplayAlert("Error", ex.Message, "OK"));
                            IsAnalyzing = true;
                        }
                    });
                });
            }
        }
    }
}
