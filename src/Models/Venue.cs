/*
 * Represents a venue as a change-notifying model and loads venues from the service by Id, as a
 * full list, or filtered by venue group. The constructor gives every new instance, including those
 * Json.NET creates, a default VenueScanConfig. ScanConfig is therefore non-null unless the JSON
 * carries a null or a caller clears it. The loaders block on TalritecAPIHelper.GetApiResponse with
 * an application/json Accept header and deserialize the body. Non-success statuses surface as the
 * helper's exception.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel;

namespace VeldeRo.Models
{
    public class Venue : INotifyPropertyChanged
    {
        #region --- MEMBERS ---


        private int? _id;
        private string _venue_code;
        private string _venue_name;
        private int? _venue_capacity;
        private int? _max_disability_seating;
        private string _physical_location;
        private int? _order_id;
        private string _stub_location;
        private int? _venue_group_id;
        private VenueScanConfig _scanConfig;


        #endregion --- MEMBERS ---



  
        #region --- METHODS ----


        public Venue()
        {
            // Runs before Json.NET applies any JSON values, so response data is applied on top of
            // this default.
            _reset();
        }


        public static Venue GetVenue(int venueId)
        {
            // For venueId 12 the request path is "venue/12", and the helper puts the base URL and
            // /api/ in front.
            string jsonValue = TalritecAPIHelper.GetApiResponse("venue/" + venueId.ToString(), "application/json").Result.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<Venue>(jsonValue);
        }

        public static List<Venue> GetAllVenues()
        {
            List<Venue> venues = new List<Venue>();

            // The deserialized array replaces the empty list created above, and a JSON null body
            // returns null.
            string jsonValue = TalritecAPIHelper.GetApiResponse("venue", "application/json").Result.Content.ReadAsStringAsync().Result;

            venues = JsonConvert.DeserializeObject<List<Venue>>(jsonValue);

            return venues;
        }

        public static List<Venue> GetVenuesForVenueGroup(int venueGroupId)
        {
            List<Venue> venues = new List<Venue>();

            // The group filter goes in the query string, so venueGroupId 3 requests
            // "venue?venuegroupid=3". The response is returned as given, with no filtering here.
            string jsonValue = TalritecAPIHelper.GetApiResponse("venue?venuegroupid=" + venueGroupId.ToString(), "application/json").Result.Content.ReadAsStringAsync().Result;

            venues = JsonConvert.DeserializeObject<List<Venue>>(jsonValue);

            return venues;
        }

        private void _reset()
        {
            // Goes through the setter, which raises PropertyChanged, but no handler can be
            // attached yet during construction.
            ScanConfig = new VenueScanConfig();
        }

        #endregion --- METHODS ----



        #region --- PROPERTIES ---

        public int? Id
        {
            get => _id;
            set
            {
                if (_id == value)
                {
                    return;
                }
                _id = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Id)));
            }
        }

        public string VenueCode
        {
            get => _venue_code;
            set
            {
                if (string.Equals(_venue_code, value))
                {
                    return;
                }
                _venue_code = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(VenueCode)));
            }
        }

        public string VenueName
        {
            get => _venue_name;
            set
            {
                if (string.Equals(_venue_name, value))
                {
                    return;
                }
                _venue_name = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(VenueName)));
            }
        }

        public int? VenueCapacity
        {
            get => _venue_capacity;
            set
            {
                // Compares through the getter, which returns the field, so this behaves like the
                // Id setter: null equals null and differs from any number.
                if (VenueCapacity == value)
                {
                    return;
                }
                _venue_capacity = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(VenueCapacity)));
            }
        }

        public int? MaxDisabilitySeating
        {
            get => _max_disability_seating;
            set
            {
                if (MaxDisabilitySeating == value)
                {
                    return;
                }
                _max_disability_seating = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(MaxDisabilitySeating)));
            }
        }

        public string PhysicalLocation
        {
            get => _physical_location;
            set
            {
                if (string.Equals(_physical_location, value))
                {
                    return;
                }
                _physical_location = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(PhysicalLocation)));
            }
        }

        public int? OrderId
        {
            get => _order_id;
            set
            {
                if (OrderId == value)
                {
                    return;
                }
                _order_id = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(OrderId)));
            }
        }

        public string StubLocation
        {
            get => _stub_location;
            set
            {
                if (string.Equals(_stub_location, value))
                {
                    return;
                }
                _stub_location = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(StubLocation)));
            }
        }

        public int? VenueGroupId
        {
            get => _venue_group_id;
            set
            {
                if (VenueGroupId == value)
                {
                    return;
                }
                _venue_group_id = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(VenueGroupId)));
            }
        }

        public VenueScanConfig ScanConfig
        {
            get => _scanConfig;
            set
            {
                // object.Equals falls back to reference equality because VenueScanConfig does not
                // override Equals. A separate config with identical values still counts as a
                // change.
                if (Equals(_scanConfig, value))
                {
                    return;
                }
                _scanConfig = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ScanConfig)));
            }
        }


        #endregion --- PROPERTIES ---



        #region --- EVENTS ---




        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The null check keeps setter calls from failing while nothing is subscribed, as in
            // the constructor.
            PropertyChanged?.Invoke(this, eventArgs);
        }


        #endregion --- EVENTS ---



    }
}
