/*
 * Drives the ticket lookup page. The user first picks an event and, for timed events, a
 * performance; both choices are kept on AppConfig. A ticket number or sales number then reaches
 * TicketProcessHelper in one of three ways: typed entry, the camera scan page, or hardware scanner
 * events. The helper checks the format and queries tickets scoped to the stored event, venue and
 * performance. It then either alerts or pushes TicketRedeemPageModel with the tickets found.
 * Scanner handlers are attached in ViewIsAppearing and detached in ViewIsDisappearing for the same
 * platforms. AppConfig.ScannerEvent must be set before any lookup, because the helper reads its Id
 * and Venue directly.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using FreshMvvm;
using VeldeRo.Models;
using VeldeRo.Interfaces;
using System.Linq;
using Xamarin.Essentials;
using System.Text.RegularExpressions;
using System.Threading.Tasks;


namespace VeldeRo.PageModels
{
    internal class TicketsPageModel : VeldeRoBasePageModel
    {
        private string _ticketNumber = string.Empty;
        private string _salesNumber = String.Empty;

        /// <summary>
        /// Set only in Init: green when a VenueScanFormData reports success, red when it reports
        /// failure.
        /// </summary>
        private Color _backgroundColor;
        private List<Event> _todaysEvents;
        private Event _selectedEvent;
        private bool _isPerformanceVisible;
        private bool _optionsSelected;
        private bool _showLookup;
        private List<Performance> _performances;
        private Performance _selectedPerformance;

        public Color BackgroundColor { get { return _backgroundColor; } set { if (_backgroundColor == value) return; _backgroundColor = value; RaisePropertyChanged("BackgroundColor"); } }

        public List<Event> TodaysEvents { get { return _todaysEvents; } set { if (Object.Equals(_todaysEvents, value)) return; _todaysEvents = value; RaisePropertyChanged("TodaysEvents"); } }
        public Event SelectedEvent { get { return _selectedEvent; } set { if (Object.Equals(_selectedEvent, value)) return; _selectedEvent = value; RaisePropertyChanged("SelectedEvent"); } }
        public bool IsPerformanceVisible { get { return _isPerformanceVisible; } set { if (_isPerformanceVisible == value) return; _isPerformanceVisible = value; RaisePropertyChanged("IsPerformanceVisible"); } }
        public bool OptionsSelected { get { return _optionsSelected; } set { if (_optionsSelected == value) return; _optionsSelected = value; RaisePropertyChanged("OptionsSelected"); } }
        public bool ShowLookup { get { return _showLookup; } set { if (_showLookup == value) return; _showLookup = value; RaisePropertyChanged("ShowLookup"); } }
        public List<Performance> Performances { get { return _performances; } set { if (Object.Equals(_performances, value)) return; _performances = value; RaisePropertyChanged("Performances"); } }
        public Performance SelectedPerformance
        {
            get { return this._selectedPerformance; }
            set
            {
                if (Object.Equals(this._selectedPerformance, value))
                {
                    return;
                }

                this._selectedPerformance = value;
                base.RaisePropertyChanged("SelectedPerformance");
            }
        }

        /// <summary>
        /// With a Zebra hardware scanner present, the camera option is labelled explicitly so it is
        /// not mistaken for the hardware scan.
        /// </summary>
        public string CameraScanButtonText { get
            {
                if (AppConfig.HasZebraScanner)
                    return "Scan Ticket via Camera";
                return "Scan Ticket";
            } }

        public string TicketNumber
        {
            get { return _ticketNumber; }
            set
            {
                if (string.Equals(_ticketNumber, value))
                {
                    return;
                }

                _ticketNumber = value;
                RaisePropertyChanged("TicketNumber");
            }
        }
        public string SalesNumber
        {
            get { return _salesNumber; }
            set
            {
                if (string.Equals(_salesNumber, value))
                {
                    return;
                }

                _salesNumber = value;
                RaisePropertyChanged("SalesNumber");
            }
        }

        public Command LookupCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Toggles the manual lookup fields; each tap flips the previous state.
                    ShowLookup = !ShowLookup;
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
                        //If tickes is searched, ticketNumber first
                        if (TicketNumber != null && TicketNumber != "")
                        {
                            // The lookup is awaited, so its exceptions reach this catch.
                            await TicketProcessHelper.ProcessTicketNumber(TicketNumber,this);
                        }
                        else if (SalesNumber != null && SalesNumber != "")
                        {
                            await TicketProcessHelper.ProcessSalesNumber(SalesNumber,this);
                        }
                    }
                    catch (Exception ex)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() => this.CoreMethods.DisplayAlert("Error", ex.Message, "OK"));
                    }
                });
            }
        }
        public Command TicketNumberCompletedCommand
        {
            get
            {
                return new Command(async () =>
                {
                    try
                    {
                        // Only null is excluded, so an empty string reaches the helper and fails
                        // its pattern, producing the "incorrect format" alert.
                        if (TicketNumber != null)
                        {
                            await TicketProcessHelper.ProcessTicketNumber(TicketNumber,this);
                        }
                    }
                    catch (Exception ex)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() => this.CoreMethods.DisplayAlert("Error", ex.Message, "OK"));
                    }
                    return;
                });
            }
        }
        public Command SalesNumberCompletedCommand
        {
            get
            {
                return new Command(async () =>
                {
                    try
                    {
                        // An empty string fails int.TryParse in the helper and produces the
                        // "incorrect format" alert.
                        if (SalesNumber != null)
                        {
                            await TicketProcessHelper.ProcessSalesNumber(SalesNumber,this);
                        }
                    }
                    catch (Exception ex)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() => this.CoreMethods.DisplayAlert("Error", ex.Message, "OK"));
                    }
                    return;
                });
            }
        }

        public Command ScanCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Opens the camera scan page; the lookup result is handled by that page, not
                    // here.
                    await MainThread.InvokeOnMainThreadAsync(() => this.CoreMethods.PushPageModel<TicketScanPageModel>());
                    return;
                });
            }
        }

        public Command ScannerCommand
        {
            get
            {
                return new Command(async () =>
                {
                    {
                        // Only Android triggers a hardware scan; the data arrives through the
                        // OnScanDataCollected handler attached in ViewIsAppearing.
                        if (Device.RuntimePlatform == "Android")
                        {
                            IScanner Scanner = FreshIOC.Container.Resolve<IScanner>();

                            Scanner.StartScan();
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Event handler, so it is async void; every failure, including an unexpected barcode type,
        /// is caught here and shown as an alert.
        /// </summary>
        private async void ScannedDataCollected(object sender, StatusEventArgs status)
        {
            try
            {
                // Line breaks from the scanner are stripped. "123-45\r\n" read as AZTEC becomes
                // ticket number "123-45". "98765" read as CODE39 goes down the sales number path.
                // "123-45" read as CODE39 matches neither branch and raises "Invalid barcode
                // type."
                string ticketNumber = status.Data.Replace("\r", "").Replace("\n", "");
                bool hasDash = ticketNumber.Contains("-");

                //Validate correct barcode type received for Ticket Number (ie: AZTEC barcode = Aztec Type)
                if (hasDash && status.BarcodeType == "AZTEC")
                    await TicketProcessHelper.ProcessTicketNumber(ticketNumber,this);
                else if (!hasDash && (status.BarcodeType == "AZTEC" || status.BarcodeType == "DATAMATRIX" || status.BarcodeType == "CODE39"))
                    await TicketProcessHelper.ProcessSalesNumber(ticketNumber,this);
                else
                    throw new Exception("Invalid barcode type.");
            }

            catch (Exception ex)
            {
                // The alert task is started and not awaited.
                MainThread.InvokeOnMainThreadAsync(() => this.CoreMethods.DisplayAlert("Error", ex.Message, "OK"));
            }
        }

        private void ScannedStatusChanged(object sender, string a_message)
        {
        }

        public Command EventChangedCommand
        {
            get
            {
                return new Command<Object>(async (obj) =>
                {
                    // Other argument types and a cleared selection (null item) are ignored, so the
                    // stored event is kept.
                    if (obj is SelectedItemChangedEventArgs)
                    {
                        SelectedItemChangedEventArgs e = (SelectedItemChangedEventArgs)obj;
                        Event cur = (Event)e.SelectedItem;
                        if (cur != null)
                        {
                            // The event is stored on AppConfig rather than in this model, so the
                            // helper and later page appearances see the same choice.
                            AppConfig.ScannerEvent = cur;

                            updatePerformanceList();
                        }
                    }
                });
            }
        }

        public Command PerformanceChangedCommand
        {
            get
            {
                return new Command<Object>(async (obj) =>
                {
                    if (obj is SelectedItemChangedEventArgs)
                    {
                        Performance cur = (Performance)((SelectedItemChangedEventArgs)obj).SelectedItem;
                        if (cur != null)
                        {
                            // Choosing a performance sets OptionsSelected, which marks the
                            // selection step as complete, and records the choice on AppConfig for
                            // the helper.
                            SelectedPerformance = cur;
                            OptionsSelected = true;
                            AppConfig.ScannerPerformance = SelectedPerformance;
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Rebuilds performance state for AppConfig.ScannerEvent. For a timed event it loads
        /// current performances and preselects the first marked DefaultSelection, or the only one
        /// when exactly one exists. With three performances and no default, nothing is preselected.
        /// Preselection here sets only SelectedPerformance; AppConfig.ScannerPerformance and
        /// OptionsSelected are changed by PerformanceChangedCommand.
        /// </summary>
        void updatePerformanceList()
        {
            OptionsSelected = false;
            IsPerformanceVisible = false;
            if (AppConfig.ScannerEvent != null)
            {
                if (!AppConfig.ScannerEvent.IsUntimed)
                {
                    Performances = Performance.getCurrentPerformances(AppConfig.ScannerEvent.Id, AppConfig.ScannerEvent.Venue.Id.GetValueOrDefault());
                    SelectedPerformance = Performances.FirstOrDefault(x => x.DefaultSelection.Equals(true));
                    if (SelectedPerformance == null && Performances.Count == 1)
                    {
                        SelectedPerformance = Performances[0];
                    }
                    IsPerformanceVisible = true;
                }
                else
                {
                    // An untimed event needs no performance, so options count as chosen and the
                    // helper later queries with a null performance id.
                    OptionsSelected=true;
                    SelectedPerformance = null;
                    AppConfig.ScannerPerformance = null;
                }
            }
        }


        public TicketsPageModel()
        {
            OptionsSelected = false;
            IsPerformanceVisible = false;
            ShowLookup = false;
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            // Reloaded on every Init, so the list reflects the day the page was opened.
            TodaysEvents = Event.getTodaysEvents();

            if (initData is VenueScanFormData)
            {
                if (((VenueScanFormData)initData).IsSuccessful)
                    this.BackgroundColor = Color.Green;
                else
                    this.BackgroundColor = Color.Red;
            }
        }

        protected override void ViewIsAppearing(object sender, EventArgs e)
        {
            base.ViewIsAppearing(sender, e);
            // Clearing SelectedEvent before restoring it from AppConfig makes the setter raise a
            // change even when the stored event is the same object, so the view refreshes its
            // selection.
            this.TicketNumber = null;
            this.SelectedEvent = null;
            this.SelectedPerformance = null;

            this.SelectedEvent = AppConfig.ScannerEvent;

            if (Device.RuntimePlatform == "Android")
            {
                IScanner Scanner = FreshIOC.Container.Resolve<IScanner>();
                Scanner.OnScanDataCollected += ScannedDataCollected;
                Scanner.OnStatusChanged += ScannedStatusChanged;

                // Aztec decoding is enabled and UPC-E0/E1 disabled before scanning starts.
                ZebraScannerConfig zConfig = new ZebraScannerConfig();
                zConfig.IsAztec = true;
                zConfig.IsUPCE0 = false;
                zConfig.IsUPCE1 = false;
                Scanner.SetConfig(zConfig);
            }

            //Add event listener for WinForms Scanner for off site ticket scanning workflow
            else if (Device.RuntimePlatform == "UWP")
            {
                IScanner winFormsScanner = FreshIOC.Container.Resolve<IScanner>();

                if (winFormsScanner != null)
                    winFormsScanner.OnScanDataCollected += ScannedDataCollected;
            }
        }

        protected override void ViewIsDisappearing(object sender, EventArgs e)
        {
            // Detaching mirrors the attachment in ViewIsAppearing, so scans taken while another
            // page is shown do not trigger lookups here.
            if (Device.RuntimePlatform == "Android")
            {
                IScanner Scanner = FreshIOC.Container.Resolve<IScanner>();
                if (Scanner != null)
                {
                    Scanner.OnScanDataCollected -= ScannedDataCollected;
                    Scanner.OnStatusChanged -= ScannedStatusChanged;
                }
            }

            else if (Device.RuntimePlatform == "UWP")
            {
                IScanner winFormsScanner = FreshIOC.Container.Resolve<IScanner>();

                if (winFormsScanner != null)
                    winFormsScanner.OnScanDataCollected -= ScannedDataCollected;
            }

            base.ViewIsDisappearing(sender, e);
        }


    }

    /// <summary>
    /// Shared lookup logic for any VeldeRoBasePageModel. Results go to the sender's CoreMethods on
    /// the main thread, and ticket queries are scoped by the sender's AppConfig.
    /// </summary>
    public static class TicketProcessHelper
    {
        public static async Task ProcessTicketNumber(string ticketNumber, VeldeRoBasePageModel sender)
        {
            // Digits, a dash, digits: "123-45" matches, while "123-", "-45" and "12a-3" fall
            // through to the format alert.
            Regex isTicketNumber = new Regex(@"^\d+\-\d+$");

            if (isTicketNumber.Match(ticketNumber) != Match.Empty)
            {
                // Throws if no event is selected; callers catch the exception and show its
                // message. A venue without an id is queried as 0.
                Int32 cur_event_id = sender.AppConfig.ScannerEvent.Id;
                Int32 cur_venue_id = sender.AppConfig.ScannerEvent.Venue.Id.GetValueOrDefault();
                // Null when no performance is recorded, such as for untimed events.
                Int32? cur_perform_id = (sender.AppConfig.ScannerPerformance != null) ? sender.AppConfig.ScannerPerformance.Id : (Int32?)null;

                List<Ticket> ticketList = Ticket.GetTickets(ticketNumber, cur_event_id, cur_venue_id, cur_perform_id);

                if (ticketList == null || ticketList.Count == 0)
                {
                    await MainThread.InvokeOnMainThreadAsync(() => sender.CoreMethods.DisplayAlert("Invalid Ticket", "No tickets found for number - " + ticketNumber, "OK"));
                    return;
                }
                else
                {
                    // The ticket list becomes the redeem page's init data.
                    await MainThread.InvokeOnMainThreadAsync(() => sender.CoreMethods.PushPageModel<TicketRedeemPageModel>(ticketList));
                }
            }

            //Ticket Number - Invalid Format, show error message
            else
            {
                await MainThread.InvokeOnMainThreadAsync(() => sender.CoreMethods.DisplayAlert("Error", "Ticket Number has incorrect format - " + ticketNumber, "OK"));
            }
        }

        public static async Task ProcessSalesNumber(string salesNumber, VeldeRoBasePageModel sender)
        {
            int numValue;
            // Only a format check: the original string, not numValue, is sent on. Text int
            // accepts, such as "-5" or a number with surrounding spaces, goes through unchanged.
            // Digits beyond Int32 range fail with the format alert.
            if (int.TryParse(salesNumber, out numValue))
            {
                Int32 cur_event_id = sender.AppConfig.ScannerEvent.Id;
                Int32 cur_venue_id = sender.AppConfig.ScannerEvent.Venue.Id.GetValueOrDefault();
                Int32? cur_perform_id = (sender.AppConfig.ScannerPerformance != null) ? sender.AppConfig.ScannerPerformance.Id : (Int32?)null;
                //Get SalesNumber tickets and open them for redemption
                List<Ticket> ticketList = Ticket.GetTicketsFromSalesNumber(salesNumber, cur_event_id, cur_venue_id, cur_perform_id);

                if (ticketList == null || ticketList.Count == 0)
                {
                    await MainThread.InvokeOnMainThreadAsync(() => sender.CoreMethods.DisplayAlert("Invalid Ticket", "No tickets found for Sales Number - " + salesNumber, "OK"));
                    return;
                }
                else
                {
                    await MainThread.InvokeOnMainThreadAsync(() => sender.CoreMethods.PushPageModel<TicketRedeemPageModel>(ticketList));
                }
            }
            else
            {
                await MainThread.InvokeOnMainThreadAsync(() => sender.CoreMethods.DisplayAlert("Error", "Sales Number has incorrect format - " + salesNumber, "OK"));
            }

        }
    }
}
