/*
 * Handles pass barcodes read by a camera scanner view. ScanResultCommand takes Result.Text,
 * requires exactly 12 characters, fetches and validates the pass, and then pushes
 * PassEntryPageModel or shows an alert. IsAnalyzing pauses frame handling while a result is
 * processed, and IsScanning and IsTorchOn are bound scanner state, with the torch toggled by
 * FlashCommand. Each alert and navigation call is awaited, so analysis resumes only after that
 * call completes.
 */
using System;
using VeldeRo.Models;
using VeldeRo.Interfaces;
using Newtonsoft.Json;
using FreshMvvm;
using ZXing.Client.Result;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VeldeRo.PageModels
{
    class PassScanPageModel : VeldeRoBasePageModel
    {
        #region constructor
        public PassScanPageModel()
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
        /// Only the torch flag changes; the view reads it through IsTorchOn.
        /// </summary>
        public Command FlashCommand => new Command(() =>
        {
            IsTorchOn = !IsTorchOn;
        });

        /// <summary>
        /// Queued on the main thread so IsAnalyzing is tested and set on one thread. Each alert or
        /// navigation is awaited before analysis resumes, and an awaited DisplayAlert completes
        /// only when the user dismisses it.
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
                    // An 8-character code, for example, skips the lookup and gets the same "No
                    // result found" alert as a pass that does not exist.
                    if (Result.Text.Length == 12)
                    {
                        PatronPass pass = PatronPass.GetPass(Result.Text);
                        if (pass != null)
                        {
                            string strPassMessage = "";
                            // A pass that exists but fails IsValid shows the reason IsValid
                            // returns.
                            if (pass.IsValid(out strPassMessage))
                            {
                                // success - go to pass entry page
                                await MainThread.InvokeOnMainThreadAsync(() =>
                                {
                                    // Hands the pass object to PassEntryPageModel, whose Init only
                                    // loads data when given a PatronPass.
                                    return CoreMethods.PushPageModel<PassEntryPageModel>(pass);
                                });
                            }
                            else
                            {
                                await MainThread.InvokeOnMainThreadAsync(() =>
                                {
                                    return CoreMethods.DisplayAlert("Invalid Pass", strPassMessage, "OK");
                                });
                            }
                        }
                        else
                        {
                            await MainThread.InvokeOnMainThreadAsync(() =>
                            {
                                return CoreMethods.DisplayAlert("Invalid Pass", "No result found for pass#: " + Result.Text, "OK");
                            });
                        }
                    }
                    else
                    {
                        // pass number must be 12 digits
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            return CoreMethods.DisplayAlert("Invalid Pass", "No result found for pass#: " + Result.Text, "OK");
                        });
                    }

                    // Analysis resumes after the outcome is shown; after an exception the catch
                    // resumes it.
                    IsAnalyzing = true;
                }
                catch (Exception ex)
                {
                    // Exceptions from lookup, validation or navigation are shown by their message,
                    // after which analysis is switched back on.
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
        /// Equal values are ignored, so assigning the same result again raises no notification.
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

                    // FlashCommand builds a new Command on each read, so announcing it makes bound
                    // views fetch a fresh one along with the torch state.
                    RaisePropertyChanged(nameof(FlashCommand));

                    RaisePropertyChanged(nameof(IsTorchOn));
                }
            }
        }   // control the flash
        #endregion
    }
}
