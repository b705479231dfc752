/*
 * Holds the editable state every cart item shares and raises property-change events so bound views
 * refresh. Prices are worked out on each read from Itemprice and Quantity rather than stored. The
 * sale-line members default to these prices or to null, zero and false, and subclasses override
 * them. The Quantity and DiscountTotal setters also announce Lineprice, because that property has
 * no setter of its own to raise its change.
 */
using System;
using System.ComponentModel;

namespace VeldeRo.Models
{
    /// <summary>
    /// An item in a Cart. Each item becomes one sale line; the members below give what that line
    /// needs, and kinds of item override those they work out for themselves.
    /// </summary>
    public abstract class CartItemBase : INotifyPropertyChanged
    {
        #region --- MEMBERS ---

        private int _quantity;
        private decimal _discount_total;
        private string _description;
        private DateTime? _admission_date;
        private DateTime? _admission_time;
        private int? _admission_category_id;

        #endregion --- MEMBERS ---

        #region --- PROPERTIES ---

        public int Quantity
        {
            get => _quantity;
            set
            {
                if (_quantity == value) return;
                _quantity = value;
                // Announces the derived line price before Quantity, so a view bound only to the
                // price refreshes too.
                NotifyPropertyChanged(nameof(Lineprice));
                NotifyPropertyChanged(nameof(Quantity));
            }
        }

        public decimal DiscountTotal
        {
            get => _discount_total;
            set
            {
                if (_discount_total == value) return;
                _discount_total = value;
                // A discount moves only Lineprice; BasePrice stays the figure before discounts.
                NotifyPropertyChanged(nameof(Lineprice));
                NotifyPropertyChanged(nameof(DiscountTotal));
            }
        }

        public string Description
        {
            get => _description;
            set
            {
                // Ordinal comparison, so text that differs only in case still counts as a change
                // and is announced.
                if (string.Equals(_description, value, StringComparison.Ordinal)) return;
                _description = value;
                NotifyPropertyChanged(nameof(Description));
            }
        }

        public virtual DateTime? AdmissionDate
        {
            get => _admission_date;
            set
            {
                if (_admission_date == value) return;
                _admission_date = value;
                NotifyPropertyChanged(nameof(AdmissionDate));
            }
        }

        public virtual DateTime? AdmissionTime
        {
            get => _admission_time;
            set
            {
                if (_admission_time == value) return;
                _admission_time = value;
                NotifyPropertyChanged(nameof(AdmissionTime));
            }
        }

        public virtual int? AdmissionCategoryId
        {
            get => _admission_category_id;
            set
            {
                if (_admission_category_id == value) return;
                _admission_category_id = value;
                NotifyPropertyChanged(nameof(AdmissionCategoryId));
            }
        }

        /// <summary>
        /// The price of one admission.
        /// </summary>
        public virtual decimal Itemprice => 0M;

        /// <summary>
        /// Quantity times the item price, less DiscountTotal.
        /// </summary>
        public virtual decimal Lineprice => Itemprice * Quantity - DiscountTotal;

        /// <summary>
        /// The line's price before discounts.
        /// </summary>
        public virtual decimal BasePrice => Itemprice * Quantity;

        /// <summary>
        /// For an item price of 12.50, quantity 3 and discount 5, SalesLinesBaseprice is 37.50 and
        /// SalesLinesLineprice is 32.50.
        /// </summary>
        public virtual decimal? SalesLinesBaseprice => BasePrice;
        public virtual decimal? SalesLinesLineprice => Lineprice;

        public virtual int? PerformanceId => null;
        public virtual int? EventId => null;
        public virtual int? VenueId => null;
        public virtual int? TicketTypeId => null;
        /// <summary>
        /// Defaults to the quantity, so a base item with quantity 2 reports 2.
        /// </summary>
        public virtual int? CategoryNumber => Quantity;
        /// <summary>
        /// True only when an override supplies a performance; the base item, with none, is untimed.
        /// </summary>
        public virtual bool IsTimed => PerformanceId != null;
        public virtual int? FamilyId => null;
        public virtual int LineType => (int)SaleLine.LineTypeValue.Admission;
        public virtual int? GiftNumber => null;
        public virtual int MemberAdvancedChange => 0;
        public virtual int RegularAdvancedChange => 0;
        public virtual int PatronEdChange => 0;
        public virtual bool IsMembershipTicket => false;
        public virtual bool IsTKSTicket => false;
        public virtual bool IsEventBasedFeeTicket => false;
        public virtual bool ChargeTksConvenienceFee => false;

        #endregion --- PROPERTIES ---

        #region --- METHODS ---

        /// <summary>
        /// Clears the three shared fields directly, so no change events are raised and bound views
        /// keep showing the old values. The admission date, time and category are left as they are.
        /// </summary>
        protected void _reset()
        {
            _quantity = 0;
            _discount_total = 0M;
            _description = string.Empty;
        }

        #endregion --- METHODS ---

        #region --- EVENTS ---

        /// <summary>
        /// The attribute on the backing field keeps subscribed handlers out of binary serialization
        /// of the item.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void NotifyPropertyChanged(string propertyName)
        {
            // Handlers run synchronously on the caller's thread, and nothing happens when none are
            // attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion --- EVENTS ---
    }
}
