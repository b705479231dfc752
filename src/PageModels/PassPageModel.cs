/*
 * Drives the pass page. The user picks today's event, a performance and a ticket type, which are
 * stored on AppConfig. A pass can be found by typing its number, by opening the camera scan page,
 * or through hardware scanner events. Each lookup needs a 12-character number, fetches the pass,
 * validates it, and then either pushes PassEntryPageModel with the pass or shows an alert. Scanner
 * handlers are attached in ViewIsAppearing and removed in ViewIsDisappearing. Choosing an event
 * rebuilds the performance and ticket-type lists with default selections, and OptionsSelected
 * turns true once the needed choices exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VeldeRo.Models;
using FreshMvvm;
using Xamarin.Essentials;
using Xamarin.Forms;
using Newtonsoft.Json;
using VeldeRo.Interfaces;

namespace VeldeRo.PageModels
{
    /// <summary>
    /// Selections persist on AppConfig between visits, while the pass number, lookup field and page
    /// selections reset on each appearance.
    /// </summary>
    class PassPageModel : VeldeRoBasePageModel
    {
        #region constructor
        public PassPageModel()
        {
            // OptionsSelected starts false and is set true only by the performance and ticket-type
            // change commands once the needed choices exist.
            OptionsSelected = false;
        }
        #endregion
        #region overrides
        public override void Init(object initData)
        {
            base.Init(initData);
            // Today's events are fetched once per Init; reappearing does not refresh them.
            TodaysEvents = Event.getTodaysEvents();
        }

        protected override void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);

            // Each appearance clears the typed pass number, hides the lookup field and clears all
            // three selections.
            PassNumber = "";
            ShowLookup = false;
            SelectedEvent = null;
            SelectedPerformance = null;
            SelectedTicketType = null;

            // Clearing SelectedEvent first means restoring the stored AppConfig.ScannerEvent
            // always raises a change, even when it is the event shown before, so the view
            // re-syncs. Performance and ticket type stay empty until chosen again.
            SelectedEvent = AppConfig.ScannerEvent;

            // On Android the resolved scanner gets both handlers and a fresh configuration on
            // every appearance: Aztec on, UPC-E0 and UPC-E1 off.
            if (Device.RuntimePlatform == "Android")
            {
                IScanner scanner = FreshIOC.Container.Resolve<IScanner>();
                scanner.OnScanDataCollected += ScannedDataCollected;
                scanner.OnStatusChanged += ScannedStatusChanged;
                ZebraScannerConfig scannerConfig = new ZebraScannerConfig();
                scannerConfig.IsAztec = true;
                scannerConfig.IsUPCE0 = false;
                scannerConfig.IsUPCE1 = false;
                scanner.SetConfig(scannerConfig);
            }
            else
            {
                // On UWP only scanned data is handled, and only when the container returns a
                // scanner.
                if (Device.RuntimePlatform == "UWP")
                {
                    IScanner scanner = FreshIOC.Container.Resolve<IScanner>();
                    if (scanner != null)
                    {
                        scanner.OnScanDataCollected += ScannedDataCollected;
                    }
                }
            }
        }
        /// <summary>
        /// Detaches the handlers ViewIsAppearing attached on the same platform from the scanner the
        /// container returns. When that is the same instance, scans stop reaching this page while
        /// it is hidden and repeat visits do not add duplicate handlers.
        /// </summary>
        protected override void ViewIsDisappearing(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == "Android")
            {
                IScanner scanner = FreshIOC.Container.Resolve<IScanner>();
                if (scanner != null)
                {
                    scanner.OnScanDataCollected -= ScannedDataCollected;
                    scanner.OnStatusChanged -= ScannedStatusChanged;
                }
            }
            else
            {
                if (Device.RuntimePlatform == "UWP")
                {
                    IScanner scanner = FreshIOC.Container.Resolve<IScanner>();
                    if (scanner != null)
                    {
                        scanner.OnScanDataCollected -= ScannedDataCollected;
                    }
                }
            }
            base.ViewIsDisappearing(sender, e);
        }
        #endregion
        #region properties
        private List<Event> _todaysEvents;
        public List<Event> TodaysEvents
        {
            get => _todaysEvents;
            set
            {
                if (object.Equals(_todaysEvents, value))
                {
                    return;
                }

                _todaysEvents = value;
                RaisePropertyChanged(nameof(TodaysEvents));
            }
        }
        private Event _selectedEvent;
        public Event SelectedEvent
        {
            get => _selectedEvent;
            set
            {
                if (object.Equals(_selectedEvent, value))
                {
                    return;
                }

                _selectedEvent = value;
                RaisePropertyChanged(nameof(SelectedEvent));
            }
        }
        private bool _isPerformanceVisible;
        /// <summary>
        /// Changing it also announces the two computed flags derived from it.
        /// </summary>
        public bool IsPerformanceVisible
        {
            get => _isPerformanceVisible;
            set
            {
                if (_isPerformanceVisible == value)
                    return;
                _isPerformanceVisible = value;
                RaisePropertyChanged(nameof(IsPerformanceOrTicketTypeVisible));
                RaisePropertyChanged(nameof(IsPerformanceExpanded));
                RaisePropertyChanged(nameof(IsPerformanceVisible));
            }
        }
        private bool _isTicketTypeVisible;
        public bool IsTicketTypeVisible
        {
            get => _isTicketTypeVisible;
            set
            {
                if (_isTicketTypeVisible == value)
                    return;
                _isTicketTypeVisible = value;
                RaisePropertyChanged(nameof(IsPerformanceOrTicketTypeVisible));
                RaisePropertyChanged(nameof(IsPerformanceExpanded));
                RaisePropertyChanged(nameof(IsTicketTypeVisible));
            }
        }
        /// <summary>
        /// True when either list is shown; for example, performances shown with ticket types hidden
        /// gives true.
        /// </summary>
        public bool IsPerformanceOrTicketTypeVisible
        {
            get => IsPerformanceVisible || IsTicketTypeVisible;
        }
        /// <summary>
        /// True only while performances are shown without ticket types; once updateTicketTypeList
        /// shows ticket types it turns false.
        /// </summary>
        public bool IsPerformanceExpanded
        {
            get => IsPerformanceVisible && !IsTicketTypeVisible;
        }
        private bool _optionsSelected;
        public bool OptionsSelected
        {
            get => _optionsSelected;
            set
            {
                if (_optionsSelected == value)
                    return;
                _optionsSelected = value;
                RaisePropertyChanged(nameof(OptionsSelected));
            }
        }
        private bool _showLookup;
        public bool ShowLookup
        {
            get => _showLookup;
            set
            {
                if (_showLookup == value)
                    return;
                _showLookup = value;
                RaisePropertyChanged(nameof(ShowLookup));
            }
        }
        private List<Performance> _performances;
        public List<Performance> Performances
        {
            get => _performances;
            set
            {
                if (object.Equals(_performances, value))
                {
                    return;
                }

                _performances = value;
                RaisePropertyChanged(nameof(Performances));
            }
        }
        private List<TicketType> _ticketTypes;
        public List<TicketType> TicketTypes
        {
            get => _ticketTypes;
            set
            {
                if (object.Equals(_ticketTypes, value))
                {
                    return;
                }
                _ticketTypes = value;
                RaisePropertyChanged(nameof(TicketTypes));
            }
        }
        private Performance _selectedPerformance;
        public Performance SelectedPerformance
        {
            get => _selectedPerformance;
            set
            {
                if (object.Equals(_selectedPerformance, value))
                {
                    return;
                }

                _selectedPerformance = value;
                RaisePropertyChanged(nameof(SelectedPerformance));
            }
        }
        private TicketType _selectedTicketType;
        public TicketType SelectedTicketType
        {
            get => _selectedTicketType;
            set
            {
                if (object.Equals(_selectedTicketType, value))
                {
                    return;
                }

                _selectedTicketType = value;
                RaisePropertyChanged(nameof(SelectedTicketType));
            }
        }

        private string _passNumber;
        public string PassNumber
        {
            get => _passNumber;
            set
            {
                // Ordinal comparison, so only an exact character match skips the notification.
                if (string.Equals(_passNumber, value, StringComparison.Ordinal))
                {
                    return;
                }

                _passNumber = value;
                RaisePropertyChanged(nameof(PassNumber));
            }
        }
        public string CameraScanButtonText
        {
            // Only the label changes; ScanCommand opens the camera page either way.
            get => AppConfig.HasZebraScanner ? "Scan Pass via Camera" : "Scan Pass";
        }
        #endregion
        #region commands
        /// <summary>
        /// Toggles whether the manual pass-number field is shown; ViewIsAppearing hides it again.
        /// </summary>
        public Command LookupCommand => new Command(async () =>
        {
            ShowLookup = !ShowLookup;
        });
        /// <summary>
        /// Shares its guard and lookup with SearchCommand, so finishing the entry and pressing
        /// search behave the same. A null or empty number does nothing and shows no alert.
        /// </summary>
        public Command PassNumberCompletedCommand => new Command(async () =>
        {
            try
            {
                if (PassNumber != null && PassNumber != "")
                {
                    passNumberSearch();
                }
            }
            catch (Exception ex)
            {
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    CoreMethods.DisplayAlert("Error", ex.Message, "OK");
                });
            }
        });
        public Command SearchCommand => new Command(async () =>
        {
            try
            {
                if (PassNumber != null && PassNumber != "")
                {
                    passNumberSearch();
                }
            }
            catch (Exception ex)
            {
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    CoreMethods.DisplayAlert("Error", ex.Message, "OK");
                });
            }
        });
        /// <summary>
        /// Exceptions from the lookup reach the caller's catch; the UI calls are started without
        /// waiting for them.
        /// </summary>
        private void passNumberSearch()
        {
            // Only a number of exactly 12 characters is looked up, with no trimming. An
            // 11-character entry gets the same "No result found" alert as a pass that does not
            // exist.
            if (PassNumber.Length == 12)
            {
                PatronPass pass = PatronPass.GetPass(PassNumber);
                if (pass != null)
                {
                    string strPassMessage = "";
                    // IsValid returns the reason through strPassMessage, which becomes the alert
                    // text when the pass is rejected.
                    if (pass.IsValid(out strPassMessage))
                    {
                        MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            // The pass object itself is the init data, which
                            // PassEntryPageModel.Init needs to be a PatronPass.
                            CoreMethods.PushPageModel<PassEntryPageModel>(pass);
                        });
                    }
                    else
                    {
                        MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            CoreMethods.DisplayAlert("Invalid Pass", strPassMessage, "OK");
                        });
                    }
                }
                else
                {
                    MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        CoreMethods.DisplayAlert("Invalid Pass", "No result found for pass#: " + PassNumber, "OK");
                    });
                }
            }
            else
            {
                MainThread.InvokeOnMainThreadAsync(() =>
                {
                    CoreMethods.DisplayAlert("Invalid Pass", "No result found for pass#: " + PassNumber, "OK");
                });
            }
        }
        /// <summary>
        /// Opens the camera scan page with no init data; that page runs its own lookup and
        /// navigation.
        /// </summary>
        public Command ScanCommand => new Command(async () =>
        {
            await MainThread.InvokeOnMainThreadAsync(() =>
            {
                CoreMethods.PushPageModel<PassScanPageModel>(null);
            });
        });
        /// <summary>
        /// Only Android starts a hardware scan; on other platforms the command does nothing.
        /// </summary>
        public Command ScannerCommand => new Command(async () =>
        {
            if (Device.RuntimePlatform == "Android")
            {
                IScanner scanner = FreshIOC.Container.Resolve<IScanner>();
                scanner.StartScan();
            }
        });
        /// <summary>
        /// Runs when the hardware scanner raises data, on whatever thread it uses, so every UI call
        /// is sent to the main thread and exceptions are caught here. It follows the same length
        /// check, lookup and validation as passNumberSearch, but on the scanner's data instead of
        /// PassNumber.
        /// </summary>
        private void ScannedDataCollected(object sender, StatusEventArgs status)
        {
            try
            {
                string data = status.Data;
                // remove newline characters that are thrown in by the scanner on complete
                string statusData = data.Replace("\r", "").Replace("\n", "");
                if (statusData.Length == 12)
                {
                    PatronPass pass = PatronPass.GetPass(statusData);
                    if (pass != null)
                    {
                        string strPassMessage = "";
                        if (pass.IsValid(out strPassMessage))
                        {
                            MainThread.InvokeOnMainThreadAsync(() =>
                            {
                                CoreMethods.PushPageModel<PassEntryPageModel>(pass);
                            });
                        }
                        else
                        {
                            MainThread.InvokeOnMainThreadAsync(() =>
                            {
                                CoreMethods.DisplayAlert("Invalid Pass", strPassMessage, "OK");
                            });
                        }
                    }
                    else
                    {
                        MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            CoreMethods.DisplayAlert("Invalid Pass", "No result found for pass#: " + statusData, "OK");
                        });
                    }
                }
                else
                {
                    MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        CoreMethods.DisplayAlert("Invalid Pass", "No result found for pass#: " + statusData, "OK");
                    });
                }
            }
            catch (Exception ex)
            {
                // Any exception from lookup or validation is reported by its message through the
                // main thread.
                MainThread.InvokeOnMainThreadAsync(() =>
                {
                    CoreMethods.DisplayAlert("Error", ex.Message, "OK");
                });
            }
        }
        private void ScannedStatusChanged(object sender, string a_message)
        {
        }
        /// <summary>
        /// The chosen event goes to AppConfig.ScannerEvent, not SelectedEvent, and both lists are
        /// then rebuilt, each rebuild clearing OptionsSelected. Null selections and other argument
        /// types are ignored.
        /// </summary>
        public Command EventChangedCommand => new Command(async (obj) =>
        {
            if (obj is Xamarin.Forms.SelectedItemChangedEventArgs)
            {
                Xamarin.Forms.SelectedItemChangedEventArgs e = (Xamarin.Forms.SelectedItemChangedEventArgs)obj;
                Event evt = (Event)e.SelectedItem;
                if (evt != null)
                {
                    AppConfig.ScannerEvent = evt;
                    updatePerformanceList();
                    updateTicketTypeList();
                }
            }
        });
        /// <summary>
        /// OptionsSelected becomes true only when a ticket type was already chosen, and it is never
        /// cleared here. The choice is also stored as AppConfig.ScannerPerformance.
        /// </summary>
        public Command PerformanceChangedCommand => new Command(async (obj) =>
        {
            if (obj is Xamarin.Forms.SelectedItemChangedEventArgs)
            {
                Xamarin.Forms.SelectedItemChangedEventArgs e = (Xamarin.Forms.SelectedItemChangedEventArgs)obj;
                Performance perf = (Performance)e.SelectedItem;
                if (perf != null)
                {
                    SelectedPerformance = perf;
                    if (SelectedTicketType != null)
                    {
                        OptionsSelected = true;
                    }
                    AppConfig.ScannerPerformance = SelectedPerformance;
                }
            }
        });
        public Command TicketTypeChangedCommand => new Command(async (obj) =>
        {
            if (obj is Xamarin.Forms.SelectedItemChangedEventArgs)
            {
                Xamarin.Forms.SelectedItemChangedEventArgs e = (Xamarin.Forms.SelectedItemChangedEventArgs)obj;
                TicketType tt = (TicketType)e.SelectedItem;
                if (tt != null)
                {
                    SelectedTicketType = tt;
                    // An untimed event needs no performance, so a ticket type alone completes the
                    // options; SelectedEvent is read only when no performance is selected.
                    if (SelectedPerformance != null || SelectedEvent.IsUntimed)
                    {
                        OptionsSelected = true;
                    }
                    AppConfig.ScannerTicketType = SelectedTicketType;
                }
            }
        });
        #endregion
        #region Methods
        /// <summary>
        /// Hides the performance list and clears OptionsSelected first; for an untimed or missing
        /// event it stays hidden and Performances keeps its previous list. Otherwise the default is
        /// the first performance flagged DefaultSelection, else the only one if exactly one exists,
        /// else none; three unflagged performances leave nothing selected. Auto-selection changes
        /// only SelectedPerformance, because AppConfig.ScannerPerformance is written by
        /// PerformanceChangedCommand.
        /// </summary>
        private void updatePerformanceList()
        {
            this.OptionsSelected = false;
            this.IsPerformanceVisible = false;
            if (AppConfig.ScannerEvent != null && !AppConfig.ScannerEvent.IsUntimed)
            {
                // A missing venue id becomes 0 through GetValueOrDefault.
                this.Performances = Performance.getCurrentPerformances(AppConfig.ScannerEvent.Id, AppConfig.ScannerEvent.Venue.Id.GetValueOrDefault());

                this.SelectedPerformance = this.Performances.FirstOrDefault(x => x.DefaultSelection.Equals(true));
                if (this.SelectedPerformance == null && this.Performances.Count == 1)
                {
                    this.SelectedPerformance = this.Performances[0];
                }
                this.IsPerformanceVisible = true;
            }
        }
        /// <summary>
        /// Applies the same default rule as updatePerformanceList to ticket types, for any selected
        /// event, timed or untimed. Called after it, it leaves IsPerformanceExpanded false whenever
        /// ticket types are shown. Auto-selection does not write AppConfig.ScannerTicketType.
        /// </summary>
        private void updateTicketTypeList()
        {
            this.OptionsSelected = false;
            this.IsTicketTypeVisible = false;
            if (AppConfig.ScannerEvent != null)
            {
                this.TicketTypes = TicketType.getTicketTypes(AppConfig.ScannerEvent.Id, AppConfig.ScannerEvent.Venue.Id.GetValueOrDefault(), "M");
                this.SelectedTicketType = this.TicketTypes.FirstOrDefault(x => x.DefaultSelection.Equals(true));
                if (this.SelectedTicketType == null && this.TicketTypes.Count == 1)
                {
                    this.SelectedTicketType = this.TicketTypes[0];
                }
                this.IsTicketTypeVisible = true;
            }
        }
        #endregion
    }
}
