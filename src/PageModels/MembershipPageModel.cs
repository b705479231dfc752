/*
 * Drives the member lookup page. A patron is found by ID or alternate ID, by last name with zip
 * code, or from a scanned numeric barcode. The number of matches picks the next step: an alert for
 * none, an explanation for a single non-member, MemberEntryPageModel for a single member, and
 * MemberSelectPageModel for several. The chosen event, performance and ticket type are written
 * through to AppConfig, where MemberEntryPageModel reads ScannerPerformance to date admissions.
 * ViewIsAppearing clears the inputs, restores the configured event and subscribes to the scanner,
 * and ViewIsDisappearing removes those subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VeldeRo.Models;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Essentials;
using VeldeRo.Interfaces;
using FreshMvvm;

namespace VeldeRo.PageModels
{
    class MembershipPageModel : VeldeRoBasePageModel
    {
        private List<Event> _todaysEvents;
        private Event _selectedEvent;
        private bool _isPerformanceVisible;
        private bool _isTicketTypeVisible;
        private bool _optionsSelected;
        private bool _showLookup;
        /// <summary>
        /// Starts empty, but ViewIsAppearing sets it to null; the search guards check for both null
        /// and "".
        /// </summary>
        private string _lastName = string.Empty;
        private string _zipCode = string.Empty;
        private List<Performance> _performances;
        private List<TicketType> _ticketTypes;
        private Performance _selectedPerformance;
        private TicketType _selectedTicketType;
        /// <summary>
        /// Null means no ID was entered; this decides whether a search uses the ID or the name.
        /// </summary>
        private int? _patronId;

        public List<Event> TodaysEvents
        {
            get => _todaysEvents;
            set
            {
                if (Equals(_todaysEvents, value))
                {
                    return;
                }

                _todaysEvents = value;
                RaisePropertyChanged(nameof(TodaysEvents));
            }
        }

        public Event SelectedEvent
        {
            get => _selectedEvent;
            set
            {
                if (Equals(_selectedEvent, value))
                {
                    return;
                }

                _selectedEvent = value;
                RaisePropertyChanged(nameof(SelectedEvent));
            }
        }


        public bool IsPerformanceVisible
        {
            get => _isPerformanceVisible;
            set
            {
                if (_isPerformanceVisible == value)
                {
                    return;
                }

                _isPerformanceVisible = value;
                // Both derived visibility properties read this field, so their changes are raised
                // together with it.
                RaisePropertyChanged(nameof(IsPerformanceOrTicketTypeVisible));
                RaisePropertyChanged(nameof(IsPerformanceExpanded));
                RaisePropertyChanged(nameof(IsPerformanceVisible));
            }
        }

        public bool IsTicketTypeVisible
        {
            get => _isTicketTypeVisible;
            set
            {
                if (_isTicketTypeVisible == value)
                {
                    return;
                }

                _isTicketTypeVisible = value;
                // Raises the same derived properties as IsPerformanceVisible, because both feed
                // them.
                RaisePropertyChanged(nameof(IsPerformanceOrTicketTypeVisible));
                RaisePropertyChanged(nameof(IsPerformanceExpanded));
                RaisePropertyChanged(nameof(IsTicketTypeVisible));
            }
        }

        public bool IsPerformanceOrTicketTypeVisible => IsPerformanceVisible || IsTicketTypeVisible;

        /// <summary>
        /// True only while performances are shown and ticket types are not; for example, visible
        /// performances with visible ticket types gives false.
        /// </summary>
        public bool IsPerformanceExpanded => IsPerformanceVisible && ! IsTicketTypeVisible;

        public bool OptionsSelected
        {
            get => _optionsSelected;
            set
            {
                if (_optionsSelected == value)
                {
                    return;
                }

                _optionsSelected = value;
                RaisePropertyChanged(nameof(OptionsSelected));
            }
        }

        public bool ShowLookup
        {
            get => _showLookup;
            set
            {
                if (_showLookup == value) return;
                _showLookup = value;
                RaisePropertyChanged(nameof(ShowLookup));
            }
        }

        public List<Performance> Performances
        {
            get => _performances;
            set
            {
                if (Equals(_performances, value))
                {
                    return;
                }

                _performances = value;
                RaisePropertyChanged(nameof(Performances));
            }
        }


        public List<TicketType> TicketTypes
        {
            get => _ticketTypes;
            set
            {
                if (Equals(_ticketTypes, value))
                {
                    return;
                }

                _ticketTypes = value;
                RaisePropertyChanged(nameof(TicketTypes));
            }
        }

        public Performance SelectedPerformance
        {
            get => _selectedPerformance;
            set
            {
                if (Equals(_selectedPerformance, value))
                {
                    return;
                }

                _selectedPerformance = value;
                RaisePropertyChanged(nameof(SelectedPerformance));
            }
        }

        public TicketType SelectedTicketType
        {
            get => _selectedTicketType;
            set
            {
                if (Equals(_selectedTicketType, value))
                {
                    return;
                }

                _selectedTicketType = value;
                RaisePropertyChanged(nameof(SelectedTicketType));
            }
        }

        public int? PatronId
        {
            get => _patronId;
            set
            {
                if (_patronId == value)
                {
                    return;
                }

                _patronId = value;
                RaisePropertyChanged(nameof(PatronId));
            }
        }

        public string LastName 
        {
            get => _lastName;
            set
            {
                if (string.Equals(_lastName, value, StringComparison.Ordinal))
                {
                    return;
                }

                _lastName = value;
                RaisePropertyChanged(nameof(LastName));
            }
        }

        public string ZipCode
        {
            get => _zipCode;
            set
            {
                if (string.Equals(_zipCode, value, StringComparison.Ordinal))
                {
                    return;
                }

                _zipCode = value;
                RaisePropertyChanged(nameof(ZipCode));
            }
        }

        public string CameraScanButtonText
        {
            get
            { 
                // The label depends only on AppConfig.HasZebraScanner.
                if (!AppConfig.HasZebraScanner)
                {
                    return "Scan Card";
                }

                return "Scan Card via Camera";
            }
        }

        public MembershipPageModel()
        {
            OptionsSelected = false;
        }

        public override void Init(object initData)
        {
            base.Init(initData);
            // Today's events are loaded once, in Init, not on every appearance.
            TodaysEvents = Event.getTodaysEvents();

        }

        protected override void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);

            // Clear fields
            PatronId = null;
            // Clearing PatronId and LastName means a later search does nothing until the user
            // enters one of them again.
            LastName = null;
            ZipCode = null;
            ShowLookup = false;

            // Reset the event, performance and ticket type selections
            SelectedEvent = null;
            // SelectedEvent is set to null first, so restoring the same event from AppConfig still
            // raises a change notification.
            SelectedPerformance = null;
            SelectedTicketType = null;

            SelectedEvent = AppConfig.ScannerEvent;

            // Configure scanner here
            if (Device.RuntimePlatform == Device.Android)
            {
                // On Android the scanner is resolved without a null check. Both handlers are
                // attached before the configuration is applied.
                IScanner scanner = FreshIOC.Container.Resolve<IScanner>();

                // Every handler added here is removed in ViewIsDisappearing. An extra subscription
                // would run the lookup more than once for each scan.
                scanner.OnScanDataCollected += ScannedDataCollected;
                scanner.OnStatusChanged += ScannedStatusChanged;

                // Now set the configuration
                ZebraScannerConfig zebraScannerConfig = new ZebraScannerConfig();
                // Enables Aztec decoding and turns off UPC-E0 and UPC-E1 before any scan starts.
                zebraScannerConfig.IsAztec = true;
                zebraScannerConfig.IsUPCE0 = false;
                zebraScannerConfig.IsUPCE1 = false;
                scanner.SetConfig(zebraScannerConfig);
            }
            else if (Device.RuntimePlatform == Device.UWP)
            {
                // Look for global scanner service
                IScanner scanner = FreshIOC.Container.Resolve<IScanner>();
                // On UWP a missing scanner service is tolerated, and only the data handler is
                // attached.
                if (scanner != null)
                {
                    scanner.OnScanDataCollected += ScannedDataCollected;
                }
            }
        }

        protected override void ViewIsDisappearing(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // Mirrors the platform branches of ViewIsAppearing, so each handler is detached
                // from the same scanner it was attached to.
                IScanner scanner = FreshIOC.Container.Resolve<IScanner>();

                if (scanner != null)
                {
                    scanner.OnScanDataCollected -= ScannedDataCollected;
                    scanner.OnStatusChanged -= ScannedStatusChanged;
                }
            }
            else if (Device.RuntimePlatform == Device.UWP)
            {
                // Look for global scanner service
                IScanner scanner = FreshIOC.Container.Resolve<IScanner>();
                if (scanner != null)
                {
                    scanner.OnScanDataCollected -= ScannedDataCollected;
                }
            }

            // The base is called after the handlers are removed.
            base.ViewIsDisappearing(sender, e);
        }

        public Command LookupCommand 
        {
            get
            {
                return new Command(async () =>
                {
                    // Only toggles whether the lookup inputs are shown; no search runs here.
                    ShowLookup = !ShowLookup;

                });
            }
        }

        public Command PatronIdCompletedCommand
        {
            get
            {
                return new Command(async () =>
                {
                    try
                    {
                        // The ID search runs only when an ID was entered.
                        if (PatronId != null)
                        {
                            await patronIdSearch();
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
            }
        }

        public Command ZipCodeCompletedCommand
        {
            get
            {
                return new Command(async () =>
                {
                    try
                    {
                        // The name search requires a non-empty last name; ZipCode may be null or
                        // empty and is passed on as it is.
                        if (LastName != null && LastName != "")
                        {
                            await patronNameSearch();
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
            }
        }

        public Command SearchCommand
        {
            get
            {
                return new Command(async () =>
                {
                    try
                    {
                        // The ID takes priority: if both an ID and a last name are entered, only
                        // the ID search runs.
                        if (PatronId != null)
                        {
                            // The searches are awaited, so their exceptions reach this catch.
                            await patronIdSearch();
                        }
                        else if (LastName != null && LastName != "")
                        {
                            await patronNameSearch();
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
            }
        }

        private async Task patronIdSearch()
        {
            // Callers only call this when PatronId has a value; the cast would throw on null.
            List<Patron> matchingPatrons = Patron.getPatronByIdOrAltId((int)PatronId);

            // Branches on the match count: zero shows an alert, one is checked for membership, and
            // more than one goes to the selection list.
            if (matchingPatrons.Count == 0)
            {
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    CoreMethods.DisplayAlert("No Match", "No matching record found for Patron ID: " + PatronId.ToString(), "OK");
                });
            }
            else if (matchingPatrons.Count == 1)
            {
                Patron matchPatron = matchingPatrons[0];

                // For a non-member, a stored expiration date selects the "expired" message with
                // the date as two-digit month/day/four-digit year; no date selects "does not have
                // a membership".
                if (matchPatron.IsMember == false)
                {
                    if (matchPatron.MembershipExpirationDate != null)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            CoreMethods.DisplayAlert("No Membership Found", "Patron ID: " + matchPatron.PatronId.ToString() + " has an expired membership.\nMembership Expired: " + ((DateTime)matchPatron.MembershipExpirationDate).ToString("MM/dd/yyyy"), "OK");
                        });
                    }
                    else
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            CoreMethods.DisplayAlert("No Membership Found", "Patron ID: " + matchPatron.PatronId.ToString() + " does not have a membership", "OK");
                        });
                    }

                }
                else
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        // The Patron is passed as initData, which MemberEntryPageModel.Init needs
                        // before it loads categories.
                        CoreMethods.PushPageModel<MemberEntryPageModel>(matchingPatrons[0]);
                    });
                }
            }
            else
            {
                // Push Page with List of results
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    // The list is passed as initData to match MemberSelectPageModel.Init's
                    // List<Patron> check.
                    CoreMethods.PushPageModel<MemberSelectPageModel>(matchingPatrons);
                });
            }
        }

        private async Task patronNameSearch()
        {
            // Follows the same count-based branching as patronIdSearch. Only the no-match message
            // differs: it echoes the last name and zip code instead of an ID.
            List<Patron> matchingPatrons = Patron.getPatronByLastNameAndZip(LastName, ZipCode);



            if (matchingPatrons.Count == 0)
            {
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    // A null or empty ZipCode appears in the message as nothing after "Zip Code:
                    // ".
                    CoreMethods.DisplayAlert("No Match", "No matching record found for Patron Last Name: " + LastName + ", Zip Code: " + ZipCode, "OK");
                });
            }
            else if (matchingPatrons.Count == 1)
            {
                Patron matchPatron = matchingPatrons[0];

                if(matchPatron.IsMember == false)
                {
                    if (matchPatron.MembershipExpirationDate != null)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            CoreMethods.DisplayAlert("No Membership Found", "Patron ID: " + matchPatron.PatronId.ToString() + " has an expired membership.\nMembership Expired: " + ((DateTime)matchPatron.MembershipExpirationDate).ToString("MM/dd/yyyy"), "OK");
                        });
                    }
                    else
                    {
                        await MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            CoreMethods.DisplayAlert("No Membership Found", "Patron ID: " + matchPatron.PatronId.ToString() + " does not have a membership", "OK");
                        });
                    }

                }
                else
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        CoreMethods.PushPageModel<MemberEntryPageModel>(matchingPatrons[0]);
                    });
                }
            }
            else
            {

                // Push Page with List of results
                await MainThread.InvokeOnMainThreadAsync(() =>
                {
                    CoreMethods.PushPageModel<MemberSelectPageModel>(matchingPatrons);
                });
            }
            


        }

        public Command ScanCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        // Opens the camera scan page with no init data.
                        CoreMethods.PushPageModel<MembershipScanPageModel>();
                    });
                });
            }
        }

        public Command ScannerCommand
        {
            get
            {
                return new Command(async () =>
                {
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        IScanner scanner = FreshIOC.Container.Resolve<IScanner>();
                        // Only starts a hardware scan; the result arrives through
                        // OnScanDataCollected in ScannedDataCollected.
                        scanner.StartScan();
                    }
                });
            }
        }

        void ScannedDataCollected(object sender, StatusEventArgs status)
        {
            try
            {
                // CR and LF are removed first. For example, "12345\r\n" becomes "12345" and parses
                // as 12345. "A12" fails the parse, and so does a number outside the int range;
                // both reach the non-numeric alert.
                string statusData = status.Data.Replace("\r", "").Replace("\n", "");
                int testNum = -1;

                if (int.TryParse(statusData, out testNum))
                {
                    // All membership barcodes should be numeric so 
                    // Do a lookup here
                    List<Patron> matchingPatrons = Patron.getPatronByIdOrAltId(testNum);

                    if (matchingPatrons.Count == 0)
                    {
                        // This is a synchronous event handler, so UI work is dispatched without
                        // awaiting it, and the handler returns before the alert or page push runs.
                        MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            // The message echoes the cleaned barcode text rather than the parsed
                            // number.
                            CoreMethods.DisplayAlert("No Match", "No matching record found for Patron ID: " + statusData, "OK");
                        });
                    }
                    else if (matchingPatrons.Count == 1)
                    {
                        // Apart from not awaiting the UI calls, the branches below match
                        // patronIdSearch.
                        Patron matchPatron = matchingPatrons[0];

                        if (matchPatron.IsMember == false)
                        {
                            if (matchPatron.MembershipExpirationDate != null)
                            {
                                MainThread.InvokeOnMainThreadAsync(() =>
                                {
                                    CoreMethods.DisplayAlert("No Membership Found", "Patron ID: " + matchPatron.PatronId.ToString() + " has an expired membership.\nMembership Expired: " + ((DateTime)matchPatron.MembershipExpirationDate).ToString("MM/dd/yyyy"), "OK");
                                });
                            }
                            else
                            {
                                MainThread.InvokeOnMainThreadAsync(() =>
                                {
                                    CoreMethods.DisplayAlert("No Membership Found", "Patron ID: " + matchPatron.PatronId.ToString() + " does not have a membership", "OK");
                                });
                            }

                        }
                        else
                        {
                            MainThread.InvokeOnMainThreadAsync(() =>
                            {
                                CoreMethods.PushPageModel<MemberEntryPageModel>(matchingPatrons[0]);
                            });
                        }
                    }
                    else
                    {
                        // Push Page with List of results
                        MainThread.InvokeOnMainThreadAsync(() =>
                        {
                            CoreMethods.PushPageModel<MemberSelectPageModel>(matchingPatrons);
                        });
                    }
                }
                else
                {
                    MainThread.InvokeOnMainThreadAsync(() =>
                    {
                        CoreMethods.DisplayAlert("Error", "Barcode is not numeric - " + statusData, "OK");
                    });
                }
            }
            catch (Exception ex)
            {
                // Catches exceptions from the lookup itself; the dispatched UI calls are not
                // awaited, so their failures do not arrive here.
                MainThread.InvokeOnMainThreadAsync(() =>
                {
                    CoreMethods.DisplayAlert("Error", ex.Message, "OK");
                });
            }
        }

        /// <summary>
        /// Subscribed on Android alongside the data handler, but it takes no action on status
        /// messages.
        /// </summary>
        void ScannedStatusChanged(object sender, string a_message)
        {
        }

        public Command EventChangedCommand
        {
            get
            {
                // The argument must be a SelectedItemChangedEventArgs; any other argument, or a
                // null selection, leaves everything unchanged.
                return new Command<object>(async (object obj) =>
                {
                    if (obj is SelectedItemChangedEventArgs)
                    {
                        SelectedItemChangedEventArgs args = (SelectedItemChangedEventArgs)obj;
                        Event evt = (Event)args.SelectedItem;
                        if (evt != null)
                        {
                            // AppConfig is written before the lists are rebuilt, because both
                            // update methods read AppConfig.ScannerEvent rather than
                            // SelectedEvent.
                            AppConfig.ScannerEvent = evt;
                           
                            // Each update resets OptionsSelected and its own visibility before
                            // reloading, so choosing a new event clears the earlier readiness.
                            updatePerformanceList();
                            updateTicketTypeList();
                        }
                    }
                });
            }
        }

        public Command PerformanceChangedCommand
        {
            get
            {
                return new Command<object>(async (object obj) =>
                {
                    if (obj is SelectedItemChangedEventArgs)
                    {
                        SelectedItemChangedEventArgs args = (SelectedItemChangedEventArgs)obj;
                        Performance perf = (Performance)args.SelectedItem;
                        if (perf != null)
                        {
                            SelectedPerformance = perf;

                            // OptionsSelected becomes true only when a ticket type is also chosen;
                            // this command never sets it back to false.
                            if (SelectedTicketType != null)
                            {
                                OptionsSelected = true;
                            }

                            // Update Performance in Config
                            AppConfig.ScannerPerformance = SelectedPerformance;
                        }
                    }
                });
            }
        }

        public Command TicketTypeChangedCommand
        {
            get
            {
                return new Command<object>(async (object obj) =>
                {
                    if (obj is SelectedItemChangedEventArgs)
                    {
                        SelectedItemChangedEventArgs args = (SelectedItemChangedEventArgs)obj;
                        TicketType tickType = (TicketType)args.SelectedItem;
                        if (tickType != null)
                        {
                            SelectedTicketType = tickType;

                            // An untimed event has no performance list, so a ticket type alone
                            // completes the options. For a timed event without a performance,
                            // OptionsSelected stays false.
                            if (SelectedPerformance != null || SelectedEvent.IsUntimed)
                            {
                                OptionsSelected = true;
                            }

                            // Update config
                            AppConfig.ScannerTicketType = SelectedTicketType;
                        }
                    }
                });
            }
        }

        private void updatePerformanceList()
        {
            OptionsSelected = false;
            // Hidden first, so an untimed event or no event at all leaves the performance picker
            // hidden.
            IsPerformanceVisible = false;

            if (AppConfig.ScannerEvent != null && ! AppConfig.ScannerEvent.IsUntimed)
            {
                // A venue without an Id is queried with 0.
                Performances = Performance.getCurrentPerformances(AppConfig.ScannerEvent.Id, AppConfig.ScannerEvent.Venue.Id.GetValueOrDefault());
                // The performance flagged as default wins. Otherwise a sole performance is picked;
                // two performances with no default leave nothing selected.
                SelectedPerformance = Performances.FirstOrDefault(x => x.DefaultSelection.Equals(true));

                // Choosing a performance here does not update AppConfig.ScannerPerformance or
                // OptionsSelected; only PerformanceChangedCommand does that.
                if (SelectedPerformance == null && Performances.Count == 1)
                {
                    SelectedPerformance = (Performance)Performances[0];
                }

                // Shown even when the query returns no performances.
                IsPerformanceVisible = true;
            }
        }

        private void updateTicketTypeList()
        {
            OptionsSelected = false;
            IsTicketTypeVisible = false;

            // Unlike the performance list, ticket types are loaded for untimed events too.
            if (AppConfig.ScannerEvent != null)
            {
                // The "M" argument is passed as it stands. A venue without an Id is queried with
                // 0.
                TicketTypes = TicketType.getTicketTypes(AppConfig.ScannerEvent.Id, AppConfig.ScannerEvent.Venue.Id.GetValueOrDefault(), "M");
                // Uses the same selection rule as performances: the default-flagged item first,
                // otherwise the only item.
                SelectedTicketType = TicketTypes.FirstOrDefault(x => x.DefaultSelection.Equals(true));

                if (SelectedTicketType == null && TicketTypes.Count == 1)
                {
                    SelectedTicketType = (TicketType)TicketTypes[0];
                }

                // As in updatePerformanceList, choosing a ticket type here does not write
                // AppConfig or set OptionsSelected.
                IsTicketTypeVisible = true;
            }
        }
    }
}
