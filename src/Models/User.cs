/*
 * Holds one Talritec user account as a change-notifying object and loads users from the service.
 * Each setter stores a value and raises PropertyChanged only when the value differs. Changing
 * FirstName or LastName also announces FullName, which is computed and has no field of its own.
 * The static loaders and Authenticate send blocking GET requests through TalritecAPIHelper and
 * deserialize the body with Json.NET, and HTTP errors arrive as the helper's exceptions.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Plugin.Settings;
using System.Net.Http;
using Newtonsoft.Json;

namespace VeldeRo.Models
{
    // Talritec User Class

    public class User : INotifyPropertyChanged
    {
        #region --- MEMBERS ---


        private string _userName;
        private string _password;
        private string _firstName;
        private string _lastName;
        private int? _accessId;
        private int? _cashierNumber;
        private string _access_description;
        private bool _can_admit_via_scanner;
        private bool _is_manager;


        #endregion --- MEMBERS ---


   

        #region --- METHODS AND PROPERTIES ---


        public User()
        {
        }

        #region --- Properties ---

        public string UserName
        {
            get => _userName;
            set
            {
                // string.Equals compares ordinally and treats two nulls as equal, so setting the
                // same name twice raises no event.
                if (string.Equals(_userName, value))
                {
                    return;
                }
                _userName = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(UserName)));
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                if (string.Equals(_password, value))
                {
                    return;
                }
                _password = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Password)));
            }
        }

        public string FirstName
        {
            get => _firstName;
            set
            {
                if (string.Equals(_firstName, value))
                {
                    return;
                }
                _firstName = value;
                // FullName is announced before FirstName, and both events fire after the new first
                // name is stored.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(FullName)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(FirstName)));
            }
        }

        public string LastName
        {
            get => _lastName;
            set
            {
                if (string.Equals(_lastName, value))
                {
                    return;
                }
                _lastName = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(FullName)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(LastName)));
            }
        }

        public string FullName
        {
            // Null parts concatenate as empty, so a user with only LastName "Ode" reads " Ode"
            // with a leading space.
            get => _firstName + " " + _lastName;
        }

        public int? AccessId
        {
            get => _accessId;
            set
            {
                // Nullable comparison: null equals null and never equals a number, so changing 3
                // to null raises the event.
                if (_accessId == value)
                {
                    return;
                }
                _accessId = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AccessId)));
            }
        }

        public int? CashierNumber
        {
            get => _cashierNumber;
            set
            {
                if (_cashierNumber == value)
                {
                    return;
                }
                _cashierNumber = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(CashierNumber)));
            }
        }

        public string AccessDescription
        {
            get => _access_description;
            set
            {
                if (_access_description == value)
                {
                    return;
                }
                _access_description = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AccessDescription)));
            }
        }

        public bool CanAdmitViaScanner
        {
            get => _can_admit_via_scanner;
            set
            {
                if (_can_admit_via_scanner == value)
                {
                    return;
                }
                _can_admit_via_scanner = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(CanAdmitViaScanner)));
            }
        }

        public bool IsManager
        {
            get => _is_manager;
            set
            {
                if (_is_manager == value)
                {
                    return;
                }
                _is_manager = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsManager)));
            }
        }


        #endregion --- Properties ---


        #region --- METHODS ---




        /// <summary>
        /// Sends GET "user" with no Accept header. The deserialized array replaces the empty list
        /// created above, and a JSON null body returns null.
        /// </summary>
        public static List<User> LoadAllUsers()
        {
            List<User> users = new List<User>();

            var response = TalritecAPIHelper.GetApiResponse("user", "");
            string jsonValue = response.Result.Content.ReadAsStringAsync().Result;

            users = JsonConvert.DeserializeObject<List<User>>(jsonValue);

            return users;
        }

        public bool Authenticate()
        {
            // The request carries the credentials of AppConfig's current User, not this instance's
            // fields, so it checks whichever user is stored there.
            string jsonValue = TalritecAPIHelper.GetApiResponse("authenticate", "").Result.Content.ReadAsStringAsync().Result;

            // Only the exact body true counts. "True", a quoted string or extra whitespace all
            // return false, and an error status throws in the helper instead of returning false.
            if (jsonValue == "true")
            {
                return true;
            }

            return false;
        }

        public static User LoadUser(string userName)
        {
            // userName is appended as the last path segment, so "jdoe" requests "user/jdoe".
            string jsonValue = TalritecAPIHelper.GetApiResponse("user/" + userName, "application/json").Result.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<User>(jsonValue);
        }

        #endregion --- METHODS ---


        #region --- EVENTS ---


        /// <summary>
        /// field: applies NonSerialized to the delegate field behind the event, which keeps
        /// subscribers out of binary serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // The null check lets the setters run when nothing is subscribed, as while Json.NET is
            // filling a new instance.
            PropertyChanged?.Invoke(this, eventArgs);
        }


        #endregion --- EVENTS ---


        #endregion --- METHODS AND PROPERTIES ---


    }
}
