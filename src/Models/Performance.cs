/*
 * Maps one performance from the service's JSON and raises a property change from each setter.
 * getCurrentPerformances asks the API helper for one event's performances at one venue on the
 * device's local date, then deserializes the list with Json.NET. SelectPerformanceLabel is
 * formatted from PerformanceTime on every read, so the time setter announces the label as well.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace VeldeRo.Models
{
    /// <summary>
    /// A performance of a timed event, as the performance endpoint returns it.
    /// </summary>
    public class Performance : INotifyPropertyChanged
    {
        #region --- MEMBERS ---

        private int _id;
        private DateTime _performance_time;
        private bool _default_selection;

        #endregion --- MEMBERS ---

        #region --- METHODS ---

        /// <summary>
        /// Today's performances of the event at the venue.
        /// </summary>
        public static List<Performance> getCurrentPerformances(int eventId, int venueId)
        {
            // The ids are plain integers, so they go into the query unescaped. The date is the
            // device's local date as yyyy-MM-dd, and the call blocks until the body has been read.
            string jsonValue = TalritecAPIHelper.GetApiResponse("performance?eventid=" + eventId + "&venueid=" + venueId + "&date=" + DateTime.Now.ToString("yyyy-MM-dd"), "application/json").Result.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<List<Performance>>(jsonValue);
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

        public DateTime PerformanceTime
        {
            get => _performance_time;
            set
            {
                if (_performance_time == value) return;
                _performance_time = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.SelectPerformanceLabel);
                OnPropertyChanged(PropertyChangedEventArgsCache.PerformanceTime);
            }
        }

        public bool DefaultSelection
        {
            get => _default_selection;
            set
            {
                if (_default_selection == value) return;
                _default_selection = value;
                // Nothing here acts on the flag; it is stored and announced for whatever binds to
                // it.
                OnPropertyChanged(PropertyChangedEventArgsCache.DefaultSelection);
            }
        }

        /// <summary>
        /// A performance at 19:30 gives "7:30 PM".
        /// </summary>
        public string SelectPerformanceLabel
        {
            // "h" drops the hour's leading zero, and "tt" takes the current culture's AM/PM
            // designator, so 09:05 gives "9:05 AM" under an English culture.
            get { return PerformanceTime.ToString("h:mm tt"); }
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
