/*
 * Drives a barcode scanner view and sends each read to ticket-number or sales-number processing.
 * Result, IsAnalyzing, IsScanning and IsTorchOn are bindable scanner state, and FlashCommand flips
 * the torch. ScanResultCommand moves to the main thread and pauses analysis while a result is
 * handled. It then chooses ProcessTicketNumber or ProcessSalesNumber by the text and barcode
 * format, and turns analysis back on afterwards.
 */
using System;
using System.Linq;
using FreshMvvm;
using VeldeRo.Models;
using Xamarin.Forms;
using ZXing;
using ZXing.Net.Mobile.Forms;
using Xamarin.Essentials;

namespace VeldeRo.PageModels
{
    class TicketScanPageModel : VeldeRoBasePageModel
    {
        /// <summary>
        /// Both start true, so analysis and scanning are on before any setter runs.
        /// </summary>
        private bool _isAnalyzing = true;
        private bool _isScanning = true;

        private Result _result;
        public Result Result
        {
            get => _result;
            set
            {
                if (Equals(_result, value)) return;
                _result = value;
                RaisePropertyChanged(nameof(Result));
            }
        }

        public bool IsAnalyzing
        {
            get => _isAnalyzing;
            set
            {
                if (_isAnalyzing == value) return;
                _isAnalyzing = value;
                RaisePropertyChanged(nameof(IsAnalyzing));
            }
        }

        public bool IsScanning
        {
            get => _isScanning;
            set
            {
                if (_isScanning == value) return;
                _isScanning = value;
                RaisePropertyChanged(nameof(IsScanning));
            }
        }

        private bool _isTorchOn;
        public bool IsTorchOn
        {
            get => _isTorchOn;
            set
            {
                if (_isTorchOn == value) return;
                _isTorchOn = value;
                // Raising FlashCommand makes bindings read that property again, which builds a new
                // Command instance.
                RaisePropertyChanged(nameof(FlashCommand));
                RaisePropertyChanged(nameof(IsTorchOn));
            }
        }

        public TicketScanPageModel() : base()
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
                return new Command(() => {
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
                    // Running on the main thread keeps the IsAnalyzing check and its reset from
                    // interleaving with another queued result.
                    Device.BeginInvokeOnMainThread(async () => 
                    {
                        // A result from a frame read before analysis was paused is dropped.
                        if (!IsAnalyzing) return;
                        try
                        {
                                // Cleared before the first await, so a result queued meanwhile
                                // finds it false and is dropped.
                                IsAnalyzing = false;
                            // A null Result or Text throws and is handled by the catch like any
                            // other error.
                            var scannedText = Result.Text;

                            // Text with a hyphen must be Aztec and goes to ProcessTicketNumber;
                            // text without one may be Aztec, Data Matrix or Code 39 and goes to
                            // ProcessSalesNumber. Example: "123-45" in Aztec is a ticket number,
                            // "12345" in Code 39 is a sales number, and "123-45" in Code 39 is
                            // rejected.
                            if (scannedText.Contains("-") && Result.BarcodeFormat == BarcodeFormat.AZTEC) // Match Logic
                            {
                                await TicketProcessHelper.ProcessTicketNumber(scannedText, this);
                            }
                            else if (!scannedText.Contains("-") && (Result.BarcodeFormat == BarcodeFormat.AZTEC || Result.BarcodeFormat == BarcodeFormat.DATA_MATRIX || Result.BarcodeFormat == BarcodeFormat.CODE_39))
                            { 
                                await TicketProcessHelper.ProcessSalesNumber(scannedText, this);
                            }
                            else
                            {
                                throw new Exception("Invalid barcode type.");
                            }
                                // Reached once the outcome has been shown; after an error the
                                // catch resumes analysis when the alert is closed.
                                IsAnalyzing = true;
                            
                        }
                        catch (Exception ex)
                        {
                            await MainThread.InvokeOnMainThreadAsync(() =>
                            {
                                return CoreMethods.DisplayAlert("Error", ex.Message, "OK");
                            });
                            IsAnalyzing = true;

                        }
                    });
                });
            }
        }

    }
}
