using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Newtonsoft.Json;

namespace VeldeRo.Models
{
    /// <summary>
    /// A patron as the patron endpoint returns it, with the membership it holds and its family.
    /// </summary>
    public class Patron : INotifyPropertyChanged
    {
        #region --- MEMBERS ---

        private int? _patron_id;
        private string _first_name;
        private string _last_name;
        private DateTime? _membership_expiration_date;
        private List<Patron> _family_members;

        #endregion --- MEMBERS ---

        #region --- METHODS ---

        public Patron()
        {
            _reset();
        }

        private void _reset()
        {
            _family_members = new List<Patron>();
        }

        /// <summary>
        /// Patrons whose ID or alternate ID (a card number) is the one given.
        /// </summary>
        public static List<Patron> getPatronByIdOrAltId(int id)
        {
            return load("patron?idoraltid=" + id);
        }

        /// <summary>
        /// Patrons with that last name, whatever its case; an empty zip code matches any.
        /// </summary>
        public static List<Patron> getPatronByLastNameAndZip(string lastName, string zipCode)
        {
            return load("patron?lastname=" + Uri.EscapeDataString(lastName ?? "") + "&zipcode=" + Uri.EscapeDataString(zipCode ?? ""));
        }

        private static List<Patron> load(string url)
        {
            string jsonValue = TalritecAPIHelper.GetApiResponse(url, "application/json").Result.Content.ReadAsStringAsync().Result;

            return JsonConvert.DeserializeObject<List<Patron>>(jsonValue);
        }

        #endregion --- METHODS ---

        #region --- PROPERTIES ---

        public int? PatronId
        {
            get => _patron_id;
            set
            {
                if (PatronId == value) return;
                _patron_id = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.PatronId);
            }
        }

        public string FirstName
        {
            get => _first_name;
            set
            {
                if (string.Equals(_first_name, value, StringComparison.Ordinal)) return;
                _first_name = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.FullName);
                OnPropertyChanged(PropertyChangedEventArgsCache.FirstName);
            }
        }

        public string LastName
        {
            get => _last_name;
            set
            {
                if (string.Equals(_last_name, value, StringComparison.Ordinal)) return;
                _last_name = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.FullName);
                OnPropertyChanged(PropertyChangedEventArgsCache.LastName);
            }
        }

        public string FullName
        {
            get => _first_name + " " + _last_name;
        }

        /// <summary>
        /// The last day of the membership. It stays set once the membership has ended, so the
        /// end can be shown.
        /// </summary>
        public DateTime? MembershipExpirationDate
        {
            get => _membership_expiration_date;
            set
            {
                if (MembershipExpirationDate == value) return;
                _membership_expiration_date = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.IsMember);
                OnPropertyChanged(PropertyChangedEventArgsCache.MembershipStatus);
                OnPropertyChanged(PropertyChangedEventArgsCache.MembershipExpirationDate);
            }
        }

        /// <summary>
        /// A member holds a membership that runs at least through today.
        /// </summary>
        public bool IsMember
        {
            get => MembershipExpirationDate != null && MembershipExpirationDate.Value.Date >= DateTime.Now.Date;
        }

        public string MembershipStatus
        {
            get
            {
                if (IsMember)
                    return "Member through " + MembershipExpirationDate.Value.ToString("MM/dd/yyyy");
                if (MembershipExpirationDate != null)
                    return "Membership expired " + MembershipExpirationDate.Value.ToString("MM/dd/yyyy");
                return "Not a member";
            }
        }

        public List<Patron> FamilyMembers
        {
            get => _family_members;
            set
            {
                if (_family_members == value) return;
                _family_members = value ?? new List<Patron>();
                OnPropertyChanged(PropertyChangedEventArgsCache.NumberInFamily);
                OnPropertyChanged(PropertyChangedEventArgsCache.FamilyMemberList);
                OnPropertyChanged(PropertyChangedEventArgsCache.FamilyMembers);
            }
        }

        /// <summary>
        /// The patron and the family members on the membership.
        /// </summary>
        public int NumberInFamily
        {
            get => FamilyMembers.Count + 1;
        }

        /// <summary>
        /// Family members' first names, for example "Ann, Ben".
        /// </summary>
        public string FamilyMemberList
        {
            get => string.Join(", ", FamilyMembers.Select(member => member.FirstName));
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
