/*
 * Shows the admission check for one line of a scanned ticket and lets the user accept it. Init
 * takes a VenueScanFormData, and DisplayConfirmScreen picks the ticket line and checks it against
 * the venue's ScanConfig. It then fills the bound text and colour properties: green with a confirm
 * button for a valid line, or red through DisplayInvalidScreen with the reason for any other
 * status. ClearScreen covers scans with no usable line by writing a status message and hiding the
 * button. TicketLineCommand then redeems SelectedTicketLine, adds a cashier override record when
 * the button offered one, marks the scan data successful and returns to the root page.
 */
using System;
using System.Collections.Generic;
using FreshMvvm;
using VeldeRo.Models;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace VeldeRo.PageModels
{
    public class TicketLinePageModel : VeldeRoBasePageModel
    {
        /// <summary>
        /// The scan payload passed to Init; its Ticket, Venue.ScanConfig, VenueId and SelectedLine
        /// drive the whole page.
        /// </summary>
        private VenueScanFormData _ticketScanData;
        public VenueScanFormData TicketScanData
        {
            get => _ticketScanData;
            set
            {
                if (Equals(_ticketScanData, value)) return;
                _ticketScanData = value;
                RaisePropertyChanged(nameof(TicketScanData));
            }
        }

        /// <summary>
        /// Reason text for a rejected line; only DisplayInvalidScreen sets it, so a valid line
        /// leaves it unset.
        /// </summary>
        private string _ticketLineInfo;
        public string TicketLineInfo
        {
            get => _ticketLineInfo;
            set
            {
                if (string.Equals(_ticketLineInfo, value, StringComparison.Ordinal))
                {
                    return;
                }

                _ticketLineInfo = value;
                RaisePropertyChanged(nameof(TicketLineInfo));
            }
        }
    
        private string _ticketLineInfoVenue;
        public string TicketLineInfoVenue
        {
            get => _ticketLineInfoVenue;
            set
            {
                if (string.Equals(_ticketLineInfoVenue, value, StringComparison.Ordinal))
                {
                    return;
                }

                _ticketLineInfoVenue = value;
                RaisePropertyChanged(nameof(TicketLineInfoVenue));
            }
        }
 
        private string _ticketLineInfoEvent;   
        public string TicketLineInfoEvent
        {
            get => _ticketLineInfoEvent;
            set
            {
                if (string.Equals(_ticketLineInfoEvent, value, StringComparison.Ordinal))
                {
                    return;
                }

                _ticketLineInfoEvent = value;
                RaisePropertyChanged(nameof(TicketLineInfoEvent));
            }
        }

        private string _ticketLineInfoCategory;
        public string TicketLineInfoCategory
        {
            get => _ticketLineInfoCategory;
            set
            {
                if (string.Equals(_ticketLineInfoCategory, value, StringComparison.Ordinal))
                {
                    return;
                }

                _ticketLineInfoCategory = value;
                RaisePropertyChanged(nameof(TicketLineInfoCategory));
            }
        }

        private string _ticketLineInfoDateTime;
        public string TicketLineInfoDateTime
        {
            get => _ticketLineInfoDateTime;
            set
            {
                if (string.Equals(_ticketLineInfoDateTime, value, StringComparison.Ordinal))
                {
                    return;
                }

                _ticketLineInfoDateTime = value;
                RaisePropertyChanged(nameof(TicketLineInfoDateTime));
            }
        }

        private Color _ticketLinePageBackgroundColor;
        public Color TicketLinePageBackgroundColor
        {
            get => _ticketLinePageBackgroundColor;
            set
            {
                if (_ticketLinePageBackgroundColor == value) return;
                _ticketLinePageBackgroundColor = value;
                RaisePropertyChanged(nameof(TicketLinePageBackgroundColor));
            }
        }

        private Color _ticketLineInfoBackgroundColor;
        public Color TicketLineInfoBackgroundColor
        {
            get => _ticketLineInfoBackgroundColor;
            set
            {
                if (_ticketLineInfoBackgroundColor == value) return;
                _ticketLineInfoBackgroundColor = value;
                RaisePropertyChanged(nameof(TicketLineInfoBackgroundColor));
            }
        }

        private Color _ticketLineInfoTextColor;
        public Color TicketLineInfoTextColor
        {
            get => _ticketLineInfoTextColor;
            set
            {
                if (_ticketLineInfoTextColor == value) return;
                _ticketLineInfoTextColor = value;
                RaisePropertyChanged(nameof(TicketLineInfoTextColor));
            }
        }

        /// <summary>
        /// Headline status word; TicketLineCommand copies it into an override's DisplayedError, so
        /// this text is what the override record shows.
        /// </summary>
        private string _ticketLineStatus;
        public string TicketLineStatus
        {
            get => _ticketLineStatus;
            set
            {
                if (string.Equals(_ticketLineStatus, value, StringComparison.Ordinal))
                {
                    return;
                }

                _ticketLineStatus = value;
                RaisePropertyChanged(nameof(TicketLineStatus));
            }
        }

        private Color _ticketLineStatusBackgroundColor;
        public Color TicketLineStatusBackgroundColor
        {
            get => _ticketLineStatusBackgroundColor;
            set
            {
                if (_ticketLineStatusBackgroundColor == value) return;
                _ticketLineStatusBackgroundColor = value;
                RaisePropertyChanged(nameof(TicketLineStatusBackgroundColor));
            }
        }

        private Color _ticketLineStatusTextColor;
        public Color TicketLineStatusTextColor
        {
            get => _ticketLineStatusTextColor;
            set
            {
                if (_ticketLineStatusTextColor == value) return;
                _ticketLineStatusTextColor = value;
                RaisePropertyChanged(nameof(TicketLineStatusTextColor));
            }
        }

        /// <summary>
        /// Besides being the button label, TicketLineCommand compares this text to decide whether
        /// to add an override, so the literal set in DisplayInvalidScreen must match the one
        /// checked there.
        /// </summary>
        private string _actionButtonText;
        public string ActionButtonText
        {
            get => _actionButtonText;
            set
            {
                if (string.Equals(_actionButtonText, value, StringComparison.Ordinal))
                {
                    return;
                }

                _actionButtonText = value;
                RaisePropertyChanged(nameof(ActionButtonText));
            }
        }

        private bool _actionButtonVisible;
        public bool ActionButtonVisible
        {
            get => _actionButtonVisible;
            set
            {
                if (_actionButtonVisible == value) return;
                _actionButtonVisible = value;
                RaisePropertyChanged(nameof(ActionButtonVisible));
            }
        }

        /// <summary>
        /// Private, so the view cannot bind to it; only DisplayConfirmScreen assigns it, and it
        /// stays null when ClearScreen handles the scan, which makes TicketLineCommand do nothing.
        /// </summary>
        private TicketLine _selectedTicketLine;
        private TicketLine SelectedTicketLine
        {
            get => _selectedTicketLine;
            set
            {
                if (Equals(_selectedTicketLine, value)) return;
                _selectedTicketLine = value;
                RaisePropertyChanged(nameof(SelectedTicketLine));
            }
        }

        public TicketLinePageModel() : base()
        {
        }

        public override void Init(object initData)
        {
            base.Init(initData);

            // Set to visible before the display methods run, because only ClearScreen and the
            // non-override branch of DisplayInvalidScreen hide it.
            ActionButtonVisible = true;

            // Any other initData leaves every display property at its default and
            // SelectedTicketLine null.
            if (initData is VenueScanFormData)
            {
                TicketScanData = (VenueScanFormData)initData;

                // see what is going on
                DisplayConfirmScreen();

            }
        }

        private void DisplayConfirmScreen()
        {
            // There is no null check, so TicketScanData, its Ticket and TicketLines must be
            // present or this throws.
            List<TicketLine> ticketLines = TicketScanData.Ticket.TicketLines;
            Ticket.TicketStatus ticketStatus = Ticket.TicketStatus.UNKNOWN;

            // A single line is used whatever SelectedLine says; otherwise SelectedLine is an
            // index. Example: with 3 lines, SelectedLine 2 picks the third line, while
            // SelectedLine 3 falls through to TICKET ERROR.
            if (ticketLines.Count == 1)
            {
                SelectedTicketLine = ticketLines[0];
                // Check returns this line's status under the venue's ScanConfig; UNKNOWN is only
                // the starting value and is replaced on every path that reaches the status test.
                ticketStatus = SelectedTicketLine.Check(TicketScanData.Venue.ScanConfig);
            }
            else if (ticketLines.Count == 0)
            {
                ClearScreen("INVALID TICKET");
                return;
            }
            else if (ticketLines.Count > TicketScanData.SelectedLine)
            {
                SelectedTicketLine = ticketLines[TicketScanData.SelectedLine];
                ticketStatus = SelectedTicketLine.Check(TicketScanData.Venue.ScanConfig);
            }
            else
            {
                ClearScreen("TICKET ERROR");
                return;
            }

            if (ticketStatus == Ticket.TicketStatus.VALID)
            {
                TicketLineStatus = "CONFIRM";
                TicketLineInfoVenue = SelectedTicketLine.VenueName;
                TicketLineInfoEvent = SelectedTicketLine.EventName;
                TicketLineInfoCategory = SelectedTicketLine.AdmissionCategoryName;
                // Prefers the performance time in the culture's full date and short time form
                // ("f"). A line with only an admission date shows the long date ("D"), and one
                // with neither shows a fixed placeholder.
                TicketLineInfoDateTime =
                        SelectedTicketLine.PerformanceDateTime != null ? (SelectedTicketLine.PerformanceDateTime.Value.ToString("f")) :
                        SelectedTicketLine.AdmissionDate != null ? (SelectedTicketLine.AdmissionDate.Value.ToString("D")) :
                        "UNKNOWN DATE";
                TicketLinePageBackgroundColor = Color.Green;
                TicketLineInfoBackgroundColor = Color.Green;
                TicketLineInfoTextColor = Color.White;
                TicketLineStatusBackgroundColor = Color.Green;
                TicketLineStatusTextColor = Color.White;
                // ActionButtonVisible is not touched here, so it stays as Init set it.
                ActionButtonText = "CONFIRM AND ACCEPT";
            }
            else
            {
                // Passes true so DisplayInvalidScreen may offer an override when the venue allows
                // it; this is the only caller.
                DisplayInvalidScreen(SelectedTicketLine, ticketStatus, true);
            }
        }

        /// <summary>
        /// Writes the ticket details from SelectedTicketLine and the reason text from ticketLine,
        /// so callers pass the same line for both.
        /// </summary>
        private void DisplayInvalidScreen(TicketLine ticketLine, Ticket.TicketStatus ticketStatus, bool bCheckOverride)
        {
            // The shared ticket details use the same date fallback as DisplayConfirmScreen.
            TicketLineInfoVenue = SelectedTicketLine.VenueName;
            TicketLineInfoEvent = SelectedTicketLine.EventName;
            TicketLineInfoCategory = SelectedTicketLine.AdmissionCategoryName;
            TicketLineInfoDateTime =
                    SelectedTicketLine.PerformanceDateTime != null ? (SelectedTicketLine.PerformanceDateTime.Value.ToString("f")) :
                    SelectedTicketLine.AdmissionDate != null ? (SelectedTicketLine.AdmissionDate.Value.ToString("D")) :
                    "UNKNOWN DATE";

            // Each status sets a short status word and a reason line. Dates come from the parent
            // ticket for EXPIRED and BEFORE_START_DATE, from the line's StatusDateTime for USED,
            // from its performance time for EARLY, LATE and WRONG_EVENT, and from its admission
            // date for WRONG_DATE.
            switch (ticketStatus)
            {
                case Ticket.TicketStatus.EXPIRED:
                    TicketLineStatus = "EXPIRED";
                    TicketLineInfo = "This Ticket expired on: " + (ticketLine.Parent.ExpirationDate != null ? (ticketLine.Parent.ExpirationDate.Value.Date.ToString("D")) : "UNKNOWN DATE");
                    break;
                case Ticket.TicketStatus.BEFORE_START_DATE:
                    TicketLineStatus = "PRE-VALID";
                    TicketLineInfo = "This Ticket will be valid beginning: " + (ticketLine.Parent.BeginDate != null ? (ticketLine.Parent.BeginDate.Value.Date.ToString("D")) : "UNKNOWN DATE");
                    break;
                case Ticket.TicketStatus.VOID:
                    TicketLineStatus = "VOID";
                    TicketLineInfo = "This Ticket has been voided";
                    break;
                case Ticket.TicketStatus.INVALID_TYPE:
                    TicketLineStatus = "INVALID TYPE";
                    TicketLineInfo = "This Ticket is an unsupported type";
                    break;
                case Ticket.TicketStatus.USED:
                    TicketLineStatus = "REDEEMED";
                    TicketLineInfo = "This Ticket was redeemed on: " + (ticketLine.StatusDateTime != null ? (ticketLine.StatusDateTime.Value.ToString("f")) : "UNKNOWN DATE");
                    break;
                case Ticket.TicketStatus.EARLY:
                    TicketLineStatus = "EARLY";
                    TicketLineInfo = "This Ticket is for: " + (ticketLine.PerformanceDateTime != null ? (ticketLine.PerformanceDateTime.Value.ToString("f")) : "UNKNOWN DATE");
                    break;
                case Ticket.TicketStatus.LATE:
                    TicketLineStatus = "LATE";
                    TicketLineInfo = "This Ticket is for: " + (ticketLine.PerformanceDateTime != null ? (ticketLine.PerformanceDateTime.Value.ToString("f")) : "UNKNOWN DATE");
                    break;
                case Ticket.TicketStatus.WRONG_EVENT:
                    TicketLineStatus = "EVENT";
                    TicketLineInfo = "This Ticket is for: " + (ticketLine.PerformanceDateTime != null ? (ticketLine.PerformanceDateTime.Value.ToString("f")) : "UNKNOWN DATE");
                    break;
                case Ticket.TicketStatus.WRONG_VENUE:
                    TicketLineStatus = "VENUE";
                    // WRONG_VENUE names the line's venue instead of a date.
                    TicketLineInfo = "This Ticket is for: " + ticketLine.VenueName;
                    break;
                case Ticket.TicketStatus.WRONG_DATE:
                    TicketLineStatus = "DATE";
                    TicketLineInfo = "This Ticket is for: " + (ticketLine.AdmissionDate != null ? (ticketLine.AdmissionDate.Value.ToString("D")) : "UNKNOWN DATE");
                    break;
                default:
                    // Any other status, UNKNOWN included, returns here before the red colours and
                    // the button logic, so the detail fields keep what was just written and the
                    // colours keep their earlier values.
                    ClearScreen("UNKNOWN TICKET STATUS");
                    return;
            }
           
            TicketLinePageBackgroundColor = Color.Red;
            TicketLineInfoBackgroundColor = Color.Red;
            TicketLineInfoTextColor = Color.White;
            TicketLineStatusBackgroundColor = Color.Red;
            TicketLineStatusTextColor = Color.White;

            // An override needs both the venue flag and the caller's permission; & evaluates both
            // operands, and any Override value other than true refuses it.
            if (TicketScanData.Venue.ScanConfig.Override == true & bCheckOverride == true)
            {
                ActionButtonText = "OVERRIDE AND ACCEPT";
            }
            else
            {
                // Without an override the button is hidden and its text cleared, so the page only
                // shows the result.
                ActionButtonText = "";
                ActionButtonVisible = false;
            }
        }

        /// <summary>
        /// Writes only the status and hides the button; other fields and colours are left as they
        /// were.
        /// </summary>
        private void ClearScreen(string strMessage)
        {
            ActionButtonVisible = false;
            TicketLineStatus = strMessage;
        }

        public Command TicketLineCommand
        {
            get
            {
                // A new Command is built on each read; the lambda catches its own exceptions, so
                // any failure surfaces as an alert.
                return new Command(async () =>
                {
                    try
                    {
                        // Null when the scan ended in ClearScreen, and then the tap does nothing.
                        if (SelectedTicketLine != null)
                        {
                            // Decided from the displayed button text, which DisplayInvalidScreen
                            // sets to this value only when an override is allowed.
                            if (ActionButtonText == "OVERRIDE AND ACCEPT")
                            {
                                var cashierOverride = new TicketOverride();
                                // The override records the line, the venue id from the scan data,
                                // the local time, the status word the cashier saw and the
                                // signed-in user's name.
                                cashierOverride.TicketLinesId = SelectedTicketLine.TicketLinesId;
                                cashierOverride.VenueId = TicketScanData.VenueId;
                                cashierOverride.OverrideDatetime = DateTime.Now;
                                cashierOverride.DisplayedError = TicketLineStatus;
                                cashierOverride.UserName = AppConfig.GetInstance().User.UserName;
                                // Attached to the line before Redeem, so it is already in
                                // Overrides when Redeem runs.
                                SelectedTicketLine.Overrides.Add(cashierOverride);
                            }

                            SelectedTicketLine.Redeem();
                            // Set only after Redeem returns without throwing; a failure skips this
                            // flag and the navigation and shows the exception message instead.
                            TicketScanData.IsSuccessful = true;

                            // Navigation runs on the main thread and returns to the root page with
                            // animation.
                            await MainThread.InvokeOnMainThreadAsync(() => { CoreMethods.PopToRoot(true); });
                        }

                    }
                    catch (Exception e)
                    {
                        await MainThread.InvokeOnMainThreadAsync(() => { CoreMethods.DisplayAlert("Error", e.Message, "OK"); });
                    }
                });
            }
        }

    }
}
