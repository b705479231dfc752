/*
 * Describes a ticket type of an event and loads the list of them from the service. getTicketTypes
 * builds the query string, blocks on the HTTP call and on reading the body, and deserializes the
 * JSON array into new instances. Each setter notifies only on a real change, and TicketTypeCode
 * also notifies SelectTicketTypeLabel, which just returns the code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace VeldeRo.Models
{
    /// <summary>
    /// A ticket type (package) of an event, as the ticket type endpoint returns it.
    /// </summary>
    public class TicketType : INotifyPropertyChanged
    {
        #region --- MEMBERS ---

        private int _id;
        private string _ticket_type_code;
        private bool _default_selection;

        #endregion --- MEMBERS ---

        #region --- METHODS ---

        /// <summary>
        /// The ticket types of one kind (for example "M") for the event at the venue.
        /// </summary>
        public static List<TicketType> getTicketTypes(int eventId, int venueId, string type)
        {
            // An eventId of 12, a venueId of 3 and type "M" give
            // tickettype?eventid=12&venueid=3&type=M. The type is escaped, so "A&B" is sent as
            // A%26B, and a null type throws. Both .Result calls block the calling thread and wrap
            // any failure in AggregateException.
            string jsonValue = TalritecAPIHelper.GetApiResponse("tickettype?eventid=" + eventId + "&venueid=" + venueId + "&type=" + Uri.EscapeDataString(type), "application/json").Result.Content.ReadAsStringAsync().Result;

            // A body of null yields null, not an empty list.
            return JsonConvert.DeserializeObject<List<TicketType>>(jsonValue);
        }

        #endregion --- METHODS ---

        #region --- PROPERTIES ---

        public int Id
        {
            get => _id;
            set
            {
                if (_id == value) return;
                _id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.Id);
            }
        }

        public string TicketTypeCode
        {
            get => _ticket_type_code;
            set
            {
                if (string.Equals(_ticket_type_code, value, StringComparison.Ordinal)) return;
                _ticket_type_code = value;
                // The label is derived from the code, so it is announced here first, and then the
                // code.
                OnPropertyChanged(PropertyChangedEventArgsCache.SelectTicketTypeLabel);
                OnPropertyChanged(PropertyChangedEventArgsCache.TicketTypeCode);
            }
        }

        public bool DefaultSelection
        {
            get => _default_selection;
            set
            {
                if (_default_selection == value) return;
                _default_selection = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.DefaultSelection);
            }
        }

        public string SelectTicketTypeLabel
        {
            get { return TicketTypeCode; }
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
