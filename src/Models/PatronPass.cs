/*
 * Holds one pass from the pass endpoint and decides whether it admits today. GetPass fetches by
 * number through the API helper and deserializes the reply with Json.NET. IsValid then checks
 * dates, the void flag and admissions in a fixed order and reports only the first failure, as
 * text. The category list starts empty, so it can be looped over before the service fills it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

namespace VeldeRo.Models
{
    /// <summary>
    /// A patron's pass as the pass endpoint returns it: its dates, its admissions and the
    /// categories it admits.
    /// </summary>
    public class PatronPass : INotifyPropertyChanged
    {
        #region --- MEMBERS ---

        private string _pass_number;
        private int? _patron_id;
        private DateTime? _begin_date;
        private DateTime? _expiration_date;
        private bool _is_void;
        private int? _admissions_allowed;
        private int _admissions_used;
        private List<AdmissionCategory> _admission_categories;

        #endregion --- MEMBERS ---

        #region --- METHODS ---

        public PatronPass()
        {
            _reset();
        }

        private void _reset()
        {
            // A pass built in code therefore never has a null category list; deserialized JSON can
            // still replace it.
            _admission_categories = new List<AdmissionCategory>();
        }

        /// <summary>
        /// The pass with that number, or null when there is none.
        /// </summary>
        public static PatronPass GetPass(string passNumber)
        {
            // Escapes the number, so characters such as "/" or spaces stay inside one path
            // segment.
            string jsonValue = TalritecAPIHelper.GetApiResponse("pass/" + Uri.EscapeDataString(passNumber), "application/json").Result.Content.ReadAsStringAsync().Result;

            // A JSON null body deserializes to null.
            return JsonConvert.DeserializeObject<PatronPass>(jsonValue);
        }

        /// <summary>
        /// A pass admits from its begin date through its expiration date, unless it is void or
        /// its admissions are used up; reason says why not.
        /// </summary>
        public bool IsValid(out string reason)
        {
            // Compares date parts only, so a pass expiring today admits all day and one beginning
            // today admits from midnight.
            DateTime today = DateTime.Now.Date;

            // Only the first failing check sets the reason, so a pass that is both expired and
            // void reports the expiry. With AdmissionsAllowed 10 and AdmissionsUsed 10 the last
            // check fails with "has no admissions left"; with 9 used the pass is valid.
            if (BeginDate != null && BeginDate.Value.Date > today)
                reason = "Pass " + PassNumber + " is not valid until " + BeginDate.Value.ToString("MM/dd/yyyy");
            else if (ExpirationDate != null && ExpirationDate.Value.Date < today)
                reason = "Pass " + PassNumber + " expired on " + ExpirationDate.Value.ToString("MM/dd/yyyy");
            else if (IsVoid)
                reason = "Pass " + PassNumber + " has been voided";
            else if (AdmissionsAllowed != null && AdmissionsUsed >= AdmissionsAllowed)
                reason = "Pass " + PassNumber + " has no admissions left";
            else
                reason = "";

            // The empty reason is the success signal, so every failing branch must set non-empty
            // text.
            return reason == "";
        }

        #endregion --- METHODS ---

        #region --- PROPERTIES ---

        public string PassNumber
        {
            get => _pass_number;
            set
            {
                if (string.Equals(_pass_number, value, StringComparison.Ordinal)) return;
                _pass_number = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.PassNumber);
            }
        }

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

        public bool IsVoid
        {
            get => _is_void;
            set
            {
                if (_is_void == value) return;
                _is_void = value;
                // Builds new event arguments on each change instead of taking them from
                // PropertyChangedEventArgsCache.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsVoid)));
            }
        }

        /// <summary>
        /// How many admissions the pass gives; null for no limit.
        /// </summary>
        public int? AdmissionsAllowed
        {
            get => _admissions_allowed;
            set
            {
                if (AdmissionsAllowed == value) return;
                _admissions_allowed = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AdmissionsAllowed)));
            }
        }

        public int AdmissionsUsed
        {
            get => _admissions_used;
            set
            {
                if (_admissions_used == value) return;
                _admissions_used = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AdmissionsUsed)));
            }
        }

        public List<AdmissionCategory> AdmissionCategories
        {
            get => _admission_categories;
            set
            {
                // Compares references: assigning an equal but different list still raises a
                // change, while edits made inside the list raise none.
                if (_admission_categories == value) return;
                _admission_categories = value;
                OnPropertyChanged(PropertyChangedEventArgsCache.AdmissionCategories);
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
