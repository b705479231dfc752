/*
 * Models a venue group, an Id and a name, with the same change-notifying setters as the other
 * models. Its two static loaders fetch one group by Id or all groups through blocking GET requests
 * and hand the JSON body to Json.NET.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel;

namespace VeldeRo.Models

{
    public class VenueGroup : INotifyPropertyChanged
    {
        #region --- MEMBERS ---


        private int? _id;
        private string _venue_group_name;

        #endregion --- MEMBERS ---



        #region --- METHODS ----

        /// <summary>
        /// For venueGroupId 4 the request path is "venuegroup/4". A non-success status throws from
        /// the helper before anything is deserialized.
        /// </summary>
        public static VenueGroup GetVenueGroup(int venueGroupId)
        {
            string jsonValue = TalritecAPIHelper.GetApiResponse("venuegroup/" + venueGroupId.ToString(), "application/json").Result.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<VenueGroup>(jsonValue);
        }

        public static List<VenueGroup> GetAllVenueGroups()
        {
            List<VenueGroup> venueGroups = new List<VenueGroup>();

            // Sends an application/json Accept header, and the deserialized array replaces the
            // empty list created above.
            string jsonValue = TalritecAPIHelper.GetApiResponse("venuegroup", "application/json").Result.Content.ReadAsStringAsync().Result;

            venueGroups = JsonConvert.DeserializeObject<List<VenueGroup>>(jsonValue);

            return venueGroups;
        }

        private void _reset()
        {

        }


        #endregion --- METHODS ----

        #region --- PROPERTIES ---

        public int? Id
        {
            get => _id;
            set
            {
                // Nullable comparison: null equals null and never equals any number, so only a
                // real change raises the event.
                if (_id == value)
                {
                    return;
                }
                _id = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Id)));
            }
        }

        public string VenueGroupName
        {
            get => _venue_group_name;
            set
            {
                if (string.Equals(_venue_group_name, value))
                {
                    return;
                }
                _venue_group_name = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(VenueGroupName)));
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
