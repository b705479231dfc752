/*
 * Maps one event record from the service's JSON and raises a property change from each setter.
 * getTodaysEvents fetches today's list through the API helper and deserializes it with Json.NET.
 * SelectEventLabel is built from EventCode and the venue's name on every read, so the setters of
 * those two announce it as well.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace VeldeRo.Models
{
    /// <summary>
    /// An event running today at one venue, as the event endpoint returns it.
    /// </summary>
    public class Event : INotifyPropertyChanged
    {
        #region --- MEMBERS ---

        private int _id;
        private string _event_code;
        private Venue _venue;
        private bool _is_untimed;

        #endregion --- MEMBERS ---

        #region --- METHODS ---

        /// <summary>
        /// Asks for the events running on the device's date.
        /// </summary>
        public static List<Event> getTodaysEvents()
        {
            // Uses the device's local date as yyyy-MM-dd. The call waits on both the request and
            // the body read, so the caller blocks until the whole reply has arrived.
            string jsonValue = TalritecAPIHelper.GetApiResponse("event?date=" + DateTime.Now.ToString("yyyy-MM-dd"), "application/json").Result.Content.ReadAsStringAsync().Result;

            // Json.NET fills each object through the public setters, so change events fire while
            // the list is built, before anyone has subscribed.
            return JsonConvert.DeserializeObject<List<Event>>(jsonValue);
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

        public string EventCode
        {
            get => _event_code;
            set
            {
                if (string.Equals(_event_code, value, StringComparison.Ordinal)) return;
                _event_code = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.SelectEventLabel);
                OnPropertyChanged(PropertyChangedEventArgsCache.EventCode);
            }
        }

        public Venue Venue
        {
            get => _venue;
            set
            {
                // object.Equals treats two nulls as equal, so clearing an already empty venue
                // raises nothing.
                if (Equals(_venue, value)) return;
                _venue = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.SelectEventLabel);
                OnPropertyChanged(PropertyChangedEventArgsCache.Venue);
            }
        }

        public bool IsUntimed
        {
            get => _is_untimed;
            set
            {
                if (_is_untimed == value) return;
                _is_untimed = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.IsUntimed);
            }
        }

        /// <summary>
        /// Event "EXH" at venue "Main Hall" gives "EXH - Main Hall".
        /// </summary>
        public string SelectEventLabel
        {
            // With no venue the label is only the event code, for example "EXH".
            get { return EventCode + (Venue == null ? "" : " - " + Venue.VenueName); }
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
