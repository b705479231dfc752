/*
 * Handles membership-card barcodes read by a camera scanner view. ScanResultCommand takes the
 * decoded text in Result and parses it as an integer patron id. It then looks up matching patrons
 * and shows an alert, opens the entry page for a single match, or opens a selection page with all
 * matches. IsAnalyzing is the shared gate: it is cleared before a result is handled and set again
 * once the outcome has been shown, so frames read in the meantime are ignored. IsScanning and
 * IsTorchOn are bound scanner state, and FlashCommand flips the torch.
 */
using System;
using System.Collections.Generic;
using VeldeRo.Models;
using VeldeRo.Interfaces;
using Newtonsoft.Json;
using FreshMvvm;
using ZXing.Client.Result;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VeldeRo.PageModels
{
    /// <summary>
    /// Page model for camera scanning of membership cards; the only logic beyond bound state is in
    /// ScanResultCommand.
    /// </summary>
    class MembershipScanPageModel : VeldeRoBasePageModel
    {
        #region constructor
        public MembershipScanPageModel()
        {

        }
        #endregion
        #region page overrides
        public override void Init(object initData)
        {
            base.Init(initData);
        }
        #endregion
        #region command definitions
        /// <summary>
        /// Each read of this property builds a new Command; the flip of IsTorchOn is what reaches
        /// the view.
        /// </summary>
        public Command FlashCommand => new Command(() =>
        {
            IsTorchOn = !IsTorchOn;
        });

        /// <summary>
        /// The work is queued onto the main thread with BeginInvokeOnMainThread, so every test and
        /// change of IsAnalyzing happens on one thread and the command itself returns at once.
        /// </summary>
        public Command ScanResultCommand => new Command(() =>
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                // A result from a frame read before analysis was paused is dropped.
                if (!IsAnalyzing) return;
                try
                {
                    // Don't analyze anymore frames after we detected one
                    IsAnalyzing = false;
                    int patronId = -1;
                    // TryParse fails for text that is not an integer or lies outside the Int32
                    // range. For example, "12345678901" is above 2147483647 and gets the "not
                    // numeric" alert, while "00123" parses to 123.
                    if (Int32.TryParse(Result.Text, out patronId))
                    {
                        // The count of the returned list chooses the route: none gives an alert,
                        // one opens MemberEntryPageModel with that patron, and more opens
                        // MemberSelectPageModel with the whole list.
                        List<Patron> matchingPatrons = Patron.getPatronByIdOrAltId(patronId);
                        if (matchingPatrons.Count == 0)
                        {
                            // no match
                            await MainThread.InvokeOnMainThreadAsync(() =>
                            {
                                // The alert shows the raw scanned text rather than the parsed
                                // number.
                                return CoreMethods.DisplayAlert("No Match", "No matching record found for Patron ID: " + Result.Text, "OK");
                            });
                        }
                        else
                        {
                            if (matchingPatrons.Count == 1)
                            {
                                await MainThread.InvokeOnMainThreadAsync(() =>
                                {
                                    return CoreMethods.PushPageModel<MemberEntryPageModel>(matchingPatrons[0]);
                                });
                            }
                            else
                            {
                                await MainThread.InvokeOnMainThreadAsync(() =>
                                {
                                    return CoreMethods.PushPageModel<MemberSelectPageModel>(matchingPatrons);
                                });
                            }
                        }
                    }
                    else
                    {
                        // show error
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            return CoreMethods.DisplayAlert("Error", "Barcode is not numeric - " + Result.Text, "OK");
                        });
                    }

                    // Analysis resumes only after the outcome has been shown, so one card yields
                    // one result; after an exception the catch resumes it.
                    IsAnalyzing = true;
                }
                catch (Exception ex)
                {
                    // Any exception from the lookup or navigation is shown by its message, then
                    // analysis is switched back on so scanning can continue.
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        return CoreMethods.DisplayAlert("Error", ex.Message, "OK");
                    });
                    IsAnalyzing = true;
                }
            });
        });
        #endregion
        #region properties
        private ZXing.Result _result;
        /// <summary>
        /// Assignments of an equal value are ignored, so no change notification is raised for them.
        /// </summary>
        public ZXing.Result Result
        {
            get => _result;
            set
            {
                if (object.Equals(_result, value))
                {
                    return;
                }

                _result = value;
                RaisePropertyChanged(nameof(Result));
            }
        }
        /// <summary>
        /// Starts true so the first decoded frame is handled.
        /// </summary>
        private bool _isAnalyzing = true;
        public bool IsAnalyzing
        {
            get => _isAnalyzing;
            set
            {
                if (_isAnalyzing == value) return;
                if (!object.Equals(_isAnalyzing, value))
                {
                    _isAnalyzing = value;
                    RaisePropertyChanged(nameof(IsAnalyzing));
                }
            }
        }

        private bool _isScanning = true;
        /// <summary>
        /// Nothing in this class changes it; it starts true.
        /// </summary>
        public bool IsScanning
        {
            get => _isScanning;
            set
            {
                if (_isScanning == value) return;
                if (!object.Equals(_isScanning, value))
                {
                    _isScanning = value;
                    RaisePropertyChanged(nameof(IsScanning));
                }
            }
        }   // screen no longer gets updated - stop it when navigating away

        private bool _isTorchOn;
        public bool IsTorchOn
        {
            get => _isTorchOn;
            set
            {
                if (_isTorchOn == value) return;
                if (!object.Equals(_isTorchOn, value))
                {
                    _isTorchOn = value;

                    // FlashCommand returns a new Command on every read, so announcing it makes
                    // bound views fetch a fresh instance along with the new torch state.
                    RaisePropertyChanged(nameof(FlashCommand));

                    RaisePropertyChanged(nameof(IsTorchOn));
                }
            }
        }   // control the flash
        #endregion
    }
}
