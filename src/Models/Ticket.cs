/*
 * Fetches ticket rows for a ticket number or a sales number. Both go through one loader that adds
 * the event, the venue and an optional performance to the query and deserializes the reply with
 * Json.NET. The loader then points each TicketLine back at its Ticket, which must happen before
 * any line check reads the ticket's dates. The row fields arrive ready for display and feed
 * TicketRowCell, while IsRedeem is the one field the page writes back, through the check box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace VeldeRo.Models
{
    /// <summary>
    /// A ticket as the ticket endpoint returns it: one row per ticket line, whose row fields the
    /// service has worked out against the event, venue and performance asked for.
    /// </summary>
    public class Ticket : INotifyPropertyChanged
    {
        public enum TicketStatus
        {
            UNKNOWN, VALID, EXPIRED, BEFORE_START_DATE, VOID, INVALID_TYPE, USED, EARLY, LATE, WRONG_EVENT, WRONG_VENUE, WRONG_DATE
        }

        #region --- MEMBERS ---

        private DateTime? _expiration_date;
        private DateTime? _begin_date;
        private List<TicketLine> _ticket_lines;
        private int? _ticket_lines_id;
        private bool _is_redeem;
        private string _row_state;
        private string _row_action;
        private string _row_line1;
        private string _row_line2;
        private string _row_line3;
        private string _row_color;

        #endregion --- MEMBERS ---

        #region --- METHODS ---

        public Ticket()
        {
            // Gives each new ticket an empty line list, so when the JSON leaves out the lines the
            // loop in load goes over nothing.
            _reset();
        }

        /// <summary>
        /// Ticket number "1042-3" gives the rows of that ticket. A null performance is left out
        /// of the query, as for untimed events.
        /// </summary>
        public static List<Ticket> GetTickets(string ticketNumber, int eventId, int venueId, int? performanceId)
        {
            // Ticket "1042-3" with event 5, venue 2 and no performance asks for
            // "ticket?ticketnumber=1042-3&eventid=5&venueid=2".
            return load("ticket?ticketnumber=" + Uri.EscapeDataString(ticketNumber), eventId, venueId, performanceId);
        }

        public static List<Ticket> GetTicketsFromSalesNumber(string salesNumber, int eventId, int venueId, int? performanceId)
        {
            // Only the first query key differs, so a sales number is filtered by event, venue and
            // performance exactly as a ticket number is.
            return load("ticket?salesnumber=" + Uri.EscapeDataString(salesNumber), eventId, venueId, performanceId);
        }

        private static List<Ticket> load(string url, int eventId, int venueId, int? performanceId)
        {
            // Appends with "&", so the url passed in must already hold a query string.
            url = url + "&eventid=" + eventId + "&venueid=" + venueId;
            // Performance 7 adds "&performanceid=7"; a null performance leaves the key out
            // entirely rather than sending an empty value.
            if (performanceId != null)
                url = url + "&performanceid=" + performanceId;

            // Blocks on the request and on the body read before deserializing.
            string jsonValue = TalritecAPIHelper.GetApiResponse(url, "application/json").Result.Content.ReadAsStringAsync().Result;

            List<Ticket> tickets = JsonConvert.DeserializeObject<List<Ticket>>(jsonValue);
            // Each line knows its ticket, whose dates its checks read.
            foreach (Ticket ticket in tickets)
                foreach (TicketLine line in ticket.TicketLines)
                    line.Parent = ticket;

            return tickets;
        }

        private void _reset()
        {
            _ticket_lines = new List<TicketLine>();
        }

        #endregion --- METHODS ---

        #region --- PROPERTIES ---

        public DateTime? ExpirationDate
        {
            get => _expiration_date;
            set
            {
                if (ExpirationDate == value) return;
                _expiration_date = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.ExpirationDate);
            }
        }

        public DateTime? BeginDate
        {
            get => _begin_date;
            set
            {
                if (BeginDate == value) return;
                _begin_date = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.BeginDate);
            }
        }

        public List<TicketLine> TicketLines
        {
            get => _ticket_lines;
            set
            {
                // Compares references, so edits made inside the same list raise no change.
                if (_ticket_lines == value) return;
                _ticket_lines = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TicketLines)));
            }
        }

        /// <summary>
        /// The ticket line this row stands for.
        /// </summary>
        public int? TicketLinesId
        {
            get => _ticket_lines_id;
            set
            {
                if (TicketLinesId == value) return;
                _ticket_lines_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.TicketLinesId);
            }
        }

        /// <summary>
        /// Whether the row is chosen for redemption; the redeem page's check box is bound to it.
        /// </summary>
        public bool IsRedeem
        {
            get => _is_redeem;
            set
            {
                // The check box's two-way binding writes here. The comparison stops the echo of an
                // unchanged value from raising another event.
                if (_is_redeem == value) return;
                _is_redeem = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.IsRedeem);
            }
        }

        /// <summary>
        /// "D" marks a row that cannot be chosen (used or void).
        /// </summary>
        public string RowState
        {
            get => _row_state;
            set
            {
                // Ordinal comparison, so "d" is a different state from "D" and leaves the check
                // box enabled.
                if (string.Equals(_row_state, value, StringComparison.Ordinal)) return;
                _row_state = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.RowState);
            }
        }

        /// <summary>
        /// "Override" marks a row that is admitted only with an override.
        /// </summary>
        public string RowAction
        {
            get => _row_action;
            set
            {
                if (string.Equals(_row_action, value, StringComparison.Ordinal)) return;
                _row_action = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.RowAction);
            }
        }

        public string RowLine1
        {
            get => _row_line1;
            set
            {
                if (string.Equals(_row_line1, value, StringComparison.Ordinal)) return;
                _row_line1 = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.RowLine1);
            }
        }

        public string RowLine2
        {
            get => _row_line2;
            set
            {
                if (string.Equals(_row_line2, value, StringComparison.Ordinal)) return;
                _row_line2 = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.RowLine2);
            }
        }

        public string RowLine3
        {
            get => _row_line3;
            set
            {
                if (string.Equals(_row_line3, value, StringComparison.Ordinal)) return;
                _row_line3 = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.RowLine3);
            }
        }

        /// <summary>
        /// "red", "green" or "gray", for StringToColorConverter.
        /// </summary>
        public string RowColor
        {
            get => _row_color;
            set
            {
                if (string.Equals(_row_color, value, StringComparison.Ordinal)) return;
                _row_color = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.RowColor);
            }
        }

        #endregion --- PROPERTIES ---

        #region --- EVENTS ---

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }

        #endregion --- EVENTS ---
    }
}
