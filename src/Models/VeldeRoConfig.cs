/*
 * Carries app-wide settings fetched from the Talritec configuration endpoint: addresses,
 * per-platform version strings, minute and redeem limits, a client code and a string map.
 * GetVeldeRoConfig asks for the VeldeRo configuration type as JSON, and Json.NET fills the
 * properties through their setters. Each setter raises PropertyChanged only when its value
 * actually changes, so bindings refresh only for real updates.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.ComponentModel;

namespace VeldeRo.Models
{
    public class VeldeRoConfig : INotifyPropertyChanged
    {
        #region --- MEMBERS ---

        private string _address_download;
        private string _address_connection;
        private string _version_android;
        private string _version_windows;
        private short? _untimed_event_redeem_limit;
        private short? _admit_minutes_before;
        private short? _admit_minutes_after;
        private string _client_code;
        /// <summary>
        /// Created at declaration, so AppCMS is not null after construction even when nothing else
        /// fills it.
        /// </summary>
        private Dictionary<string, string> _appCMS = new Dictionary<string, string>();



        #endregion --- MEMBERS ---

  



        #region --- METHODS AND PROPERTIES ---



        public VeldeRoConfig()
        {
        }



        #region Properties

        /// <summary>
        /// String setters use the static string.Equals, which is ordinal and null-safe, so a change
        /// only in letter case still raises the event.
        /// </summary>
        public string AddressDownload
        {
            get => _address_download;
            set
            {
                if (string.Equals(_address_download, value))
                {
                    return;
                }
                _address_download = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AddressDownload)));
            }
        }

        public string AddressConnection
        {
            get => _address_connection;
            set
            {
                if (string.Equals(_address_connection, value))
                {
                    return;
                }
                _address_connection = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AddressConnection)));
            }
        }

        public string VersionAndroid
        {
            get => _version_android;
            set
            {
                if (string.Equals(_version_android, value))
                {
                    return;
                }
                _version_android = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(VersionAndroid)));
            }
        }

        public string VersionWindows
        {
            get => _version_windows;
            set
            {
                if (string.Equals(_version_windows, value))
                {
                    return;
                }
                _version_windows = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(VersionWindows)));
            }
        }

        public short? UntimedEventRedeemLimit
        {
            get => _untimed_event_redeem_limit;
            set
            {
                // The getter returns the field, so comparing through it acts like the other
                // setters. Null equals null and differs from any number.
                if (UntimedEventRedeemLimit == value)
                {
                    return;
                }
                _untimed_event_redeem_limit = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(UntimedEventRedeemLimit)));
            }
        }

        /// <summary>
        /// Stays null unless the response or a caller supplies a value, and no default is applied
        /// here.
        /// </summary>
        public short? AdmitMinutesBefore
        {
            get => _admit_minutes_before;
            set
            {
                if (AdmitMinutesBefore == value)
                {
                    return;
                }
                _admit_minutes_before = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AdmitMinutesBefore)));
            }
        }

        public short? AdmitMinutesAfter
        {
            get => _admit_minutes_after;
            set
            {
                if (AdmitMinutesAfter == value)
                {
                    return;
                }
                _admit_minutes_after = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AdmitMinutesAfter)));
            }
        }

        public string ClientCode
        {
            get => _client_code;
            set
            {
                if (string.Equals(_client_code, value))
                {
                    return;
                }
                _client_code = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ClientCode)));
            }
        }

        /// <summary>
        /// There is no setter, so callers read or add entries in the one dictionary. No
        /// PropertyChanged event fires when its contents change.
        /// </summary>
        public Dictionary<string, string> AppCMS
        {
            get => _appCMS;
        }


        #endregion --- Properties ---


        #region --- METHODS ---

        public static VeldeRoConfig GetVeldeRoConfig()
        {

            // configtype=VeldeRo is sent as a query parameter; the server chooses which settings
            // come back.
            string talritecAPIResult = TalritecAPIHelper.GetApiResponse("configuration?configtype=VeldeRo", "application/json").Result.Content.ReadAsStringAsync().Result;

            // Blocks until the service answers. A non-success status throws from the helper, and a
            // body of JSON null yields a null config.
            return JsonConvert.DeserializeObject<VeldeRoConfig>(talritecAPIResult);

        }



        #endregion --- METHODS ---



        #region --- EVENTS ---


        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no subscribers the null check skips the call, so setters work during
        /// deserialization.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            PropertyChanged?.Invoke(this, eventArgs);
        }


        #endregion --- EVENTS ---


        #endregion --- METHODS AND PROPERTIES ---


    }
}
