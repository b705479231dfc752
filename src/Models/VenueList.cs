/*
 * Keeps a process-wide cache of venues keyed by Id, created on the first GetInstance call. The
 * cache is refilled from the service when RefreshMinutes is positive and at least that many
 * minutes have passed since LastRefresh. With the default of zero it is loaded once.
 */
using System;
using System.Collections.Generic;
using FreshMvvm;


namespace VeldeRo.Models
{
    public class VenueList
    {
        #region --- MEMBERS ---

        private static VenueList _venueList;
        private int _venueRefreshTimeMinutes;
        private DateTime _lastRefresh;
        private Dictionary<int, Venue> _venues = new Dictionary<int, Venue>();


        #endregion --- MEMBERS ---


        #region --- METHODS ---


        private VenueList()
        {
            // Loads venues at creation, so the first GetInstance call blocks on the network and
            // passes on any request failure.
            fillVenueList();
        }

        /// <summary>
        /// Each fill replaces the cache with the venues the service returns now. Null Ids are
        /// skipped and the first venue wins for a repeated Id.
        /// </summary>
        private void fillVenueList()
        {
            // Built in a separate dictionary and assigned at the end, so a failed request leaves
            // the old cache and LastRefresh untouched.
            var venues = new Dictionary<int, Venue>();
            foreach (var venue in Venue.GetAllVenues())
            {
                if (venue.Id != null)
                {
                    if (!venues.ContainsKey(venue.Id.Value))
                    {
                        venues[venue.Id.Value] = venue;
                    }
                }
            }

            _venues = venues;
            _lastRefresh = DateTime.Now;
        }


        /// <summary>
        /// Get Singleton Instance
        /// </summary>
        /// <returns></returns>
        public static VenueList GetInstance()
        {
            if (_venueList == null)
            {
                _venueList = new VenueList();
            }


            //refresh venues?
            if (_venueList.RefreshMinutes > 0)
            {
                DateTime now = DateTime.Now;

                // With RefreshMinutes 5 and LastRefresh 10:00, a call at 10:04 returns the cache
                // as it is, and a call at 10:05 refills it.
                if ((now - _venueList.LastRefresh).TotalMinutes >= _venueList.RefreshMinutes)
                {
                    _venueList.fillVenueList();
                }
            }

            return _venueList;
        }

        #endregion --- METHODS ---


        #region --- PROPERTIES ----

        public Dictionary<int, Venue> Venues
        {
            get => _venues;
            set => _venues = value;
        }

        public int RefreshMinutes
        {
            get => _venueRefreshTimeMinutes;
            set => _venueRefreshTimeMinutes = value;
        }

        public DateTime LastRefresh
        {
            get => _lastRefresh;
            set => _lastRefresh = value;
        }


        #endregion --- PROPERTIES ----



    }
}
