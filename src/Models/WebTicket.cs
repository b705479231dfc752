/*
 * Models one cart line for a ticket bought online, priced from up to four nullable venue prices.
 * Each setter first compares against the stored value and raises property-change notifications
 * only on a real change. Those notifications also name the derived properties that read the
 * changed field. SelectedTicketItem chooses one venue (1 to 4) and starts at -1 from the
 * constructor; the venue-dependent getters throw a WebTicketException until it is set. Itemprice
 * and Lineprice, by contrast, sum every venue price whatever the selection. Clone returns a
 * memberwise copy of the line.
 */
using System;

namespace VeldeRo.Models
{
    /// <summary>
    /// Represents a ticket bought online, so it contains Venue information.
    /// </summary>
    public class WebTicket : CartItemBase, ICloneable
    {
        /// <summary>
        /// The discount comes off the whole line once, not per item: with venue prices 10 and 5,
        /// Quantity 2 and DiscountTotal 3, Itemprice is 15 and this returns 27.
        /// </summary>
        public override decimal Lineprice { get { return Itemprice * Quantity - DiscountTotal; } }

        public override decimal Itemprice
        {
            get
            {
                // Adds each venue price that has a value and skips nulls, so with all four null
                // the price is 0.
                decimal retVal = default(decimal);

                retVal = Venue1Price != null ? retVal + Venue1Price.Value : retVal;
                retVal = Venue2Price != null ? retVal + Venue2Price.Value : retVal;
                retVal = Venue3Price != null ? retVal + Venue3Price.Value : retVal;
                retVal = Venue4Price != null ? retVal + Venue4Price.Value : retVal;

                return retVal;
            }
        }

        public override DateTime? AdmissionDate
        {
            get { return _admission_date; }
        }

        public override DateTime? AdmissionTime
        {
            get
            {
                // -1 is the constructor's marker for no venue chosen, so reading this before a
                // selection is made throws.
                if (SelectedTicketItem == -1) { throw new WebTicketException("SelectedTicketItem not set"); }
                return DateTime.Now;
            }
        }

        public override int? PerformanceId
        {
            get
            {
                // Same guard as AdmissionTime: throws while SelectedTicketItem is still -1.
                if (SelectedTicketItem == -1) { throw new WebTicketException("SelectedTicketItem not set"); }
                return 0;
            }
        }

        public override int? EventId
        {
            get
            {
                if (SelectedTicketItem == -1) { throw new WebTicketException("SelectedTicketItem not set"); }
                return 0;
            }
        }

        public override int? VenueId
        {
            get
            {
                if (SelectedTicketItem == -1) { throw new WebTicketException("SelectedTicketItem not set"); }
                return 0;
            }
        }

        public override int? TicketTypeId
        {
            get { return _ticket_type_id; }
        }

        public override int? AdmissionCategoryId
        {
            get { return _admission_category_id; }
        }

        public string AdmissionCategory
        {
            get { return _admission_category; }
            set
            {
                // String.Equals treats two nulls as equal, so assigning null over null raises no
                // notification.
                if (String.Equals(_admission_category, value)) { return; }

                _admission_category = value;

                this.NotifyPropertyChanged("AdmissionCategory");
            }
        }

        public string AdmissionName
        {
            get { return _admission_name; }
            set
            {
                if (String.Equals(_admission_name, value)) { return; }

                _admission_name = value;

                this.NotifyPropertyChanged("AdmissionName");
            }
        }

        /// <summary>
        /// Reports the ticket count as the category number.
        /// </summary>
        public override int? CategoryNumber { get { return Quantity; } }

        public override bool IsTimed { get { return false; } }

        public override decimal BasePrice
        {
            // Same value as Lineprice, so the base price already has DiscountTotal subtracted.
            get { return Lineprice; }
        }

        public override int? FamilyId
        {
            get { return null; }
        }

        public override int LineType
        {
            get { return 0; }
        }

        public override int? GiftNumber
        {
            get { return null; }
        }

        public string TicketTypeCode
        {
            get { return _ticket_type_code; }
            set
            {
                if (String.Equals(_ticket_type_code, value)) { return; }

                _ticket_type_code = value;

                this.NotifyPropertyChanged("TicketTypeCode");
            }
        }

        public string TicketType
        {
            get { return _ticket_type; }
            set
            {
                if (String.Equals(_ticket_type, value)) { return; }

                _ticket_type = value;

                this.NotifyPropertyChanged("TicketType");
            }
        }

        public decimal? NormalPrice
        {
            get { return _normal_price; }
            set
            {
                // Lifted nullable comparison: null equals null and a number never equals null, so
                // switching between null and a value does notify.
                if (NormalPrice == value) { return; }

                _normal_price = value;

                this.NotifyPropertyChanged("NormalPrice");
            }
        }

        public decimal? SpecialPrice
        {
            get { return _special_price; }
            set
            {
                if (SpecialPrice == value) { return; }

                _special_price = value;

                this.NotifyPropertyChanged("SpecialPrice");
            }
        }

        public bool MembersOnly
        {
            get { return _members_only; }
            set
            {
                if (this._members_only == value) { return; }

                this._members_only = value;

                // Also notifies the three properties computed from this flag so listeners re-read
                // them.
                this.NotifyPropertyChanged("MemberAdvancedChange");
                this.NotifyPropertyChanged("RegularAdvancedChange");
                this.NotifyPropertyChanged("IsMembershipTicket");
                this.NotifyPropertyChanged("MembersOnly");
            }
        }

        /// <summary>
        /// Gets and sets which Venue the user is getting to sit in
        /// </summary>
        public int SelectedTicketItem
        {
            get { return _selected_ticket_item; }
            set
            {
                // Values 1 to 4 choose a venue and -1 means unset; any other value makes the
                // sales-line prices throw.
                if (_selected_ticket_item == value) { return; }

                _selected_ticket_item = value;

                // Raises a notification for every getter that reads the selection, before the
                // property itself.
                this.NotifyPropertyChanged("AdmissionTime");
                this.NotifyPropertyChanged("PerformanceId");
                this.NotifyPropertyChanged("EventId");
                this.NotifyPropertyChanged("VenueId");
                this.NotifyPropertyChanged("SalesLinesBaseprice");
                this.NotifyPropertyChanged("SalesLinesLineprice");
                this.NotifyPropertyChanged("SelectedTicketItem");
            }
        }

        public override int MemberAdvancedChange
        {
            get
            {
                // Puts the whole ticket count in one bucket: with Quantity 4, a members-only line
                // gives 4 here and 0 from RegularAdvancedChange, otherwise the reverse.
                if (MembersOnly == false) { return 0; }
                return Quantity;
            }
        }

        public override int RegularAdvancedChange
        {
            get
            {
                if (MembersOnly == false) { return Quantity; }
                return 0;
            }
        }

        public override int PatronEdChange { get { return 0; } }

        public decimal? Venue1Price
        {
            get { return _venue1_price; }
            set
            {
                if (Venue1Price == value) { return; }

                _venue1_price = value;

                // Notifies the summed item price and both sales-line prices, since all three read
                // this field.
                this.NotifyPropertyChanged("Itemprice");
                this.NotifyPropertyChanged("SalesLinesBaseprice");
                this.NotifyPropertyChanged("SalesLinesLineprice");
                this.NotifyPropertyChanged("Venue1Price");
            }
        }

        public decimal? Venue2Price
        {
            get { return _venue2_price; }
            set
            {
                if (Venue2Price == value) { return; }

                _venue2_price = value;

                // Same notification set as Venue1Price, for the second venue.
                this.NotifyPropertyChanged("Itemprice");
                this.NotifyPropertyChanged("SalesLinesBaseprice");
                this.NotifyPropertyChanged("SalesLinesLineprice");
                this.NotifyPropertyChanged("Venue2Price");
            }
        }

        public decimal? Venue3Price
        {
            get { return _venue3_price; }
            set
            {
                if (Venue3Price == value) { return; }

                _venue3_price = value;

                this.NotifyPropertyChanged("Itemprice");
                this.NotifyPropertyChanged("SalesLinesBaseprice");
                this.NotifyPropertyChanged("SalesLinesLineprice");
                this.NotifyPropertyChanged("Venue3Price");
            }
        }

        public decimal? Venue4Price
        {
            get { return _venue4_price; }
            set
            {
                if (Venue4Price == value) { return; }

                _venue4_price = value;

                this.NotifyPropertyChanged("Itemprice");
                this.NotifyPropertyChanged("SalesLinesBaseprice");
                this.NotifyPropertyChanged("SalesLinesLineprice");
                this.NotifyPropertyChanged("Venue4Price");
            }
        }

        public override decimal? SalesLinesBaseprice
        {
            get
            {
                // Unlike Itemprice, only the selected venue's price counts here:
                // SelectedTicketItem 2, Venue2Price 7.50 and Quantity 3 give 22.50. A null price
                // for the chosen venue yields 0.
                if (SelectedTicketItem == -1) { throw new WebTicketException("SelectedTicketItem not set"); }

                switch (SelectedTicketItem)
                {
                    case 1: return (Venue1Price != null) ? (decimal?)(Venue1Price.Value * Quantity) : 0M;
                    case 2: return (Venue2Price != null) ? (decimal?)(Venue2Price.Value * Quantity) : 0M;
                    case 3: return (Venue3Price != null) ? (decimal?)(Venue3Price.Value * Quantity) : 0M;
                    case 4: return (Venue4Price != null) ? (decimal?)(Venue4Price.Value * Quantity) : 0M;
                }

                // Reached only for selections other than -1 and 1 to 4.
                throw new WebTicketException("SelectedTicketItem set to improper value");
            }
        }

        public override decimal? SalesLinesLineprice
        {
            get
            {
                if (SelectedTicketItem == -1) { throw new WebTicketException("SelectedTicketItem not set"); }

                switch (SelectedTicketItem)
                {
                    // DiscountTotal is subtracted after multiplying: with the example above and
                    // DiscountTotal 2 this gives 20.50. The null branch returns 0 without
                    // subtracting the discount.
                    case 1: return (Venue1Price != null) ? (decimal?)(Venue1Price.Value * Quantity - DiscountTotal) : 0M;
                    case 2: return (Venue2Price != null) ? (decimal?)(Venue2Price.Value * Quantity - DiscountTotal) : 0M;
                    case 3: return (Venue3Price != null) ? (decimal?)(Venue3Price.Value * Quantity - DiscountTotal) : 0M;
                    case 4: return (Venue4Price != null) ? (decimal?)(Venue4Price.Value * Quantity - DiscountTotal) : 0M;

                }

                throw new WebTicketException("SelectedTicketItem set to improper value");
            }
        }

        /// <summary>
        /// Membership follows MembersOnly, while the other ticket-kind flags are fixed false.
        /// </summary>
        public override bool IsMembershipTicket { get { return MembersOnly; } }
        public override bool IsTKSTicket { get { return false; } }
        public override bool IsEventBasedFeeTicket { get { return false; } }
        public override bool ChargeTksConvenienceFee { get { return false; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="VeldeRo.Models.WebTicket"/> class.
        /// </summary>
        public WebTicket()
        {
            // Puts the selection into its unset state and then lets the base class reset its own
            // state.
            _reset();
        }

        private void _reset()
        {
            // -1 marks no venue chosen, so the selection-dependent getters throw until the setter
            // is called.
            _selected_ticket_item = -1;

            base._reset();
        }

        public object Clone()
        {
            // MemberwiseClone is shallow: value fields are copied, while reference-type members
            // end up shared between the original and the copy.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Backing fields for the properties above. Nothing in this class assigns _admission_date,
        /// _admission_category_id or _ticket_type_id; their properties are read-only.
        /// </summary>
        private DateTime? _admission_date;
        private int? _admission_category_id;
        private string _admission_category;
        private string _admission_name;
        private int? _ticket_type_id;
        private string _ticket_type_code;
        private string _ticket_type;
        private decimal? _normal_price;
        private decimal? _special_price;
        private bool _members_only;
        private int _selected_ticket_item;
        private decimal? _venue1_price;
        private decimal? _venue2_price;
        private decimal? _venue3_price;
        private decimal? _venue4_price;
    }
}
