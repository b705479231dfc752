/*
 * Carries one admission line of a ticket and decides whether it may be admitted now. Every setter
 * compares the new value with the stored one and raises PropertyChanged only on a real change,
 * passing a prebuilt args object from PropertyChangedEventArgsCache. Check reads the shared
 * AppConfig instance for the selected scanner event and the caller's VenueScanConfig for the entry
 * window, and returns the first rule that fails. Redeem serializes the whole line to JSON, with
 * Overrides included and Parent left out, and puts it to the ticketline/redeem endpoint. Whoever
 * builds the line must set Parent for the expiry and begin-date rules to apply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace VeldeRo.Models
{
    /// <summary>
    /// One admission on a ticket. It is checked against the scanner selection in AppConfig and
    /// redeemed through the ticket line endpoint.
    /// </summary>
    public class TicketLine : INotifyPropertyChanged
    {
        #region --- MEMBERS ---

        private int? _ticket_lines_id;
        private int? _event_id;
        private int? _venue_id;
        private string _status_code;
        private DateTime? _status_date_time;
        private DateTime? _admission_date;
        private DateTime? _performance_date_time;
        private string _venue_name;
        private string _event_name;
        private string _admission_category_name;
        private string _cashier;
        /// <summary>
        /// Kept non-null: the constructor starts it empty and the Overrides setter turns null into
        /// a new empty list, so callers can add to it without checking.
        /// </summary>
        private List<TicketOverride> _overrides;

        #endregion --- MEMBERS ---

        #region --- METHODS ---

        public TicketLine()
        {
            _reset();
        }

        private void _reset()
        {
            _overrides = new List<TicketOverride>();
        }

        /// <summary>
        /// Sends the line with its overrides. A refusal throws with the service's reason, for
        /// example a line already used.
        /// </summary>
        public void Redeem()
        {
            TalritecAPIHelper.PutApi("ticketline/redeem", JsonConvert.SerializeObject(this), "application/json");
        }

        /// <summary>
        /// The first rule that fails decides: void, used, expired, not yet valid, another event,
        /// another venue, another day, then before or after the entry window around the
        /// performance that the venue's config allows.
        /// </summary>
        public Ticket.TicketStatus Check(VenueScanConfig scanConfig)
        {
            AppConfig config = AppConfig.GetInstance();
            // Read once so every rule in one call tests the same local instant; the day rules
            // compare calendar days, and only the entry window compares times.
            DateTime now = DateTime.Now;

            // Plain == on strings is ordinal and case-sensitive, so a lowercase "v" or "u" counts
            // as open and falls through to the later rules.
            if (StatusCode == "V")
                return Ticket.TicketStatus.VOID;
            if (StatusCode == "U")
                return Ticket.TicketStatus.USED;
            // Only the day counts: an expiration at any hour of day D lets the line pass all
            // through day D, and it is EXPIRED from day D+1; with Parent null, this rule and the
            // next are skipped.
            if (Parent != null && Parent.ExpirationDate != null && Parent.ExpirationDate.Value.Date < now.Date)
                return Ticket.TicketStatus.EXPIRED;
            // A begin date at any hour of day D passes from the first minute of D, however late in
            // D the stored time is.
            if (Parent != null && Parent.BeginDate != null && Parent.BeginDate.Value.Date > now.Date)
                return Ticket.TicketStatus.BEFORE_START_DATE;
            // Skipped when no scanner event is selected, and then a line of any event or venue is
            // accepted.
            if (config.ScannerEvent != null && EventId != config.ScannerEvent.Id)
                return Ticket.TicketStatus.WRONG_EVENT;
            // Assumes ScannerEvent.Venue is set whenever ScannerEvent is.
            if (config.ScannerEvent != null && VenueId != config.ScannerEvent.Venue.Id)
                return Ticket.TicketStatus.WRONG_VENUE;
            // A null AdmissionDate means any day; otherwise only its calendar day must equal
            // today, and its time of day is ignored.
            if (AdmissionDate != null && AdmissionDate.Value.Date != now.Date)
                return Ticket.TicketStatus.WRONG_DATE;
            // scanConfig is dereferenced only inside this block, so lines without a performance
            // time never read it.
            if (PerformanceDateTime != null)
            {
                // Both bounds are inclusive: with EarlyEntryMin 30, LateEntryMin 15 and a 20:00
                // performance, the line is accepted from 19:30 through 20:15; at 19:29 it gives
                // EARLY and at 20:16 it gives LATE.
                if (now < PerformanceDateTime.Value.AddMinutes(-scanConfig.EarlyEntryMin))
                    return Ticket.TicketStatus.EARLY;
                if (now > PerformanceDateTime.Value.AddMinutes(scanConfig.LateEntryMin))
                    return Ticket.TicketStatus.LATE;
            }

            return Ticket.TicketStatus.VALID;
        }

        #endregion --- METHODS ---

        #region --- PROPERTIES ---

        public int? TicketLinesId
        {
            get => _ticket_lines_id;
            set
            {
                // Lifted int? equality: null equals null and differs from any number, so
                // re-assigning null raises nothing, while going from null to 5 raises.
                if (TicketLinesId == value) return;
                _ticket_lines_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.TicketLinesId);
            }
        }

        public int? EventId
        {
            get => _event_id;
            set
            {
                if (EventId == value) return;
                _event_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.EventId);
            }
        }

        public int? VenueId
        {
            get => _venue_id;
            set
            {
                if (VenueId == value) return;
                _venue_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.VenueId);
            }
        }

        /// <summary>
        /// "V" void, "U" used; anything else is open.
        /// </summary>
        public string StatusCode
        {
            get => _status_code;
            set
            {
                // Ordinal comparison: changing "v" to "V" counts as a change and notifies.
                if (string.Equals(_status_code, value, StringComparison.Ordinal)) return;
                _status_code = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.StatusCode);
            }
        }

        /// <summary>
        /// When the status was last set, for a used line the time of its redemption.
        /// </summary>
        public DateTime? StatusDateTime
        {
            get => _status_date_time;
            set
            {
                // DateTime equality compares ticks only, so the same clock time with a different
                // Kind is not a change and raises nothing.
                if (StatusDateTime == value) return;
                _status_date_time = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.StatusDateTime);
            }
        }

        public DateTime? AdmissionDate
        {
            get => _admission_date;
            set
            {
                if (AdmissionDate == value) return;
                _admission_date = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.AdmissionDate);
            }
        }

        public DateTime? PerformanceDateTime
        {
            get => _performance_date_time;
            set
            {
                if (PerformanceDateTime == value) return;
                _performance_date_time = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.PerformanceDateTime);
            }
        }

        public string VenueName
        {
            get => _venue_name;
            set
            {
                if (string.Equals(_venue_name, value, StringComparison.Ordinal)) return;
                _venue_name = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.VenueName);
            }
        }

        public string EventName
        {
            get => _event_name;
            set
            {
                if (string.Equals(_event_name, value, StringComparison.Ordinal)) return;
                _event_name = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.EventName);
            }
        }

        public string AdmissionCategoryName
        {
            get => _admission_category_name;
            set
            {
                if (string.Equals(_admission_category_name, value, StringComparison.Ordinal)) return;
                _admission_category_name = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.AdmissionCategoryName);
            }
        }

        /// <summary>
        /// The user redeeming the line.
        /// </summary>
        public string Cashier
        {
            get => _cashier;
            set
            {
                if (string.Equals(_cashier, value, StringComparison.Ordinal)) return;
                _cashier = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.Cashier);
            }
        }

        public List<TicketOverride> Overrides
        {
            get => _overrides;
            set
            {
                // Compares references: assigning the same list after changing its contents raises
                // nothing; null is replaced by a fresh empty list and always notifies, because the
                // field is never null.
                if (_overrides == value) return;
                _overrides = value ?? new List<TicketOverride>();
                OnPropertyChanged(PropertyChangedEventArgsCache.Overrides);
            }
        }

        /// <summary>
        /// The ticket the line belongs to; not sent to the service.
        /// </summary>
        [JsonIgnore]
        public Ticket Parent { get; set; }

        #endregion --- PROPERTIES ---

        #region --- EVENTS ---

        /// <summary>
        /// The attribute goes on the event's backing field, so serializers that honour
        /// NonSerialized skip the subscribed handlers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }

        #endregion --- EVENTS ---
    }
}
